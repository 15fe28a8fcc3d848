namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InternalSourceAmplitudeSetupView.xaml
    /// </summary>
    public partial class InternalSourceAmplitudeSetupView : View
    {
    }
}
