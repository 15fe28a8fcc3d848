namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EmiLimitsTableView.xaml
    /// </summary>
    public partial class EmiLimitsTableView : View
    {
    }
}
