/*
 * Code-behind for the CdpBarGraphBtsView; its constructor only loads the XAML-defined component
 * tree.
 */
using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    public partial class CdpBarGraphBtsView : View
    {
        public CdpBarGraphBtsView()
        {
            InitializeComponent();
        }
    }
}
