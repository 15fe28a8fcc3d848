namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Interaction logic for InternalSourceModulationSetupView.xaml
    /// </summary>
    public partial class InternalSourceModulationSetupView : View
    {
    }
}
