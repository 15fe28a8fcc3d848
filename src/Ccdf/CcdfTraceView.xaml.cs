namespace Xsa.Presentation.Ccdf
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CcdfTraceView.xaml
    /// </summary>
    public partial class CcdfTraceView : View
    {
        public CcdfTraceView()
        {
            InitializeComponent();
        }
    }
}
