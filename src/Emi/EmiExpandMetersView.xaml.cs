namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EmiExpandMetersView.xaml
    /// </summary>
    public partial class EmiExpandMetersView : View
    {
    }
}
