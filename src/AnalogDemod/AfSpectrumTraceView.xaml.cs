namespace Xsa.Presentation.AnalogDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AfSpectrumTraceView.xaml
    /// </summary>
    public partial class AfSpectrumTraceView : View
    {
        public AfSpectrumTraceView()
        {
            InitializeComponent();
        }
    }
}
