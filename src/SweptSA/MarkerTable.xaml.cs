namespace Xsa.Presentation.SweptSA
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for MarkerTable.xaml
    /// </summary>
    public partial class MarkerTable : View
    {
    }
}
