/*
 * Timing settings tab. It picks the capture interval plus the timing values for the view type,
 * adds a timing profile label, and embeds a capture-time diagram dialog opened by an action. The
 * same include list drives both this tab and the diagram.
 */
using Agilent.SA.Measurements.PowerStep;
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PowerControl
{
	[View(typeof(TimeTabView))]
	internal class TimeTabViewModel : SettingsPanelViewModelEx
	{
		#region Constructors
		public TimeTabViewModel(EnumViewType viewType, IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
				: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof (TimeTabViewModel))
			{
				Initialize();
			}

			List<string> include = new List<string>();
			include.Add("Capture Interval Enum");

			// No default branch: view types not listed here, such as SlotPhasePhase, include only
			// Capture Interval Enum and no trace name, so the diagram gets no graph.
			switch (viewType)
			{
				case EnumViewType.SlotPower:
				case EnumViewType.SlotSync:
					include.Add("Slot Offset");
					include.Add("Meas Delay");
					include.Add("Meas Intvl");
					include.Add("PCG Length");
					// Trace names act as markers. The diagram reads them to choose which graph to
					// embed.
					include.Add("RfEnvelopeTrace");
					break;
				case EnumViewType.PrachPower:
				    include.Add("Preamble Length");
					include.Add("Message Length");
					include.Add("Meas Offset");
					include.Add("Off Power Intvl");
					include.Add("RfEnvelopeTrace");
					break;
				case EnumViewType.SlotPhase:
					include.Add("Transient Period");
					include.Add("Meas Intvl Slot Phase");
					include.Add("PhaseTrace");
					break;
			}

			ValueUtils.IncludeValuesByName(this, ViewData, include);
			var timingProfileLabel = new LocalLabel("TimingProfile") { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TimingProfile };
			AddValue(timingProfileLabel);

			// Receives the include list after the switch has filled it, so its trace choice
			// follows the view type.
			CaptureTimeDiagramViewModel diagram = new CaptureTimeDiagramViewModel(include, viewType, ViewData, this, ViewLocator.CreateChild("CaptureTime"), ServiceContext);
			AddChild(diagram, true);
			// The action opens the diagram instance created above.
			Values.AddAction("CaptureTimeDiagram", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.CaptureTimeDiagram2Lines, delegate { NavigationService.OpenDialog(diagram); });
		}
		#endregion

		#region Protected Methods
		protected void Initialize()
		{
			base.Initialize();
			this.Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Time;
		}
		#endregion
	}
}
