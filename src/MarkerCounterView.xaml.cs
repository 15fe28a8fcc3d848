namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MarkerCounterView.xaml
    /// </summary>
    public partial class MarkerCounterView : View
    {
    }
}
