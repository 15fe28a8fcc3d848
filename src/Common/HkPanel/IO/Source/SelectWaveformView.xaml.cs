namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SelectWaveformView.xaml
    /// </summary>
    public partial class SelectWaveformView : View
    {
    }
}
