using System.Windows;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Utils;

using Keysight.XFramework.Controls;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.Evm
{
	public partial class LteTraceResultView : Keysight.XFramework.Controls.View
	{
		/// <summary>
		///     Initializes a new instance of the <see cref="LteTraceResultView" /> class.
		/// </summary>
		public LteTraceResultView()
		{
			// Creates the named TraceControl draw engine adapter, which the view model reads to
			// connect and refresh the trace drawing.
			InitializeComponent();
		}
	}
}
