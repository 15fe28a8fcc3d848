namespace Xsa.Presentation.DDemod
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditFilterCoefView.xaml
    /// </summary>
    public partial class EditFilterCoefView : View
    {
    }
}
