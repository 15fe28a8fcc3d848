/*
 * Code-behind for a WPF user control that has no logic of its own; the constructor only loads the
 * control's XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Interaction logic for CommonTopCenterGraphAnnotationPanel.xaml
    /// </summary>
    public partial class CommonTopCenterGraphAnnotationPanel : UserControl
    {
        public CommonTopCenterGraphAnnotationPanel()
        {
            InitializeComponent();
        }
    }
}
