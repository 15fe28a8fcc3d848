namespace Xsa.Presentation.CustomOfdm
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for CustomOfdmSaveRecallDemodInfoView.xaml
    /// </summary>
    public partial class CustomOfdmSaveRecallDemodInfoView : View
    {
    }
}
