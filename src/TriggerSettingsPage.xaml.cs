/*
 * Code-behind for a view derived from View, with no logic beyond loading its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using Agilent.SA.Vsa;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    /// <summary>
    /// Interaction logic for TriggerSettingsPage.xaml
    /// </summary>
    public partial class TriggerSettingsPageView : View
    {
        public TriggerSettingsPageView()
        {
            // Loads the compiled XAML and connects its named elements and event handlers.
            InitializeComponent();
        }
    }
}
