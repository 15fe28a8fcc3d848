/*
 * Code-behind for a framework View subclass; its constructor only calls InitializeComponent to
 * load the layout that its paired markup declares.
 */
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Common.HkPanel.IO.Source {
	#region InternalSourceSequenceAddEditView
	// --------------------------------------------
	// InternalSourceSequenceAddEditView 
	// --------------------------------------------
	public partial class InternalSourceSequenceAddEditView : View
	{
		public InternalSourceSequenceAddEditView()
		{
			InitializeComponent();
		}
	}
	#endregion

}
