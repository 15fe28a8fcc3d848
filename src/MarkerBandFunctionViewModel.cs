/*
 * Per-marker view model for the marker function panel. The constructor stores the data dictionary
 * and runs Initialize only when the object is exactly this class. Initialize sets the panel name
 * and adds a local MAMVisible flag that starts as false. The two Add methods each build a dialog
 * view model as a child and add an action that opens it. Refresh re-notifies the band edge, span
 * and X values after the base refresh.
 */
namespace Xsa.Presentation
{
	using Agilent.SA.Application.ResourceCatalog;
	using Agilent.SA.GPSA;
	using Agilent.SA.InstInterfaces;
	using Keysight.XFramework.Presentation;
	using Keysight.XFramework.Common;

	[View(typeof(MarkerBandFunctionView))]
	class MarkerBandFunctionViewModel : MarkerViewModelBase
	{
		#region Properties
		/// <summary>
		/// Reads the entry that Initialize adds under the same key, so it relies on Initialize
		/// having run.
		/// </summary>
		public LocalBoolValue MAMVisible
		{
			get { return (LocalBoolValue)Values["MAMVisible"]; }
		}
		#endregion
		
		IDataDictionary _data;

		public MarkerBandFunctionViewModel(IDataDictionary dataDictionary, int markerNumber,
			IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, ServiceContext serviceContext)
			: base(markerNumber, parent, viewLocator, serviceContext)
		{
			_data = dataDictionary;

			// Derived types skip this call, so they must call Initialize themselves once their own
			// construction is done.
			if (this.GetType() == typeof(MarkerBandFunctionViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();

			this.Name.GetFunction = () => SoftpanelResources.MarkerFunction;

			LocalBoolValue mamvis = new LocalBoolValue("MAMVisible");
			mamvis.Value = false;
			mamvis.Default = false;
			AddValue(mamvis);
		}

		public void AddMeasureAtMarkerConfig()
		{
			// Builds the dialog once per call and reuses it, so every press of the action reopens
			// the same instance.
			Xsa.Presentation.SweptSA.MeasureAtMarkerConfigViewModel measureaAtMarkerDialog = new Xsa.Presentation.SweptSA.MeasureAtMarkerConfigViewModel(_data, this, base.ViewLocator.CreateChild("Measure At Marker Config"), base.ServiceContext);
			base.AddChild(measureaAtMarkerDialog, true);
			ActionValue av = new ActionValue("MeasureAtMarkerConfig");
			av.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasureAtMarkerConfig;
			av.Action = () =>
			{
				this.NavigationService.OpenDialog(measureaAtMarkerDialog);
			};
			AddValue(av);
		}

		public void AddFscMeasureAtMarkerConfig()
		{
			Xsa.Presentation.Emi.FrequencyScan.FscMeasureAtMarkerConfigViewModel measureAtMarkerConfigDialog = new Xsa.Presentation.Emi.FrequencyScan.FscMeasureAtMarkerConfigViewModel(_data, this, base.ViewLocator.CreateChild("Measure Config"), base.ServiceContext);
			base.AddChild(measureAtMarkerConfigDialog, true);
			// Uses the same action name as AddMeasureAtMarkerConfig; only the dialog type, its
			// locator name and the label differ.
			ActionValue av = new ActionValue("MeasureAtMarkerConfig");
			av.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasureConfig;
			av.Action = () =>
			{
				this.NavigationService.OpenDialog(measureAtMarkerConfigDialog);
			};
			AddValue(av);
		}

		protected override void Refresh()
		{
			base.Refresh();

			//For band markers we need to refresh the band left, right and span
			if (Values.ContainsKey("MarkerBandLeft") && Values.ContainsKey("MarkerBandRight"))
			{
				((ParamValue)Values["MarkerBandLeft"]).NotifyChange();
				((ParamValue)Values["MarkerBandRight"]).NotifyChange();

				// The band values are notified only when both left and right exist. Span is
				// optional within that case.
				if (Values.Keys.Contains("MarkerBandSpan"))
					((ParamValue)Values["MarkerBandSpan"]).NotifyChange();
			}

			if (Values.ContainsKey("MarkerX"))
				((ParamValue)Values["MarkerX"]).NotifyChange();
		}
	}
}
