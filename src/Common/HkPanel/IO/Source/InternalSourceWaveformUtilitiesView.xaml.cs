/*
 * Code-behind for the waveform utilities View, which its view model binds to; the constructor only
 * runs InitializeComponent.
 */
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
	#region InternalSourceWaveformUtilitiesView
	// --------------------------------------------
	// InternalSourceWaveformUtilitiesView
	// --------------------------------------------
	public partial class InternalSourceWaveformUtilitiesView : View
	{
		public InternalSourceWaveformUtilitiesView()
		{
			InitializeComponent();
		}
	}
	#endregion
}
