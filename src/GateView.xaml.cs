/*
 * Code-behind for the gate view; InitializeComponent loads its markup.
 */
using Xsa.Presentation.Graph;
using Keysight.XFramework.Controls;
using System.Windows;

namespace Xsa.Presentation
{
	public partial class GateView : View
	{
		public GateView()
		{
			InitializeComponent();
		}
	}
}
