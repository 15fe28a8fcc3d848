/*
 * Code-behind that loads the XAML layout of the strip chart measurement display view.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.Emi.StripChart
{
    /// <summary>
    /// Interaction logic for SchMeasDisplayView.xaml
    /// </summary>
    public partial class SchMeasDisplayView : View
    {
        public SchMeasDisplayView()
        {
            InitializeComponent();
        }
    }
}
