/*
 * Code-behind for a framework View subclass with no logic of its own; the constructor calls
 * InitializeComponent to build the markup-defined layout.
 */
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Common.HkPanel.IO.Source 
{
	#region InternalSourceWaveformSequencesView 
	// --------------------------------------------
	// InternalSourceWaveformSequencesView 
	// --------------------------------------------
	public partial class InternalSourceWaveformSequencesView : View
	{
		public InternalSourceWaveformSequencesView()
		{
			InitializeComponent();
		}
	}
	#endregion
}
