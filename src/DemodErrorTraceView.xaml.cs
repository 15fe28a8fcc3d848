/*
 * Code-behind for a view that only loads its XAML-defined layout.
 */
using Keysight.XFramework.Controls;

namespace Xsa.Presentation
{
	public partial class DemodErrorTraceView : View
	{
		public DemodErrorTraceView()
		{
			InitializeComponent();
		}
	}
}
