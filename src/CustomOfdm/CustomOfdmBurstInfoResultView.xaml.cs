namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CustomOfdmBurstInfoResultView.xaml
    /// </summary>
    public partial class CustomOfdmBurstInfoResultView : View
    {
    }
}
