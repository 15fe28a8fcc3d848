namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for IFPathView.xaml
    /// </summary>
    public partial class IFPathView : View
    {
    }
}
