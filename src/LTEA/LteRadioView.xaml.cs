namespace Xsa.Presentation.LTEA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for LteRadioView.xaml
    /// </summary>
    public partial class LteRadioView : View
    {
    }
}
