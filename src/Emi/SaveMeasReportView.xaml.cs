namespace Xsa.Presentation.Emi
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for SaveMeasReportView.xaml
    /// </summary>
    public partial class SaveMeasReportView : View
    {
    }
}
