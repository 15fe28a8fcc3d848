/*
 * Code-behind for a XAML view; its constructor only loads the markup-defined layout.
 */
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.MonitorSpectrum
{
	public partial class MonitorSpectrumTraceResultView : View
	{
		public MonitorSpectrumTraceResultView()
		{
			this.InitializeComponent();
		}
	}
}
