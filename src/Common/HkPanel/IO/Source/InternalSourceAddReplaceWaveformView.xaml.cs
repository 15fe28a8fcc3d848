namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InternalSourceAddReplaceWaveformView.xaml
    /// </summary>
    public partial class InternalSourceAddReplaceWaveformView : View
    {
    }
}
