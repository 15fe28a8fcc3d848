using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    public partial class IfMonMeasSetupSettingsPanelView : View
    {
    }
}
