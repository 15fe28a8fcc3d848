using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    /// <summary>
    /// Interaction logic for CcdfSettingsPanelView.xaml
    /// </summary>
    public partial class CcdfSettingsPanelView : View
    {
        /// <summary>
        /// The view adds no logic; its behavior comes from View.
        /// </summary>
        public CcdfSettingsPanelView()
        {
        }
    }
}
