/*
 * Code-behind for a framework View subclass whose constructor only calls InitializeComponent to
 * build the layout declared in its markup.
 */
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Common.HkPanel.IO.Source 
{
	#region InternalSourceHeaderUtilitesView
	// --------------------------------------------
	// InternalSourceHeaderUtilitesView
	// --------------------------------------------
	public partial class InternalSourceHeaderUtilitesView : View
	{
		public InternalSourceHeaderUtilitesView()
		{
			InitializeComponent();
		}
	}
	#endregion
}
