namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InternalSourceFrequencyRadioSetupView.xaml
    /// </summary>
    public partial class InternalSourceFrequencyRadioSetupView : View
    {
    }
}
