/*
 * Code-behind for a XAML view whose constructor only loads its markup through InitializeComponent.
 */
using System.Windows;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Cdp
{
    public partial class CdpMetricsMsView : View
    {
        public CdpMetricsMsView()
        {
            InitializeComponent();
        }
    }
}
