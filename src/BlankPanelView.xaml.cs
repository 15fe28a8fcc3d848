/*
 * Code-behind for the blank panel view; its constructor only loads the XAML content through
 * InitializeComponent.
 */
using Keysight.XFramework.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation
{
    /// <summary>
    /// Interaction logic for BlankPanelView.xaml
    /// </summary>
    public partial class BlankPanelView : View
    {
        public BlankPanelView()
        {
            InitializeComponent();
        }
    }
}
