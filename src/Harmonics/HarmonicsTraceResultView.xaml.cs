/*
 * Code-behind of the harmonics trace result view; its constructor loads the component tree defined
 * in XAML.
 */
namespace Xsa.Presentation.Harmonics
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for HarmonicsTraceResultView.xaml
    /// </summary>
    public partial class HarmonicsTraceResultView : View
    {
        public HarmonicsTraceResultView()
        {
            InitializeComponent();
        }
    }
}
