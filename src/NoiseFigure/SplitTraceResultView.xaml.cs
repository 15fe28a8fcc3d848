/*
 * Noise figure result view whose constructor builds the controls its XAML declares.
 */
namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SplitTraceResultView.xaml
    /// </summary>
    public partial class SplitTraceResultView : View
    {
        public SplitTraceResultView()
        {
            // Named XAML elements are assigned here, so it must run before they are used.
            InitializeComponent();
        }
    }
}
