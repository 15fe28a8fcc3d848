/*
 * Code-behind whose constructor loads the XAML-defined IQRFBlockDiagram view.
 */
namespace Xsa.Presentation
{
    public partial class IQRFBlockDiagram
    {
        public IQRFBlockDiagram()
        {
            InitializeComponent();
        }
    }
}
