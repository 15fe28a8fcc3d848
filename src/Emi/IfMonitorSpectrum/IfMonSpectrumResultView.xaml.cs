/*
 * Code-behind for a result view; its constructor only loads the XAML-defined element tree through
 * InitializeComponent.
 */
using System.Windows;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    public partial class IfMonSpectrumResultView : View
    {
        public IfMonSpectrumResultView()
        {
            InitializeComponent();
        }
    }
}
