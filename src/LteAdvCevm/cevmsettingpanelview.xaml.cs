using System.Windows;
using System.Windows.Controls;

using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.LteAdvCevm
{
    /// <summary>
    /// Interaction logic for CevmSettingPanelView.xaml
    /// </summary>
    public partial class CevmSettingPanelView : View
    {
    }
}
