namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InternalSourceArbBasicControlView.xaml
    /// </summary>
    public partial class InternalSourceArbBasicControlView : View
    {
    }
}
