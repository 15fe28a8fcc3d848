/*
 * Code-behind whose constructor loads the XAML-defined IQEmixBlockDiagram view.
 */
namespace Xsa.Presentation
{
    public partial class IQEmixBlockDiagram
    {
        public IQEmixBlockDiagram()
        {
            InitializeComponent();
        }
    }
}
