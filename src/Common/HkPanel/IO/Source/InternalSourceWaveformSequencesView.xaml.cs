using System.ComponentModel.Composition;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.Docking;

namespace Xsa.Presentation.Common.HkPanel.IO.Source 
{
	#region InternalSourceWaveformSequencesView 
	// --------------------------------------------
	// InternalSourceWaveformSequencesView 
	// --------------------------------------------
	public partial class InternalSourceWaveformSequencesView : View
	{
	}
	#endregion
}
