/*
 * Top-level view model of the APD measurement. Initialize builds the view data first, then adds
 * the hardkey panels, measurement bar, result views and block diagram, each as a child with its
 * own locator. The trace panel's manager replaces ViewData.Trace, and the marker factory receives
 * the dialog service for signal-list warnings. Save and recall use APD-specific view models.
 */
using System.Collections.Generic;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using System.Diagnostics;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph;
using Xsa.Presentation.Graph;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Measurements.Apd;

namespace Xsa.Presentation.Emi.Apd
{
	public class ApdViewModel : MeasurementViewModelBaseEx
	{
		public ApdViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
			: base(measurement, parent, locator, serviceContext)
		{
			// Only an object of exactly this type runs Initialize from this constructor.
			if (this.GetType() == typeof(ApdViewModel))
			{
				this.Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();
			// ViewData must exist before the panels below, because they read parts of it.
			ViewData = new ApdViewData(Measurement, new ValuesInfo(), ServiceContext).GetInitialized();
			this.AddHardkeyPanels();
			this.AddMeasBar();
			this.AddResults();
			this.AddBlockDiagram();
		}

		/// <summary>
		/// The order of the AddChild calls here is the order in which the panels are added.
		/// </summary>
		private void AddHardkeyPanels()
		{
			//Frequency
			AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext), addToListView: true, addToResultView: false);
			//Amplitude
			AddChild(new ApdAmplitudeHardkeyPanelViewModel(Measurement, ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext), true, false);
			//Bandwidth
			AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext), true, false);
			//Input
			AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext), true, false);
			//Meas Setup
			AddChild(new ApdMeasSetupViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext), true, false);
			//Display
			this.AddDisplayHardkeyPanel();
			//Markers
			AddMarkerHardkeyPanel();
			//Trigger
			AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext), true, false);
			//Sweep
			AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext), true, false);
			//Trace and Detectors
			AddTraceDetectorHardkeyPanel(ApdMeasurement.TRACE_NUM);
		}

		///<summary>New Trace Panel</summary>
		protected void AddTraceDetectorHardkeyPanel(int totalTraceNum)
		{
			ValuesInfo ti = new ValuesInfo();
			// NumDetectors uses TRACE_NUM, while NUM_TRACES uses the argument. The only call
			// passes TRACE_NUM, so the two match.
			ti.MiscItems.Add("NumDetectors", ApdMeasurement.TRACE_NUM);
			ti.MiscItems.Add("NUM_TRACES", totalTraceNum);
			ti.MiscItems.Add("TraceIndexSync", true);
			ti.EnumTypes.Add("TraceViewBlank", typeof(Agilent.SA.Types.TraceViewBlank));
			ti.EnumTypeDictionary.Add("TraceViewBlank", TraceDetectorUtils.GetTraceViewBlankEnumLabels());
			ti.KeyMap.Add("TraceViewBlank", "TraceViewBlank");
			ti.KeyMap.Add("TraceUpdateArray", "Trace Update");
			ti.KeyMap.Add("TraceVisibleArray", "Trace Display");

			// The names are listed in trace order. They are stored in the values info and read
			// back afterwards to label the panel.
			var traceNames = new List<string>();
			traceNames.Add(SoftpanelResources.Measured);
			traceNames.Add(SoftpanelResources.Measured2);
			traceNames.Add(SoftpanelResources.ExceededLimit);

			ti.MiscItems.Add("TraceNames", traceNames);

			var manager = new ApdTraceHardkeyViewDataManager(Measurement, ti, ServiceContext);
			// Trace control view data is created before the manager is stored and handed to the
			// panel.
			manager.CreateTraceControlViewData(totalTraceNum, null);

			// The APD manager replaces the trace view data on ViewData.
			ViewData.Trace = manager;

			var traceVM = new ApdTraceDetHardkeyPanelViewModel(manager, this, ViewLocator.CreateChild("Trace"), ServiceContext);
			AddChild(traceVM, true, false);

			//set the trace names
			traceVM.LoadTraceName((List<string>)ti.MiscItems["TraceNames"]);
		}

		protected void AddMeasBar()
		{
			AddChild(new ApdMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.NotInheritable), ServiceContext), true, false);
		}

		private void AddResults()
		{

			ValuesInfo ti = AddTraceValuesInfo();
			ApdTraceViewModel vm_trace = new ApdTraceViewModel(ViewData, ti, this, ViewLocator.CreateChild("SpectrumResult"), ServiceContext);
			AddChild(vm_trace, true, false);

			ApdSignalListViewModel vm_datatable = new ApdSignalListViewModel(ViewData, this, ViewLocator.CreateChild("DisturbanceList"), ServiceContext);
			AddChild(vm_datatable, true, false);


			DualHorizontalResultViewModel vm = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("Normal"), ServiceContext);

			// SetSize gets 0.65 and 0.35, matching the trace and signal-list order given to
			// SetResults.
			vm.SetSize(0.65, 0.35);

			vm.ResultSetName = "Normal";
			vm.SetResults(new List<ResultViewModelEx> { vm_trace, vm_datatable });
			AddResultView(vm);
		}

		/// <summary>
		/// Builds a fresh ValuesInfo on each call, mapping the scale per division, Y-axis unit and
		/// input impedance keys to their dictionary names.
		/// </summary>
		public static ValuesInfo AddTraceValuesInfo()
		{
			ValuesInfo ti = new ValuesInfo();
			ti.KeyMap.Add("ScalePerDivision", NameStrings.XScalePerDiv);
			ti.KeyMap.Add("YAxisUnit", "Y Axis Unit");
			ti.KeyMap.Add("InputZ", "Impedance");
			return ti;
		}

		private void AddDisplayHardkeyPanel()
		{
			ValuesInfo ti = new ValuesInfo();
			// The default display keys go into a fresh ValuesInfo before the panel is built from
			// it.
			DisplayHardkeyPanelViewModel.AddDefaultKeyMap(ti, false, true);
			AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, ti, this, ViewLocator.CreateChild("Display"), ServiceContext), true, false);
		}


		protected void AddBlockDiagram()
		{
			var vm = new SweptBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true, true, true, true);
			AddChild(vm, true, false);
		}

		private void AddMarkerHardkeyPanel()
		{
			var markerPanels = new ApdMarkerPanelFactory(this, this.DialogService);
			// Markers may be placed on the three traces. CreateMarkerProperties registers this
			// list as the trace selector.
			var markerTraces = new List<object>(new object[]
			{
				TraceType.Trace1,
				TraceType.Trace2,
				TraceType.Trace3
			});
			// The marker-to factory is the APD one, which warns before adding to a full signal
			// list.
			var markerModifiers = new MarkerPanelFactoryBase[]
			{
				markerPanels.CreateMarkerSettings(null, null, true, SoftpanelResources.Methods.MarkerAmplitude, Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations)),
				markerPanels.CreateMarkerPeakSearch(),
				markerPanels.CreateMarkerProperties(markerTraces, SoftpanelResources.Methods.MarkerAmplitude, Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations)),
				markerPanels.CreateMarkerToPanelFactory()
			};
			var vm = markerPanels.CreateMarkerHardkeyViewModel(markerModifiers, SoftpanelResources.Methods.MarkerDeltaAmplitude, SoftpanelResources.Methods.MarkerAmplitude);
			vm.SetDefaultMarkerTraceBrushFunc();
			AddChild(vm, true, false);
			// The peak search hardkey is built from the marker view model, so it must come after
			// it.
			AddChild(markerPanels.CreatePeakSearchHardkey(vm), true, false);
		}
		/// <summary>
		/// Save and recall use APD view models on this ViewData, each under a child locator with
		/// the given name.
		/// </summary>
		protected override SaveViewModel CreateSaveViewModel(string childName)
		{
			return new ApdSaveViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), this.ServiceContext);
		}

		protected override RecallViewModel CreateRecallViewModel(string childName)
		{
			return new ApdRecallViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), this.ServiceContext);
		}
	}
}
