/*
 * Noise figure result view that builds its XAML layout when constructed.
 */
namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MeterTraceResultView.xaml
    /// </summary>
    public partial class MeterTraceResultView : View
    {
        public MeterTraceResultView()
        {
            // Without this call the view shows none of its declared controls.
            InitializeComponent();
        }
    }
}
