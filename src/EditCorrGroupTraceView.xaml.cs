namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for EditCorrGroupTraceView.xaml
    /// </summary>
    public partial class EditCorrGroupTraceView : View
    {
    }
}
