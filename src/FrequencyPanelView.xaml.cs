using Keysight.XFramework.Controls;

namespace Xsa.Presentation
{
    public partial class FrequencyPanelView : View
    {
        /// <summary>
        /// Constructor is intentionally empty; the four numeric toggles are declared in the XAML
        /// markup.
        /// </summary>
        public FrequencyPanelView()
        {
        }
    }
}
