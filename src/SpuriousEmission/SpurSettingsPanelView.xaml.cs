using System.Windows;
using System.Windows.Controls;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// Interaction logic for SpurSettingsPanelView.xaml
    /// </summary>
    public partial class SpurSettingsPanelView : View
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpurSettingsPanelView"/> class.
        /// </summary>
        public SpurSettingsPanelView()
        {
            // Loads the layout defined in the XAML.
            this.InitializeComponent();
        }
    }
}
