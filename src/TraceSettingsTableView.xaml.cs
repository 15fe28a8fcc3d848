/*
 * Code-behind whose only work is loading the view's XAML markup in its constructor.
 */
using Keysight.XFramework.Controls;

namespace Xsa.Presentation
{
    public partial class TraceSettingsTableView : View
    {
        public TraceSettingsTableView()
        {
            InitializeComponent();
        }
    }
}
