/*
 * Code-behind for the Legacy Compat panel view; the constructor only loads the XAML-defined layout
 * through InitializeComponent and adds no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using Keysight;
using Keysight.XFramework;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;

#pragma warning disable 618

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// Interaction logic for LegacyCompatPanelView.xaml
    /// </summary>
    public partial class LegacyCompatPanelView : View
    {
        public LegacyCompatPanelView()
        {
            InitializeComponent();
        }
    }
}
