/*
 * Code-behind for a WPF view whose only work is to build its XAML-defined content through
 * InitializeComponent in the constructor.
 */
using Xsa.Presentation.Graph;
using Keysight.XFramework.Controls;
using System.Windows;

namespace Xsa.Presentation.AnalogDemod
{
    public partial class DemodWaveformTraceView : View
    {
        public DemodWaveformTraceView()
        {
            this.InitializeComponent();
        }
    }
}
