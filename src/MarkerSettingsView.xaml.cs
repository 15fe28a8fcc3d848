/*
 * Code-behind with no logic of its own: the constructor only loads the XAML.
 */
using Keysight.XFramework.Controls;

namespace Xsa.Presentation
{
    public partial class MarkerSettingsView : View
    {
        public MarkerSettingsView()
        {
            InitializeComponent();
        }
    }
}
