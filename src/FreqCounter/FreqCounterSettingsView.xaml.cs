namespace Xsa.Presentation.FreqCounter
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for FreqCounterSettingsView.xaml
    /// </summary>
    public partial class FreqCounterSettingsView : View
    {
    }
}
