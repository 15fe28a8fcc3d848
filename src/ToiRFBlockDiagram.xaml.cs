/*
 * Code-behind whose constructor loads the XAML-defined ToiRFBlockDiagram view.
 */
namespace Xsa.Presentation
{
    public partial class ToiRFBlockDiagram
    {
        public ToiRFBlockDiagram()
        {
            InitializeComponent();
        }
    }
}
