namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InternalSourceView.xaml
    /// </summary>
    public partial class InternalSourceView : View
    {
    }
}
