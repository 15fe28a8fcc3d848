namespace Xsa.Presentation.Audio
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for AudioDebugView.xaml
    /// </summary>
    public partial class AudioDebugView : View
    {
    }
}
