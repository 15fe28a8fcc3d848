namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AmplitudePowerRangeView.xaml
    /// </summary>
    public partial class AmplitudePowerRangeView : View
    {
    }
}
