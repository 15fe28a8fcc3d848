namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InternalSourceFrequencySetupView.xaml
    /// </summary>
    public partial class InternalSourceFrequencySetupView : View
    {
    }
}
