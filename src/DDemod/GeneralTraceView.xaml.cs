namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GeneralTraceView.xaml
    /// </summary>
    public partial class GeneralTraceView : View
    {
        public GeneralTraceView()
        {
            InitializeComponent();
        }
    }
}
