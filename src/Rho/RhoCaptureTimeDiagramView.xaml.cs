/*
 * Code-behind for the Rho capture time diagram view; its constructor only loads the XAML-defined
 * content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// RhoCaptureTimeDiagramView.xaml の相互作用ロジック
    /// </summary>
    public partial class RhoCaptureTimeDiagramView : Keysight.XFramework.Controls.View
    {
        public RhoCaptureTimeDiagramView()
        {
            InitializeComponent();
        }

    }
}
