namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AcpTraceView.xaml
    /// </summary>
    public partial class AcpTraceView : View
    {
        public AcpTraceView()
        {
            InitializeComponent();
        }
    }
}
