namespace Xsa.Presentation.Audio
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AudioResultView.xaml
    /// </summary>
    public partial class AudioResultView : View
    {
    }
}
