namespace Xsa.Presentation.SpectralFlatness
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for TraceResultView.xaml
    /// </summary>
    public partial class TraceResultView : View
    {
        public TraceResultView()
        {
            InitializeComponent();
        }
    }
}
