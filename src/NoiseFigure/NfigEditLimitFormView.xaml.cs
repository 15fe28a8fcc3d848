namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for NfigEditLimitFormView.xaml
    /// </summary>
    public partial class NfigEditLimitFormView : View
    {
    }
}
