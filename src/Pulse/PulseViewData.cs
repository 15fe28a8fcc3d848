/*
 * Builds the pulse measurement's soft-panel view model and picks the display units for its axis
 * scale values. Initialize creates each panel's view data in turn: amplitude, bandwidth,
 * frequency, input/output, setup, sweep, trigger, display and the measurement bar, then adds a
 * result-selection value. The X and Y reference and scale values carry modifiers that read the
 * ResultData at the value's ActiveIndex in "WindowResultSelection" and pass it to the static
 * Update*Unit methods. Those methods map the trace, or for tables the scatter metric, to a Units
 * list through the Get*Units helpers. Raster point selection keeps its state in the
 * "IsSelectingRasterPoints" data parameter, which the start and cancel actions both use.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Pulse;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Xsa.Presentation.Utils;
using Keysight.XFramework;

namespace Xsa.Presentation.Pulse
{
	internal class PulseViewData : MeasurementViewDataEx
	{
		/// <summary>
		/// Public keys under which values are added, so other code can look them up by name.
		/// ResultViewValueKey holds the enum value for element 0 of "WindowResultSelection".
		/// </summary>
		public const string ResultViewValueKey = "Result";
		public const string RasterStartSelectionKey = "StartSelection";
		public const string RasterClearSelectionKey = "ClearSelection";
		public const string RasterApplySelectionKey = "ApplySelection";
		public const string IsRasterViewSelectedKey = "IsRasterViewSelected";

		/// <summary>
		/// The state lives in a data dictionary parameter, not a field, so it is read and written
		/// through Data. The cancel action's modifier names this same parameter and reads it to set
		/// its read-only flag.
		/// </summary>
		private bool IsSelectingRasterPoints
		{
			get { return Data.SafeGetValue<bool>("IsSelectingRasterPoints"); }
			set { Data.SafeGet<IBooleanParameter>("IsSelectingRasterPoints").Value = value; }
		}

		public PulseViewData(IMeasurementEx measurement, ValuesInfo info, ServiceContext serviceContext)
			: base(measurement, info, serviceContext)
		{
		}
		protected override void Initialize()
		{
			// The base initialization runs first, so Data, Measurement and ServiceContext are
			// ready before any panel reads them.
			base.Initialize();

			AddAmplitudeViewData();
			AddBandwidthViewData();
			AddFrequencyViewData();
			AddInputOutputViewData();
			AddMeasSetupViewData();
			AddSweepViewData();
			AddTriggerViewData();
			AddDisplayViewData();
			AddMeasBarViewData();
			// Only window 0 of the result selection array is exposed under ResultViewValueKey.
			AddValue(ResultViewValueKey, new EnumParamValue(Data.SafeGet<IEnumParameterArray>("WindowResultSelection")[0]));
		}

		private void AddAmplitudeViewData()
		{
			var info = new ValuesInfo();
			// The mechanical attenuator step list is cut down to Manual and Step15 for this
			// measurement.
			AmplitudePanelUtils.AddDefaultKeyMap(info, this.Measurement.DataDictionary, false);
			info.EnumTypeLists.Add("MechanicalAttenStepEnum", new List<object>() { Agilent.SA.Types.MechAttenStep.Manual, Agilent.SA.Types.MechAttenStep.Step15 });
			var viewData = new AmplitudeViewData(this.Measurement, info, this.ServiceContext);
			var resultDataParameterArray = this.Data.SafeGet<IParameterArray>("WindowResultSelection");
			// The modifier takes the active window's result from "WindowResultSelection" at
			// paramValue.ActiveIndex and sets absolute Y units on the reference level. For
			// example, a Spectrum trace with AmplitudeTraceUnit lgVolt gives dBm-only units. The
			// trailing names are the parameters this modifier is bound to.
			viewData.AddValue(new NumericParamValue(Data.SafeGet<IParameterArray>("YRefValueArray"), 0, "ReferenceLevel", true) { LabelFunc = SoftpanelResources.Methods.RefValue, Modifier = new ValueModifier<ParamValue>(Data, paramValue => UpdateAbsoluteYUnit(paramValue, (ResultData)((IDataObject)resultDataParameterArray[paramValue.ActiveIndex]).Value, Data), resultDataParameterArray, "AmplitudeTraceUnit", "YScatterMetric") });
			// Scale per division gets relative units instead: the same lgVolt Spectrum case gives
			// dB rather than dBm.
			viewData.AddValue(new NumericParamValue(Data.SafeGet<Keysight.SA.Data.IParameterArray>("YScalePerDivArray"), 0, "ScalePerDivision", true) { LabelFunc = SoftpanelResources.Methods.ScalePerDiv, Modifier = new ValueModifier<ParamValue>(Data, paramValue => UpdateRelativeYUnit(paramValue, (ResultData)((IDataObject)resultDataParameterArray[paramValue.ActiveIndex]).Value, Data), resultDataParameterArray, "AmplitudeTraceUnit", "YScatterMetric") });
			viewData.AddValue(new EnumParamValue(Data.SafeGet<IParameterArray>("YRefPosition"), 0, typeof(YRefPositionIQ), "YRefPosition") { LabelFunc = SoftpanelResources.Methods.ReferencePosition });
			// The label shows On/Off, while InitLabelType is set to TrueFalse.
			viewData.AddValue(new BooleanParamValue(Data.SafeGet<IParameterArray>("YAutoScaling"), 0, "YAutoScaling", BoolLabelType.OnOff) { InitLabelType = BoolLabelType.TrueFalse, LabelFunc = SoftpanelResources.Methods.AutoScaling });
			viewData.AddValue(new EnumParamValue(Data.SafeGet<IEnumParameter>("AmplitudeTraceUnit"), labelKey: "YAxisUnit") { LabelFunc = SoftpanelResources.Methods.AmplitudeTraceUnit });
			Amplitude = viewData;
		}
		private void AddBandwidthViewData()
		{
			var info = new ValuesInfo();
			// Maps the panel's DigitalIfBw key to the "IQCommon_InfoBw" data key.
			info.KeyMap.Add("DigitalIfBw", "IQCommon_InfoBw");
			BandWidth = new BandwidthViewData(this.Measurement, info, this.ServiceContext);
		}
		private void AddFrequencyViewData()
		{
			var info = new ValuesInfo();
			info.KeyMap.Add("CenterFrequency", "Center Frequency");
			// The Span value is hidden. Only the center frequency is mapped, to the "Center
			// Frequency" data key.
			info.VisibleState.Add("Span", false);
			Frequency = new FrequencyViewData(this.Measurement, info, this.ServiceContext);
		}
		protected override void AddInputOutputViewData(bool readOnlyState = true)
		{
			// The base class builds the Source panel first. The "DataSource" enum is then added to
			// it.
			base.AddInputOutputViewData(readOnlyState);
			var inputOutput = (InputOutputViewData)InputOutput;
			var source = inputOutput.Source;
			source.AddValue(new EnumParamValue(Data, "DataSource") { LabelFunc = SoftpanelResources.Methods.DataSource });
			// DataSource is visible only when the measurement supports record and playback for
			// this data.
			inputOutput.Source.ValuesInfo.VisibleState.Add("DataSource", PulseMeasurement.SupportsRecordAndPlayback(this.Data));
		}
		private void AddMeasSetupViewData()
		{
			MeasSetup = new PulseMeasSetupViewData(this.Measurement, null, this.ServiceContext);
		}
		protected override void AddSweepViewData()
		{
			var info = new ValuesInfo();
			// Restart and Pause map to null keys. SweepMeasure maps to the "Continuous Mode" data
			// key.
			info.KeyMap.Add("SweepMeasure", "Continuous Mode");
			info.KeyMap.Add("Restart", null);
			info.KeyMap.Add("Pause", null);
			var viewData = new SweepViewData(this.Measurement, info, this.ServiceContext);
			var resultDataParameterArray = this.Data.SafeGet<IParameterArray>("WindowResultSelection");
			// Mirrors the Y-axis setup for X. This modifier is bound only to "XScatterMetric", and
			// it uses absolute units for the reference and relative units for the scale.
			viewData.AddValue(new NumericParamValue(Data.SafeGet<IParameterArray>("XRefValue"), 0, "XScaleRef", true) { LabelFunc = SoftpanelResources.Methods.RefValue, Modifier = new ValueModifier<ParamValue>(Data, paramValue => UpdateAbsoluteXUnit(paramValue, (ResultData)((IDataObject)resultDataParameterArray[paramValue.ActiveIndex]).Value, Data), resultDataParameterArray, "XScatterMetric") });
			viewData.AddValue(new NumericParamValue(Data.SafeGet<IParameterArray>("XScalePerDiv"), 0, "XScalePerDiv", true) { LabelFunc = SoftpanelResources.Methods.ScalePerDiv, Modifier = new ValueModifier<ParamValue>(Data, paramValue => UpdateRelativeXUnit(paramValue, (ResultData)((IDataObject)resultDataParameterArray[paramValue.ActiveIndex]).Value, Data), resultDataParameterArray, "XScatterMetric") });
			viewData.AddValue(new EnumParamValue(Data.SafeGet<IParameterArray>("XRefPosition"), 0, typeof(XRefPositionIQ), "XScaleRefPos") { LabelFunc = SoftpanelResources.Methods.ReferencePosition });
			viewData.AddValue(new BooleanParamValue(Data.SafeGet<IParameterArray>("XAutoScaling"), 0, "XScaleAuto", BoolLabelType.OnOff) { InitLabelType = BoolLabelType.TrueFalse, LabelFunc = SoftpanelResources.Methods.AutoScaling });

			//sweep merge
			viewData.Merge(new RecordAndPlaybackViewData(this.Measurement, info, this.ServiceContext));

			//Full Range Analysis
			viewData.AddEnumValue("FullRangeAnalysisMode", typeof(FullRangeAnalysisMode), SoftpanelResources.Methods.FullRangeAnalysisMode);
			// The run action is enabled only when a recording exists and the full range analysis
			// mode is not None.
			viewData.AddValue(new ActionValue("RunFullRangeAnalysis", null)
			{
				ImmediateAction = Data.SafeGet<ImmediateAction>("RunFullRangeAnalysis"),
				LabelFunc = () => "Run Full Range Analysis",
				Modifier = new ValueModifier<ActionValue>(Data, actionValue =>
				{
					var isRecordingAvailable = Data.SafeGetValue<bool>("IsRecordingAvailable");
					var isFullRageAnalysisSelected = Data.SafeGetValue<FullRangeAnalysisMode>("FullRangeAnalysisMode") != FullRangeAnalysisMode.None;

					actionValue.IsReadOnly = !(isRecordingAvailable && isFullRageAnalysisSelected);
					string disabledMessage;

					// When both conditions fail, the missing-recording message wins. The metrics
					// message is shown only when a recording exists but the mode is None.
					if (!isRecordingAvailable)
					{
						disabledMessage = "Recorded data not available.";
					}
					else
					{
						disabledMessage = "Full Range Analysis Metrics should be other than None.";
					}
					// The lambda captures the message chosen during this modifier pass, so it
					// reflects the state at the last update.
					actionValue.DisabledMessageFunc = () => disabledMessage;
				}, "FullRangeAnalysisMode", "IsRecordingAvailable")
			});

			// The label is computed from "RecordingSamplePoints" by GetSamplePointsLabel.
			viewData.AddValue(new ComputedValue<string>(Data, "SamplePointsLabel", labelKeys: "RecordingSamplePoints") { GetFunction = GetSamplePointsLabel });

			// Start and stop pulse numbers stay read-only until "IsLongPulseTableAvailable" is
			// true. Each value gets its own modifier instance from CreatePulseNumberModifier.
			viewData.AddValue(new NumericParamValue(Data, "StartPulseNumber") { LabelFunc = SoftpanelResources.Methods.StartPulseNumber, DisabledMessageFunc = () => "Run Full Range Analysis first", Modifier = CreatePulseNumberModifier() });
			viewData.AddValue(new NumericParamValue(Data, "StopPulseNumber") { LabelFunc = SoftpanelResources.Methods.StopPulseNumber, DisabledMessageFunc = () => "Run Full Range Analysis first", Modifier = CreatePulseNumberModifier() });
			// The apply action uses the same "IsLongPulseTableAvailable" rule as the pulse number
			// fields, so all three are enabled together.
			viewData.AddValue(new ActionValue("ApplyStartStopPulseNumbers", null)
			{
				ImmediateAction = Data.SafeGet<ImmediateAction>("ApplyStartStopPulseNumbers"),
				LabelFunc = SoftpanelResources.Methods.ApplyStartStopPulseNumbers,
				DisabledMessageFunc = () => "Run Full Range Analysis first",
				Modifier = new ValueModifier<ActionValue>(Data, actionValue => actionValue.IsReadOnly = !Data.SafeGetValue<bool>("IsLongPulseTableAvailable"), "IsLongPulseTableAvailable")
			});

			Sweep = viewData;
		}
		/// <summary>
		/// Builds a two-line label: the sample points text and a colon, then a line break, then the
		/// count. For example, 1234567 gives "1,234,567 pts" on the second line, and any negative
		/// count gives "--- pts".
		/// </summary>
		private string GetSamplePointsLabel()
		{
			var stringBuilder = new StringBuilder();
			stringBuilder.Append(SoftpanelResources.SamplePoints);
			stringBuilder.Append(":");
			stringBuilder.AppendLine();

			long samplePoints = this.Data.SafeGet<Int64Parameter>("RecordingSamplePoints").Value;

			if (samplePoints < 0)
			{
				stringBuilder.Append("---");
			}
			else
			{
				// N0 with the invariant culture always groups with commas and drops decimals,
				// whatever the UI culture is. Zero gives "0 pts".
				stringBuilder.Append(samplePoints.ToString("N0", System.Globalization.CultureInfo.InvariantCulture));
			}

			stringBuilder.Append(" pts");

			return stringBuilder.ToString();
		}

		/// <summary>
		/// Returns a new modifier on each call, so each value that uses it has its own instance
		/// bound to "IsLongPulseTableAvailable".
		/// </summary>
		private ValueModifier<ParamValue> CreatePulseNumberModifier()
		{
			return new ValueModifier<ParamValue>(Data, paramValue => paramValue.IsReadOnly = !Data.SafeGetValue<bool>("IsLongPulseTableAvailable"),
				"IsLongPulseTableAvailable");
		}

		protected override void AddTriggerViewData()
		{
			var info = new ValuesInfo();
			var TriggerSourceValueMap = new Dictionary<object, LabelProvider>();
			// Lists the selectable trigger sources. Video is labeled with the Level text; the
			// other sources use their enum labels.
			TriggerSourceValueMap.Add(TriggerSource.Immediate, new EnumLabelProvider(TriggerSource.Immediate));
			TriggerSourceValueMap.Add(TriggerSource.Video, new EnumLabelProvider(TriggerSource.Video, labelFunc: SoftpanelResources.Methods.Level));
			TriggerSourceValueMap.Add(TriggerSource.RFBurst, new EnumLabelProvider(TriggerSource.RFBurst));
			TriggerSourceValueMap.Add(TriggerSource.External1, new EnumLabelProvider(TriggerSource.External1));
			TriggerSourceValueMap.Add(TriggerSource.External2, new EnumLabelProvider(TriggerSource.External2));
			TriggerSourceValueMap.Add(TriggerSource.PeriodicSync, new EnumLabelProvider(TriggerSource.PeriodicSync));
			TriggerSourceValueMap.Add(TriggerSource.IFPower, new EnumLabelProvider(TriggerSource.IFPower));
			// External3 is offered only when the platform database flag is true. The entry must be
			// present and hold a bool, because unboxing a missing (null) entry throws.
			if ((bool)Data.SafeGet<Hashtable>(PluginAccessor.PlatformDatabase)[PlatformDatabaseConstants.KeyExternal3Trigger])
			{
				TriggerSourceValueMap.Add(TriggerSource.External3, new EnumLabelProvider(TriggerSource.External3));
			}
			info.MiscItems.Add(Keysight.SA.Measurements.Common.Common.TriggerSource, TriggerSourceValueMap);
			info.MiscItems.Add(Keysight.SA.Measurements.Common.Common.PeriodicSyncSrc, PeriodicSyncViewData.DefaultPeriodicSyncSrcList(Data));
			info.MiscItems.Add(Keysight.SA.Measurements.Common.Common.PeriodicRfBurstItems, PeriodicSyncViewData.GenerateDefaultPeriodicRfBurstItems(false));
			info.MiscItems.Add(Keysight.SA.Measurements.Common.Common.GateSource, IQGateViewData.DefaultGateSourceList);
			info.LabelFuncs.Add(Keysight.SA.Measurements.Common.Common.LevelTrigger, SoftpanelResources.Methods.Level);
			// Shows the trigger holdoff type and hides the external delay, RF burst delay
			// compensation and acquisitions-per-trigger values.
			info.VisibleState.Add(Keysight.SA.Measurements.Common.Common.TrigHoldType, true);
			info.VisibleState.Add(Keysight.SA.Measurements.Common.Sweep.TrigExt1Delay, false);
			info.VisibleState.Add(Keysight.SA.Measurements.Common.Sweep.TrigExt2Delay, false);
			info.VisibleState.Add(Keysight.SA.Measurements.Common.CommonMeasurement.RFBTrigTransDelComp, false);
			info.VisibleState.Add(Keysight.SA.Measurements.Common.Keysight_RfVsaCustomFormats_Demod.SettingTreeName, true);
			info.VisibleState.Add(Keysight.SA.Measurements.Common.Keysight_RfVsaCustomFormats_Demod.AcquisitionsPerTrigger, false);
			// The trigger panel and its periodic sync panel are built from the same ValuesInfo, so
			// both see the same source lists and visibility settings.
			this.Trigger = new TriggerViewData(Measurement, info, ServiceContext, true)
				{
					PeriodicSyncViewData = new PeriodicSyncViewData(Measurement, info, ServiceContext)
				};

			// This must run after Trigger is assigned, because it reads the trigger panel's
			// values.
			UpdateFmtTableYAxisUnits();

			// The IQ gate panel exists only when segmented capture is both supported and licensed.
			// It merges the trigger values before it is attached to the trigger view data.
			if (FastCaptureCommon.IsSegmentedCaptureSupported(Data) && PulseMeasurement.IsSegmentedCaptureLicensed())
			{
				var iqGateViewData = new IQGateViewData(Measurement, info, ServiceContext, true);
				iqGateViewData.Merge(Trigger);
				((TriggerViewData)Trigger).IQGateViewData = iqGateViewData;
			}
		}

		private void UpdateFmtTableYAxisUnits()
		{
			// Collects the "YAxisColumn" column of each local table among the trigger values.
			// OfType drops a column that is null or of another type, so such tables are skipped.
			IEnumerable<TableListAmplitudeParameterColumn> columns = ((IViewData)Trigger).Values
			                                       .OfType<LocalDataTable>()
			                                       .Select(table => table.Columns["YAxisColumn"])
			                                       .OfType<TableListAmplitudeParameterColumn>();
			foreach (TableListAmplitudeParameterColumn column in columns)
			{
			    // Fixes each amplitude column to dBm-only units and turns off automatic amplitude
			    // units.
			    column.Units = UnitTerminations.DbmOnlyUnits;
			    column.IsAutoAmplitudeUnit = false;
			}
		}

		private void AddDisplayViewData()
		{
			var display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
			display.AddOnOffValue("IsScatterPlotBasedOnFullRangeAnalysis", SoftpanelResources.Methods.ScatterPlotWithFullRangeAnalysis);
			// The emitter display mode is added only when the 2FP license is available.
			if (PulseMeasurement.Is2FpLicenseAvailable())
			{
				var emitterPulseDisplayModeParameter = Data["EmitterPulseDisplayMode"] as IEnumParameter;
				display.AddValue(new EnumParamValue(emitterPulseDisplayModeParameter) { LabelFunc = SoftpanelResources.Methods.Emitter });
			}

			display.AddValue(new LocalLabel("TargetEmitterLabel") { LabelFunc = SoftpanelResources.Methods.TargetEmitter });
			var targetEmitterDisplayEnableParameterArray = Data.SafeGet<IBooleanParameterArray>("TargetEmitterDisplayEnable");
			// Adds four target emitter toggles, bound to elements 0 to 3 of
			// "TargetEmitterDisplayEnable" and labeled Emitter 1 to Emitter 4.
			for (int i = 0; i < 4; ++i)
			{
				// emitterId is declared inside the loop so each label lambda captures its own
				// copy. Capturing i would make every label read its final value, 4.
				int emitterId = i + 1;

				display.AddValue(new BooleanParamValue(targetEmitterDisplayEnableParameterArray, i, "Emitter" + emitterId, BoolLabelType.OnOff)
				{
					InitLabelType = BoolLabelType.TrueFalse,
					TrueLabelFunc = () => SoftpanelResources.Emitter + " " + emitterId
				});
			}

			// The raster values are added to the display panel, after the emitter values.
			AddRasterValues(display);

			Display = display;
		}

		private void AddRasterValues(ViewData viewData)
		{
			// The frame length is shown in the shared seconds-based time units.
			viewData.AddValue(new NumericParamValue(Data, "RasterFrameLength") { Units = TimeUnits, LabelFunc = SoftpanelResources.Methods.FrameLength });
			// Starting a selection posts an advisory message and then sets the selection flag.
			// That flag enables the cancel action.
			viewData.AddValue(new ActionValue(RasterStartSelectionKey, null)
			{
				LabelFunc = SoftpanelResources.Methods.SelectPoints,
				Action = () =>
				{
					var msg = SoftpanelResources.PulseRasterSelectionAdvisoryMessage;
					var messageService = InstrumentServiceProvider.GetService<IMessageService>();
					messageService.PostAdvisoryMsg(msg);
					IsSelectingRasterPoints = true;
				}
			});
			// Cancel clears the flag and is read-only whenever no selection is in progress.
			viewData.AddValue(new ActionValue(RasterClearSelectionKey, null)
			{
				LabelFunc = SoftpanelResources.Methods.CancelSelection,
				Action = () => { IsSelectingRasterPoints = false; },
				Modifier = new ValueModifier<ActionValue>(Data, actionValue => actionValue.IsReadOnly = !IsSelectingRasterPoints, "IsSelectingRasterPoints")
			});
			viewData.AddValue(new ActionValue(RasterApplySelectionKey, null)
			{
				LabelFunc = SoftpanelResources.Methods.ApplySelection,
			});
			viewData.AddValue(new BooleanParamValue(Data, "IsRasterSymbolModulationDependent", null, BoolLabelType.OnOff) { InitLabelType = BoolLabelType.TrueFalse, LabelFunc = SoftpanelResources.Methods.SymbolShapeDependentOnModulation });

			// Maps the color coding enum to labels; None is shown as Off.
			var dictBuilder = new Dictionary<object, LabelProvider>()
			{ 
				{RasterColorCoding.None, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.Off}},
				{RasterColorCoding.Amplitude, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.Amplitude}},
				{RasterColorCoding.Frequency, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.Frequency}},
				{RasterColorCoding.Pulse_Width, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.Width}},
			};
			viewData.AddValue(new EnumParamValue(Data, "RasterColorCoding", dictBuilder) { LabelFunc = SoftpanelResources.Methods.SymbolColorDependsOn });
			// A local integer value kept under IsRasterViewSelectedKey, with no data parameter
			// named for it.
			viewData.AddValue(new LocalIntValue(IsRasterViewSelectedKey));
		}
		private void AddMeasBarViewData()
		{
			var info = new ValuesInfo();
			// Maps meas bar keys to their data names. PulseSampleRateAnnotation is shown as
			// SampleRate.
			info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
			info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
			info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
			info.KeyMap.Add("CenterFrequency", "Center Frequency");
			info.KeyMap.Add("Pause", null);
			info.KeyMap.Add("PulseSampleRateAnnotation", "SampleRate");
			info.KeyMap.Add("DigitalIfBw", "IQCommon_InfoBw");
			// Averaging and the NfeAnnotation are excluded from the bar.
			info.ExcludeKeys.Add("Average Number");
			info.ExcludeKeys.Add("Average State");
			info.ExcludeKeys.Add("NfeAnnotation");
			var viewData = new MeasBarViewData(Measurement, info, ServiceContext);
			if (PulseMeasurement.SupportsRecordAndPlayback(Data))
			{
				viewData.AddValue(new EnumParamValue(Data, "DataSource") { LabelFunc = SoftpanelResources.Methods.DataSource });

				// Maps the data source to a one-letter annotation: LiveUncorrected shows nothing,
				// Recorded shows "R" and Replay shows "F". Other values have no entry.
				var dictionaryMapping = new Dictionary<object, LabelProvider>()
				{
					{Agilent.SA.Types.DataSourceGeneralPurpose.LiveUncorrected, new LabelProvider{LabelFunc = () => ""}},
					{Agilent.SA.Types.DataSourceGeneralPurpose.Recorded, new LabelProvider{LabelFunc = () => "R"}},
					{Agilent.SA.Types.DataSourceGeneralPurpose.Replay, new LabelProvider{LabelFunc = () => "F"}}
				};
				viewData.AddValue(new EnumParamValue(Data.SafeGet<IParameter>("DataSource"), dictionaryMapping, "DataSourceLetter"));
			}

			MeasBar = viewData;
		}

		/// <summary>
		/// Table results return early and leave the current units unchanged. Any other result uses
		/// its primary trace.
		/// </summary>
		internal static void UpdateAbsoluteXUnit(IViewValue viewValue, ResultData resultData, IDataDictionary data)
		{
			if (PulseMeasurement.IsTable(resultData))
			{
				return;
			}

			UpdateAbsoluteXUnit(viewValue, PulseMeasurement.GetPrimaryTrace(resultData), data);
		}
		internal static void UpdateAbsoluteXUnit(IViewValue viewValue, TraceData traceData, IDataDictionary data)
		{
			UpdateUnit(viewValue, GetAbsoluteXUnits(traceData, data));
		}
		/// <summary>
		/// The trace picks the X units. The first group returns Hz and HistogramIQinPercent returns
		/// volts. Measurement and trend line tables use the X scatter metric, and the
		/// Spectrum-to-ProcessedMagnitude group returns TimeUnits.
		/// </summary>
		internal static Units GetAbsoluteXUnits(TraceData traceData, IDataDictionary data)
		{
			switch (traceData)
			{
				case TraceData.Tssb_Spectrum:
				case TraceData.Tssb_SpectrumSymmetry:
				case TraceData.Scalloping_Spectrum:
				case TraceData.ProbabilityOfDetectionTable:
				case TraceData.HistogramIQ:
				case TraceData.ProcessedFrequencySpectrum:
					return Units.Hz;
				case TraceData.HistogramIQinPercent:
					return new Units("V,mV,µV,nV,pV");
				case TraceData.MeasurementTable:
				case TraceData.TrendLineTable:
					{
						var metric = GetTableMetric(data, true, traceData);
						return GetAbsoluteMetricUnits(metric);
					}
				case TraceData.Spectrum:
				case TraceData.Dft:
				case TraceData.ProcessedDft:
				case TraceData.Phase_Spectrum:
				case TraceData.PhaseDft:
				case TraceData.ProcessedDftPhase:
				case TraceData.InstFrequency:
				case TraceData.Mag_Spectrum:
				case TraceData.Pspectrum:
				case TraceData.SpectrumDataTable:
				case TraceData.ProcessedMagnitude:
					return TimeUnits;
			}
			// Any trace not listed above falls through: trend lines count samples, and all others
			// use the metric from PulseMeasurement.GetTableMetric.
			if (PulseMeasurement.IsTrendLine(traceData))
			{
				return new Units("sample");
			}
			return GetAbsoluteMetricUnits(PulseMeasurement.GetTableMetric(traceData));
		}
		internal static void UpdateRelativeXUnit(IViewValue viewValue, ResultData resultData, IDataDictionary data)
		{
			if (PulseMeasurement.IsTable(resultData))
			{
				return;
			}

			UpdateRelativeXUnit(viewValue, PulseMeasurement.GetPrimaryTrace(resultData), data);
		}

		internal static void UpdateRelativeXUnit(IViewValue viewValue, TraceData traceData, IDataDictionary data)
		{
			UpdateUnit(viewValue, PulseViewData.GetRelativeXUnits(traceData, data));
		}

		/// <summary>
		/// Histogram, CCDF, detection and EVM traces give dB. Tables use the relative X scatter
		/// metric units, and everything else uses the absolute X units.
		/// </summary>
		internal static Units GetRelativeXUnits(TraceData traceData, IDataDictionary data)
		{
			switch (traceData)
			{
				case TraceData.ProbabilityOfDetection:
				case TraceData.Histogram:
				case TraceData.HistogramEvm:
				case TraceData.CcdfCurve:
				case TraceData.TrendLineOfHistogram:
				case TraceData.ProcessedEvm:
				case TraceData.EvmVsPulse:
					{
						return new Units("dB");
					}
				case TraceData.MeasurementTable:
				case TraceData.TrendLineTable:
					{
						var metric = GetTableMetric(data, true, traceData);
						return GetRelativeMetricUnits(metric);
					}
			}

			return PulseViewData.GetAbsoluteXUnits(traceData, data);
		}

		internal static void UpdateAbsoluteYUnit(IViewValue viewValue, ResultData resultData, IDataDictionary data)
		{
			if (PulseMeasurement.IsTable(resultData))
			{
				return;
			}

			UpdateUnit(viewValue, PulseViewData.GetAbsoluteYUnits(PulseMeasurement.GetPrimaryTrace(resultData), data));
		}

		/// <summary>
		/// Spectrum and DFT traces follow "AmplitudeTraceUnit": Volt gives volts, Watt gives watts,
		/// and lgVolt or any other value gives dBm-only units.
		/// </summary>
		internal static Units GetAbsoluteYUnits(TraceData traceData, IDataDictionary data)
		{
			switch (traceData)
			{
				case TraceData.Spectrum:
				case TraceData.Dft:
				case TraceData.ProcessedDft:
					{
						var trace = data.SafeGetValue<AmplitudeTraceUnit>("AmplitudeTraceUnit");
						switch (trace)
						{
							case AmplitudeTraceUnit.lgVolt:
								return UnitTerminations.DbmOnlyUnits;
							case AmplitudeTraceUnit.Volt:
								return new Units("V,mV,µV,nV,pV");
							case AmplitudeTraceUnit.Watt:
								return new Units("W,mW,µW,nW,pW");
							default:
								return UnitTerminations.DbmOnlyUnits;
						}
					}
				case TraceData.Phase_Spectrum:
				case TraceData.PhaseDft:
				case TraceData.ProcessedDftPhase:
					{
						return Units.ParseWithoutSemantics("deg");
					}
				case TraceData.InstFrequency:
				case TraceData.Mag_Spectrum:
				case TraceData.Pspectrum:
					{
						return Units.Hz;
					}
				case TraceData.Tssb_Spectrum:
				case TraceData.Tssb_SpectrumSymmetry:
				case TraceData.Scalloping_Spectrum:
					{
						return Units.ParseWithoutSemantics("dBHzpk");
					}
				case TraceData.SpectrumDataTable:
				case TraceData.ProbabilityOfDetectionTable:
				case TraceData.HistogramIQ:
				case TraceData.ProcessedFrequencySpectrum:
				case TraceData.ProcessedMagnitude:
					{
						return UnitTerminations.DbmOnlyUnits;
					}
				case TraceData.HistogramIQinPercent:
					{
						return Units.ParseWithoutSemantics("%");
					}
			}
			// This range test relies on enum order. Any trace whose value lies between
			// MeasurementTable and TrendLineTable, inclusive, uses the Y scatter metric.
			if (TraceData.MeasurementTable <= traceData && traceData <= TraceData.TrendLineTable)
			{
				var metric = PulseViewData.GetTableMetric(data, false, traceData);
				return GetAbsoluteMetricUnits(metric);
			}

			// Histograms that are not listed above are shown in percent. Everything else uses the
			// trace's metric.
			if (PulseMeasurement.IsHistogram(traceData))
			{
				return new Units("%");
			}
			else
			{
				return GetAbsoluteMetricUnits(PulseMeasurement.GetTableMetric(traceData));
			}
		}

		internal static void UpdateRelativeYUnit(IViewValue viewValue, ResultData resultData, IDataDictionary data)
		{
			if (PulseMeasurement.IsTable(resultData))
			{
				return;
			}

			UpdateUnit(viewValue, PulseViewData.GetRelativeYUnits(PulseMeasurement.GetPrimaryTrace(resultData), data));
		}

		/// <summary>
		/// Scale per division uses dB for logarithmic spectra and the listed dB-valued traces. A
		/// Spectrum in Volt or Watt keeps its absolute units, for example "W,mW,µW,nW,pW".
		/// </summary>
		internal static Units GetRelativeYUnits(TraceData traceData, IDataDictionary data)
		{
			switch (traceData)
			{
				case TraceData.Spectrum:
				case TraceData.Dft:
				case TraceData.ProcessedDft:
					{
						var trace = data.SafeGetValue<AmplitudeTraceUnit>("AmplitudeTraceUnit");
						switch (trace)
						{
							case AmplitudeTraceUnit.lgVolt:
								return UnitTerminations.DbUnits;
						}
						return PulseViewData.GetAbsoluteYUnits(traceData, data);
					}
				case TraceData.Tssb_Spectrum:
				case TraceData.Tssb_SpectrumSymmetry:
				case TraceData.Scalloping_Spectrum:
				case TraceData.SpectrumDataTable:
				case TraceData.ProbabilityOfDetectionTable:
				case TraceData.HistogramIQ:
				case TraceData.ProcessedFrequencySpectrum:
				case TraceData.EvmMagnitude:
				case TraceData.EvmSpectrum:
				case TraceData.ProcessedEvmMagnitude:
				case TraceData.ProcessedEvmSpectrum:
				case TraceData.Mag_SpectrumSymmetry:
				case TraceData.IQ_AmPmSymmetry:
				case TraceData.ProcessedIQ:
				case TraceData.ProcessedMagnitude:
					{
						return UnitTerminations.DbUnits;
					}
				case TraceData.MeasurementTable:
				case TraceData.TrendLineTable:
					{
						return PulseViewData.GetRelativeMetricUnits(PulseViewData.GetTableMetric(data, false, traceData));
					}
			}

			return PulseViewData.GetAbsoluteYUnits(traceData, data);
		}

		private static void UpdateUnit(IViewValue viewValue, Units units)
		{
			// Values that are not numeric parameters are left untouched.
			var numericViewValue = viewValue as NumericParamValue;
			if (numericViewValue == null)
			{
				return;
			}

			// The Units.Hz instance is matched by reference, so only that instance is swapped for
			// the full frequency unit list. A separately built Hz Units is used as it is.
			if (Object.ReferenceEquals(units, Units.Hz))
			{
				numericViewValue.Units = UnitTerminations.FrequencyUnits;
			}
			else
			{
				numericViewValue.Units = units;
			}
			// The converter gets the original units, not the swapped list. RefreshMetadata then
			// applies both changes.
			numericViewValue.Converter = new PulseNumericConverter(units, 2);
			numericViewValue.RefreshMetadata();
		}

		/// <summary>
		/// Maps a table metric to its absolute units. Any metric not listed, None included, gives
		/// NoUnits.
		/// </summary>
		private static Units GetAbsoluteMetricUnits(TableMetric tableMetric)
		{
			switch (tableMetric)
			{
				case TableMetric.Amplitude:
				case TableMetric.RMS_EVMdB:
				case TableMetric.RMS_EVMdBPeak:
				case TableMetric.Average_EVMdB:
				case TableMetric.Average_EVMdBPeak:
				case TableMetric.PeakMagError_dB:
				case TableMetric.PeakMagError_dBPeak:
					{
						return UnitTerminations.DbmOnlyUnits;
					}
				case TableMetric.ActualOff:
				case TableMetric.ActualOn:
				case TableMetric.IdealOff:
				case TableMetric.IdealOn:
				case TableMetric.P1dB:
					{
						return new Units("dB");
					}
				case TableMetric.CarrierFeedthrough:
				case TableMetric.DroopPercent:
				case TableMetric.Overshoot:
				case TableMetric.RopePercent:
				case TableMetric.DutyCycle:
				case TableMetric.RMS_EVMPercent:
					{
						return new Units("%");
					}
				case TableMetric.DroopPpm:
					{
						return new Units("dB/µs");
					}
				case TableMetric.ActualDuration:
				case TableMetric.ActualTimeOff:
				case TableMetric.ActualTimeOn:
				case TableMetric.Delta:
				case TableMetric.IdealDuration:
				case TableMetric.IdealTimeOff:
				case TableMetric.IdealTimeOn:
				case TableMetric.Rise:
				case TableMetric.Fall:
				case TableMetric.PulseWidth:
				case TableMetric.PulseRepetitionInterval:
				case TableMetric.TimeOfArrival:
					{
						return TimeUnits;
					}
				case TableMetric.FreqErrorMean:
				case TableMetric.FreqErrorPeak:
				case TableMetric.InstFreqAtIdealTime:
				case TableMetric.RMS_FE:
				case TableMetric.FrequencyOffset:
				case TableMetric.ChirpBandwidth:
				case TableMetric.FmDeviation:
				case TableMetric.PulseToPulseFreqDiff:
				case TableMetric.FreqErrorMin:
				case TableMetric.FreqErrorMax:
				case TableMetric.CarrierFrequency:
				case TableMetric.FreqErrorStdDev:
				case TableMetric.PeakToPeakFreqError:
					{
						return Units.Hz;
					}
				case TableMetric.PhaseError_Deg:
				case TableMetric.FmDev_PhaseError_1_m_2:
				case TableMetric.EvmPhase_RMS_Deg:
				case TableMetric.EvmPhase_Peak_Deg:
				case TableMetric.PhaseErrorPeak_Deg:
					{
						return new Units("°");
					}
				case TableMetric.FreqSlope:
				case TableMetric.ChirpRate:
					{
						return new Units("Hz/µs");
					}
			}

			return Units.NoUnits;
		}

		/// <summary>
		/// dB-valued metrics become plain dB units for relative scales. Every other metric uses its
		/// absolute units.
		/// </summary>
		private static Units GetRelativeMetricUnits(TableMetric tableMetric)
		{
			switch (tableMetric)
			{
				case TableMetric.Amplitude:
				case TableMetric.RMS_EVMdB:
				case TableMetric.RMS_EVMdBPeak:
				case TableMetric.Average_EVMdB:
				case TableMetric.Average_EVMdBPeak:
				case TableMetric.PeakMagError_dB:
				case TableMetric.PeakMagError_dBPeak:
					{
						return UnitTerminations.DbUnits;
					}
			}
			return GetAbsoluteMetricUnits(tableMetric);
		}

		/// <summary>
		/// Reads the metric chosen for this trace's scatter slot from "XScatterMetric" or
		/// "YScatterMetric". For example, scatter index 1 with isX false reads element 1 of
		/// "YScatterMetric". A negative index gives None.
		/// </summary>
		private static TableMetric GetTableMetric(Agilent.SA.InstInterfaces.IDataDictionary data, bool isX, TraceData traceData)
		{
			string resultKey = isX ? "XScatterMetric" : "YScatterMetric";
			int scatterIndex = PulseMeasurement.GetScatterIndex(traceData);
			if (scatterIndex >= 0)
			{
				return (TableMetric)((IDataObject)data.SafeGet<Keysight.SA.Data.IParameterArray>(resultKey)[scatterIndex]).Value;
			}
			return TableMetric.None;
		}
		private static Units _timeUnits;
		/// <summary>
		/// Created on first access and then reused, so every later call returns the same Units
		/// instance.
		/// </summary>
		internal static Units TimeUnits
		{
			get
			{
				if (_timeUnits == null)
				{
					_timeUnits = new Units("s,ms,µs,ns");
				}
				return _timeUnits;
			}
		}
	}
}
