/*
 * Code-behind whose only work is the constructor's InitializeComponent call, which builds the
 * view's content declared in its XAML.
 */
namespace Xsa.Presentation.Emi.FrequencyScan
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for IfMonSpecScanResultView.xaml
    /// </summary>
    public partial class IfMonSpecScanResultView : View
    {
        public IfMonSpecScanResultView()
        {
            InitializeComponent();
        }
    }
}
