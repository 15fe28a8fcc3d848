namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EmiMetersView.xaml
    /// </summary>
    public partial class EmiMetersView : View
    {
    }
}
