namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for GsmRadioTabView.xaml
    /// </summary>
    public partial class GsmRadioTabView : View
    {
    }
}
