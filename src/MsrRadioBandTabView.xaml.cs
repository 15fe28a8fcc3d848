namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MsrRadioBandTabView.xaml
    /// </summary>
    public partial class MsrRadioBandTabView : View
    {
    }
}
