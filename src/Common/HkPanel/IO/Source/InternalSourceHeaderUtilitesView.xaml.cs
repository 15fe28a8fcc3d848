using System.ComponentModel.Composition;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.Docking;

namespace Xsa.Presentation.Common.HkPanel.IO.Source 
{
	#region InternalSourceHeaderUtilitesView
	// --------------------------------------------
	// InternalSourceHeaderUtilitesView
	// --------------------------------------------
	public partial class InternalSourceHeaderUtilitesView : View
	{
	}
	#endregion
}
