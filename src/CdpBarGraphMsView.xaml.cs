/*
 * Code-behind for the CdpBarGraphMsView; its constructor only loads the XAML-defined component
 * tree.
 */
using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    public partial class CdpBarGraphMsView : View
    {
        public CdpBarGraphMsView()
        {
            InitializeComponent();
        }
    }
}
