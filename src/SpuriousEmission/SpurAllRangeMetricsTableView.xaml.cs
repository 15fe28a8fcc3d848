/*
 * Code-behind for the all-range metrics table view; the constructor only loads the view's XAML
 * through InitializeComponent.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using System.Windows;

namespace Xsa.Presentation.SpuriousEmission
{
    public partial class SpurAllRangeMetricsTableView : View
    {
        public SpurAllRangeMetricsTableView() 
        { 
            InitializeComponent(); 
        }
    }
}
