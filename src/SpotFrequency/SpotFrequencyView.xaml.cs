/*
 * Code-behind for the view named in the delta trace view model's View attribute. The class is
 * SpotFrequencyTraceDeltaView, and its constructor only loads the XAML through
 * InitializeComponent.
 */
using Hooks = Keysight.SA.Hooks;
using System.Windows.Controls;
using System.Windows;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Utils;
using Keysight.SA.Data;
using Agilent.SA.Measurements.SpotFrequency;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.SpotFrequency
{
    public partial class SpotFrequencyTraceDeltaView : View
    {
        public SpotFrequencyTraceDeltaView()
        {
            this.InitializeComponent();
        }
    }
}
