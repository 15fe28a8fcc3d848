namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for UncertaintyCalcDialogView.xaml
    /// </summary>
    public partial class UncertaintyCalcDialogView : View
    {
        /// <summary>
        /// The hyperlink to the uncertainty calculator is wired up by the view model when the view
        /// is activated.
        /// </summary>
        public UncertaintyCalcDialogView()
        {
            InitializeComponent();
        }
    }
}
