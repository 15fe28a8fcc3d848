/*
 * Builds the capture-time diagram dialog page. It includes the named view-data values, embeds at
 * most one trace graph, power or phase, and publishes local flags that tell the view which figure
 * matches the view type. The constructor runs Initialize only for this exact type, so a subclass
 * must call Initialize itself. The typed properties read back from Values by key, so they rely on
 * Initialize having added those keys.
 */
using Agilent.SA.Measurements.PowerStep;
using System.Collections.Generic;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PowerControl
{
	[View(typeof(CaptureTimeDiagramView))]
	internal class CaptureTimeDiagramViewModel : DialogPageViewModelEx
	{
		#region Constructors
		public CaptureTimeDiagramViewModel(List<string> includeList, EnumViewType viewType, IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// A subclass skips this call and initializes with its own arguments, which avoids
			// running Initialize twice.
			if (GetType() == typeof (CaptureTimeDiagramViewModel))
			{
				Initialize(includeList, viewType, viewData);
			}
		}
		#endregion

		#region Protected Methods
		protected void Initialize(List<string> includeList, EnumViewType viewType, IViewDataEx viewData)
		{
			base.Initialize();
			ValueUtils.IncludeValuesByName(this, viewData, includeList);
			Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.CaptureTimeDiagram;

			// RfEnvelopeTrace wins when both trace names are listed. If neither is listed, both
			// trace properties stay null and no graph is embedded.
			if (includeList.Contains("RfEnvelopeTrace"))
			{
				var powerTraceResult = new PowerTraceResultViewModel(viewData, this, ViewLocator.CreateChild("PowerGraph"), ServiceContext);
				// The embedded graph hides its own result menu, since it is shown inside this
				// page.
				powerTraceResult.ShowResultMenu.IsVisible = false;
				PowerTraceResult = powerTraceResult;
				this.AddChild(PowerTraceResult, true);
			}
			else if (includeList.Contains("PhaseTrace"))
			{
				var phaseTraceResult = new PhaseTraceResultViewModel(viewData, this, ViewLocator.CreateChild("PhaseGraph"), ServiceContext);
				phaseTraceResult.ShowResultMenu.IsVisible = false;
				PhaseTraceResult = phaseTraceResult;
				this.AddChild(PhaseTraceResult, true );
			}

			var acqPoint = new LocalStringValueEx("AcquisitionPoint") { Value = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.AcquisitionPoint };
			AddValue(acqPoint);

			// SlotSync shares the slot power figure. For example, with viewType SlotSync this flag
			// is true and the other two figure flags are false.
			var slotPowerFigureVisibility = new LocalBoolValueEx("SlotPowerFigureVisibility") { Value = viewType == EnumViewType.SlotPower || viewType == EnumViewType.SlotSync };
			AddValue(slotPowerFigureVisibility);

			var prachPowerFigureVisibility = new LocalBoolValueEx("PrachPowerFigureVisibility") { Value = viewType == EnumViewType.PrachPower };
			AddValue(prachPowerFigureVisibility);

			var slotPhaseFigureVisibility = new LocalBoolValueEx("SlotPhaseFigureVisibility") { Value = viewType == EnumViewType.SlotPhase };
			AddValue(slotPhaseFigureVisibility);

			// Carries the view type itself, for view logic beyond the three figure flags.
			var lv = new LocalEnumValueEx<EnumViewType>("LocalViewType") { Value = viewType };

			AddValue(lv);
		}
		#endregion

		#region Public Properties

		public LocalStringValueEx AcquisitionPoint { get { return (LocalStringValueEx)Values["AcquisitionPoint"]; } }

		public LocalBoolValueEx SlotPowerFigureVisibility { get { return (LocalBoolValueEx)Values["SlotPowerFigureVisibility"]; } }

		public LocalBoolValueEx PrachPowerFigureVisibility { get { return (LocalBoolValueEx)Values["PrachPowerFigureVisibility"]; } }

		public LocalBoolValueEx SlotPhaseFigureVisibility { get { return (LocalBoolValueEx)Values["SlotPhaseFigureVisibility"]; } }

		public LocalEnumValueEx<EnumViewType> LocalViewType { get { return (LocalEnumValueEx<EnumViewType>)Values["LocalViewType"]; } }

		/// <summary>
		/// Set only when the include list contains RfEnvelopeTrace.
		/// </summary>
		public PowerTraceResultViewModel PowerTraceResult {
			get;
			set;
		}

		/// <summary>
		/// Set only when PhaseTrace is listed and RfEnvelopeTrace is not.
		/// </summary>
		public PhaseTraceResultViewModel PhaseTraceResult {
			get;
			set;
		}

		#endregion
	}
}
