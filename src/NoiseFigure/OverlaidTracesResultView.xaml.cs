/*
 * Noise figure result view that loads its XAML-declared controls on construction.
 */
namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for OverlaidTracesResultView.xaml
    /// </summary>
    public partial class OverlaidTracesResultView : View
    {
        public OverlaidTracesResultView()
        {
            // InitializeComponent comes from the partial class generated from the XAML.
            InitializeComponent();
        }
    }
}
