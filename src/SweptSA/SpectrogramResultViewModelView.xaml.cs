namespace Xsa.Presentation.SweptSA
{
    using Keysight.XFramework.Controls;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Interaction logic for SpectrogramResultViewModelView.xaml
    /// </summary>
    public partial class SpectrogramResultViewModelView : View
    {
        /// <summary>
        /// The slider beside the graph that sets the trace marker position.
        /// </summary>
        internal readonly VerticalPositionSlider _LeftSlider = new VerticalPositionSlider();

        public SpectrogramResultViewModelView()
        {
            InitializeComponent();
        }
    }
}
