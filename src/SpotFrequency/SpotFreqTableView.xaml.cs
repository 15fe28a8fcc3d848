/*
 * Code-behind for the WPF view named in the table result view model's View attribute; its
 * constructor only loads the XAML through InitializeComponent.
 */
using System.Windows.Controls;
using Keysight.XFramework.Controls;
using System.Windows;
using Xsa.Presentation.Utils;
using Keysight.SA.Data;
using Agilent.SA.Measurements.SpotFrequency;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.Ccl.Api.UI;
using Hooks = Keysight.SA.Hooks;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.SpotFrequency
{
    public partial class SpotFreqTableResultView : View
    {
        public SpotFreqTableResultView()
        {
            this.InitializeComponent();
        }
    }
}
