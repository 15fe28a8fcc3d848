namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for NfigSaveRecallTableView.xaml
    /// </summary>
    public partial class NfigSaveRecallTableView : View
    {
    }
}
