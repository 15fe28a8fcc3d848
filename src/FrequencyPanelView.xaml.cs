using Keysight.XFramework.Controls;

namespace Xsa.Presentation
{
    public partial class FrequencyPanelView : View
    {
        /// <summary>
        /// Loads the four numeric toggles declared in the XAML markup.
        /// </summary>
        public FrequencyPanelView()
        {
            InitializeComponent();
        }
    }
}
