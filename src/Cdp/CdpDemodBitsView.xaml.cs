/*
 * Code-behind for a WPF view whose content comes entirely from its XAML, loaded through
 * InitializeComponent.
 */
using System.Windows;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Cdp
{
    /// <summary>
    ///   Interaction logic for CdpDemodBitsView.xaml
    /// </summary>
    public partial class CdpDemodBitsView : View
    {
        public CdpDemodBitsView()
        {
            InitializeComponent();

        }
    }
}
