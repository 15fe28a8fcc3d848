namespace Xsa.Presentation
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SamMeasDisplayView.xaml
    /// </summary>
    public partial class SamMeasDisplayView : View
    {
    }
}
