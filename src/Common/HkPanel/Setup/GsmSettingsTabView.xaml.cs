namespace Xsa.Presentation.Common.HkPanel.Setup
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GsmSettingsTabView.xaml
    /// </summary>
    public partial class GsmSettingsTabView : View
    {
    }
}
