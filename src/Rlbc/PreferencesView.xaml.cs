namespace Xsa.Presentation.Rlbc
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for PreferencesView.xaml
    /// </summary>
    public partial class PreferencesView : View
    {
    }
}
