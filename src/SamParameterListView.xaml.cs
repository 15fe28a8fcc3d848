namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SamParameterListView.xaml
    /// </summary>
    public partial class SamParameterListView : View
    {
    }
}
