/*
 * Code-behind for a WPF user control whose constructor only loads its XAML content and adds no
 * other state or logic.
 */
using Keysight.XFramework.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.PowerControl
{
    /// <summary>
    /// Interaction logic for BottomCenterAnnotation.xaml
    /// </summary>
    public partial class BottomCenterAnnotation : UserControl
    {
        public BottomCenterAnnotation()
        {
            InitializeComponent();
        }
    }
}
