/*
 * Builds the soft-panel values for a measurement's trigger settings and for the FMT mask editor.
 * The constructor can call AddParameters, which does nothing unless info.MiscItems has a
 * "TriggerSource" entry. When it runs, it adds the source selector, auto trigger and holdoff, then
 * sends each listed source to SetupTriggerSource, which picks a per-source builder. Many of those
 * builders clone info, pair generic keys such as TriggerLevel with the source's own parameter
 * names in KeyMap, and pass the clone to AddGenericTriggerParameters. The FMT part keeps a lower
 * mask at index 0 and an upper mask at index 1. It builds eight tables and points "FmtTable" at
 * the one that matches FmtRelToCF, FmtRelToRL and FmtMaskType.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using Agilent.SA.Application.ResourceCatalog;
	using Agilent.SA.InstInterfaces;
	using Agilent.SA.Measurements;
	using Agilent.SA.Measurements.Misc;
	using Agilent.SA.Types;
	using Keysight.Ccl.Api.UI;
	using Keysight.SA.Data;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

	/// <summary>
	/// Class TriggerViewData: Sets up the soft panel widgets based on supported parameter and triggers.
	/// </summary>
	internal class TriggerViewData : TriggerBaseViewData
	{
		/// <summary>
		/// Backing fields for the sub view data properties at the end of the class; each setter
		/// also puts the new object into ViewDataCollection.
		/// </summary>
		private IViewDataEx _gateViewData;
		private IViewDataEx _iqGateViewData;
		private IViewDataEx _periodicSyncViewData;
		private IViewDataEx _fmtViewData;
		private IViewDataEx _streamMarkViewData;
		/// <summary>
		/// Zero-based selected row of the FMT table. AddFmt creates it and keeps it in step with
		/// the one-based _tableGoToRow, so both stay null until AddFmt runs.
		/// </summary>
		private LocalIntValue _selectedIndexLocalIntValue;
		private LocalIntValue _tableGoToRow;

		/// <summary>
		/// Defines the default list of available trigger sources for a measurement.
		/// </summary>
		internal static List<object> TriggerDefaultSourceList = new List<object>
		{
			TriggerSource.Internal,
			TriggerSource.Line,
			TriggerSource.External1,
			TriggerSource.External2,
			TriggerSource.RFBurst,
			TriggerSource.PeriodicTimer,
		};

		/// <summary>
		/// Same as TriggerDefaultSourceList with Video inserted after Internal.
		/// </summary>
		internal static List<object> TriggerSourceListWithVideo = new List<object>
		{
			TriggerSource.Internal,
			TriggerSource.Video,
			TriggerSource.Line,
			TriggerSource.External1,
			TriggerSource.External2,
			TriggerSource.RFBurst,
			TriggerSource.PeriodicTimer,
		};

		/// <summary>
		/// Video list without Line, for measurements that offer no line trigger.
		/// </summary>
		internal static List<object> TriggerSourceListWithVideoWithoutLine = new List<object>
		{
			TriggerSource.Internal,
			TriggerSource.Video,
			TriggerSource.External1,
			TriggerSource.External2,
			TriggerSource.RFBurst,
			TriggerSource.PeriodicTimer,
		};

		/// <summary>
		/// Video list with TV appended at the end; SetupTriggerSource sends TV to AddTvTrigger.
		/// </summary>
		internal static List<object> TriggerSourceListWithTv = new List<object>
		{
			TriggerSource.Internal,
			TriggerSource.Video,
			TriggerSource.Line,
			TriggerSource.External1,
			TriggerSource.External2,
			TriggerSource.RFBurst,
			TriggerSource.PeriodicTimer,
			TriggerSource.TV,
		};

		/// <summary>
		/// Baseband IQ trigger sources; each of the six has its own case in SetupTriggerSource.
		/// </summary>
		internal static List<object> TriggerBbiqSourceList = new List<object>()
		{
			TriggerSource.MagnitudeFE,
			TriggerSource.DemodI,
			TriggerSource.DemodQ,
			TriggerSource.RealI,
			TriggerSource.RealQ,
			TriggerSource.AuxMag
		};

		/// <summary>
		/// With baseAddParameters false, the constructor adds no trigger values; AddParameters is
		/// protected so it can be run afterwards with the same info.
		/// </summary>
		public TriggerViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext, bool baseAddParameters = true)
			: base(meas, info, serviceContext)
		{
			if (baseAddParameters)
			{
			 	AddParameters(info);
			}
		}

		/// <summary>
		/// Adds the parameters.
		/// </summary>
		/// <param name="info">The vinfo.</param>
		protected void AddParameters(ValuesInfo info)
		{
			// Without a "TriggerSource" entry nothing at all is added, not even auto trigger or
			// holdoff, because those steps come after this return.
			if (!info.MiscItems.ContainsKey("TriggerSource"))
			{
				return;
			}

			// AddSource throws if Data has no enum "TriggerSource" parameter, so no other trigger
			// value is added in that case.
			AddSource(info);

			// A missing "Automatic Trigger Time" key counts as visible; only an explicit false
			// hides auto trigger.
			if (!info.VisibleState.ContainsKey("Automatic Trigger Time") || info.VisibleState["Automatic Trigger Time"])
			{
				AddAutoTrig();
			}

			// Holdoff is added for every measurement that reaches this point; only its type
			// selector depends on VisibleState.
			AddTrigHoldoff(info);

			if (info.MiscItems.ContainsKey("XAxisRelativeToTriggerUi"))
			{
				AddValue(new BooleanParamValue(Data, "XAxisRelativeToTriggerUi", null, BoolLabelType.On) { LabelFunc = SoftpanelResources.Methods.XAxisRelativeToTrigger });
			}

				// The entry may be a List<object> or a Dictionary<object, LabelProvider>, the same
				// two forms AddSource accepts; any other type adds no per-source values. Each
				// source adds its values in turn, so the order of the items sets the order of the
				// panel values.
				var sourceItems = info.MiscItems["TriggerSource"] as List<object>;
				if (sourceItems != null)
				{
					foreach (var item in sourceItems)
					{
						SetupTriggerSource(item, info);
					}
				}
				else
				{
					var sourceDictionary = info.MiscItems["TriggerSource"] as Dictionary<object, LabelProvider>;
					if (sourceDictionary != null)
					{
						foreach (var kvp in sourceDictionary)
						{
							SetupTriggerSource(kvp.Key, info);
						}
					}
				}
			}

		/// <summary>
		/// Unboxes item as TriggerSource, so an item of another type throws. Sources with no case
		/// here (Internal, GateTrigger, VectorIQGateTrigger, StreamMark, IF and others) add no
		/// source-specific values.
		/// </summary>
		private void SetupTriggerSource(object item, ValuesInfo info)
		{
			switch ((TriggerSource)item)
			{
				case TriggerSource.Video:
					AddVideoTrigger(info);
					break;
				case TriggerSource.Line:
					AddLineTrigger(info);
					break;
				case TriggerSource.External1:
					AddExt1Trigger(info);
					break;
				case TriggerSource.External2:
					AddExt2Trigger(info);
					break;
				case TriggerSource.External3:
					AddExt3Trigger(info);
					break;
				case TriggerSource.RFBurst:
					AddRfBurstTrigger(info);
					break;
				case TriggerSource.PeriodicTimer:
					AddPeriodicTimerTrigger(info);
					break;
				case TriggerSource.AuxMag:
					AddIqAuxMagTrigger(info);
					break;
				case TriggerSource.MagnitudeFE:
					AddIqMagTrigger(info);
					break;
				case TriggerSource.DemodI:
					AddIDemodulatedTrigger(info);
					break;
				case TriggerSource.DemodQ:
					AddQDemodulatedTrigger(info);
					break;
				case TriggerSource.RealI:
					AddInputITrigger(info);
					break;
				case TriggerSource.RealQ:
					AddInputQTrigger(info);
					break;
				case TriggerSource.TV:
					AddTvTrigger(info);
					break;
				case TriggerSource.FMT:
					AddFmt(info);
					break;
				case TriggerSource.ProtocolFrameAligned:
					AddProtocolFrameAlignedTrigger(info);
					break;
				case TriggerSource.ProtocolChanDetection:
					AddProtocolChanDetectionTrigger(info);
					break;
				case TriggerSource.ProtocolEvent:
					AddProtocolEventTrigger(info);
					break;
				case TriggerSource.Pxi:
					AddPxiBackplaneTrigger(info);
					break;
				case TriggerSource.TriggerIn:
					AddInternalTrigger(info);
					break;
			}
		}

		/// <summary>
		/// Short list with only Internal, Video and the two external inputs; it has no Line,
		/// RFBurst or PeriodicTimer.
		/// </summary>
		internal static List<object> TriggerSourceListWithoutRFBurstPeriodic = new List<object>()
		{
			TriggerSource.Internal, TriggerSource.Video, TriggerSource.External1, TriggerSource.External2,
		};

		/// <summary>
		/// Builds the source selector from the same MiscItems entry that AddParameters walks. The
		/// list form sets RecordDependentChanges to false, and the dictionary form keeps that
		/// property's default and takes its labels from the LabelProviders.
		/// </summary>
		private void AddSource(ValuesInfo info)
		{
			var sourceParameter = Data["TriggerSource"] as IEnumParameter;
			if (sourceParameter == null)
			{
				// A missing source parameter is treated as a setup error rather than silently
				// skipped, since the whole trigger menu hangs on it.
				throw new ApplicationException("TriggerSource missing from the datadictionary");
			}

			var sourceItems = info.MiscItems["TriggerSource"] as List<object>;
			if (sourceItems != null)
			{
				var triggerSource = new EnumParamValue(sourceParameter, sourceItems)
				{
					LabelFunc = SoftpanelResources.Methods.SelectTriggerSource,
					RecordDependentChanges = false
				};

				AddValue(triggerSource);
			}
			else
			{
				var sourceDictionary = info.MiscItems["TriggerSource"] as Dictionary<object, LabelProvider>;
				if (sourceDictionary != null)
				{
					var triggerSource = new EnumParamValue(sourceParameter, sourceDictionary)
					{
						LabelFunc = SoftpanelResources.Methods.SelectTriggerSource
					};

					AddValue(triggerSource);
				}
			}
		}

		/// <summary>
		/// Adds a time value and its separate on/off state. The time uses the time terminations for
		/// unit entry and suppresses range units.
		/// </summary>
		private void AddAutoTrig()
		{
			var autoTrigTime = Data.SafeGet<ITimeParameter>("Automatic Trigger Time");
			var autoTrigStateParam = Data.SafeGet<IBooleanParameter>("Automatic Trigger Time State");

			AddValue(new NumericParamValue(autoTrigTime, "Automatic Trigger Time", suppressRangeUnits: true)
			{
				LabelFunc = SoftpanelResources.Methods.AutoTrig,
				Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)
			});

			AddValue(new BooleanParamValue(autoTrigStateParam, "Automatic Trigger Time State", BoolLabelType.On));
		}

		/// <summary>
		/// Holdoff time and its on/off state are always added. The holdoff type selector is added
		/// only under the stricter check below.
		/// </summary>
		private void AddTrigHoldoff(ValuesInfo info)
		{
			var trigHoldoff = Data.SafeGet<ITimeParameter>("Trigger Holdoff");
			var trigHoldoffStateParam = Data.SafeGet<IBooleanParameter>("Trigger Holdoff State");

			AddValue(new NumericParamValue(trigHoldoff, "Trigger Holdoff", suppressRangeUnits: true)
			{
				LabelFunc = SoftpanelResources.Methods.TrigHoldoff,
				Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)
			});

			AddValue(new BooleanParamValue(trigHoldoffStateParam, "Trigger Holdoff State", BoolLabelType.On));

			// Unlike auto trigger, a missing VisibleState key hides the holdoff type. It shows
			// only when the key is true and Data also has the parameter.
			if (info.VisibleState.ContainsKey("Trigger Holdoff Type")
				&& info.VisibleState["Trigger Holdoff Type"]
				&& Data.Contains("Trigger Holdoff Type"))
			{
				// Offers the three holdoff types Normal, Below and Above, each with its own
				// display name function.
				var list = new List<KeyValuePair<object, LabelProvider>>();
				list.Add(new KeyValuePair<object, LabelProvider>(TriggerHoldoffType.Normal, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.TriggerHoldoffNormal }));
				list.Add(new KeyValuePair<object, LabelProvider>(TriggerHoldoffType.Below, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.TriggerHoldoffBelow }));
				list.Add(new KeyValuePair<object, LabelProvider>(TriggerHoldoffType.Above, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.TriggerHoldoffAbove }));
				AddValue(new EnumParamValue(Data, "Trigger Holdoff Type", list) { LabelFunc = SoftpanelResources.Methods.HoldoffType });
			}
		}

		/// <summary>
		/// Without a "LevelTrigger" label function, the video trigger goes through the generic path
		/// with video parameter names. Otherwise its values are added directly, including the
		/// time-qualified durations and criteria read from the LevTqt parameters.
		/// </summary>
		private void AddVideoTrigger(ValuesInfo info)
		{
			if (!info.LabelFuncs.ContainsKey("LevelTrigger"))
			{
				// The mappings go into a clone, and info itself is passed on unchanged. For
				// example, the generic TriggerLevel entry is paired with "Video Trigger Level".
				var newInfo = info.Clone();
				newInfo.KeyMap.Add("TriggerLevel", "Video Trigger Level");
				newInfo.KeyMap.Add("TriggerDelay", "Video Trigger Delay");
				newInfo.KeyMap.Add("TriggerDelayState", "Video Trigger Delay State");
				newInfo.KeyMap.Add("TriggerSlope", "Video Trigger Slope");
				AddGenericTriggerParameters(newInfo);
			}
			else
			{
				AddNumericValue("Video Trigger Level", UnitTerminations.AmplitudeUnits, SoftpanelResources.Methods.TriggerLevel);
				AddNumericValue("Video Trigger Delay", UnitTerminations.TimeUnits, SoftpanelResources.Methods.TriggerDelay1);
				AddOnOffValue("Video Trigger Delay State");
				AddNumericValue("LevTqtTimeDuration1", UnitTerminations.TimeUnits, SoftpanelResources.Methods.TimeDuration1);
				AddNumericValue("LevTqtTimeDuration2", UnitTerminations.TimeUnits, SoftpanelResources.Methods.TimeDuration2);
				AddEnumValue("LevTqtCriteria", typeof(TimeQualifiedCriteria), SoftpanelResources.Methods.TimeQualCriteria);
			}

			// The acquisitions-per-trigger and total-time values appear only when Data defines
			// them, so measurements without them are unaffected.
			if (Data.Contains("VideoTriggerAcqPerTrigger"))
			{
				AddValue(new NumericParamValue(Data, "VideoTriggerAcqPerTrigger", null, true)
				{ LabelFunc = SoftpanelResources.Methods.AcqPerTrigger });
			}

			if (Data.Contains("VideoTriggerTotalTime"))
			{
				var videoTime = Data.SafeGet<ITimeParameter>("VideoTriggerTotalTime");
				// Shows a read-only text of the total acquisition time label, a line break and the
				// time value. The lambda reads videoTime.Value each time it runs, so the text
				// follows the parameter.
				AddValue(new ComputedValue<string>(Data, "VideoTriggerTotalTime", false, videoTime)
				{
					GetFunction = () => String.Format(SoftpanelResources.Methods.TotalAcqTime()
										+ "\r\n "
										+ videoTime.Value)
				});
			}
		}

		/// <summary>
		/// Maps all four generic keys to the line trigger parameters. Here the acquisition and
		/// total-time values are added before the generic parameters, while the other sources add
		/// them after.
		/// </summary>
		private void AddLineTrigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerLevel", "Line Trigger Level");
			newInfo.KeyMap.Add("TriggerDelay", "Line Trigger Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "Line Trigger Delay State");
			newInfo.KeyMap.Add("TriggerSlope", "Line Trigger Slope");

			if (Data.Contains("LineTriggerAcqPerTrigger"))
			{
				AddValue(new NumericParamValue(Data, "LineTriggerAcqPerTrigger", null, true)
				{ LabelFunc = SoftpanelResources.Methods.AcqPerTrigger });
			}

			if (Data.Contains("LineTriggerTotalTime"))
			{
				var lineTime = Data.SafeGet<ITimeParameter>("LineTriggerTotalTime");
				AddValue(new ComputedValue<string>(Data, "LineTriggerTotalTime", false, lineTime)
				{
					GetFunction = () => String.Format(SoftpanelResources.Methods.TotalAcqTime()
										+ "\r\n "
										+ lineTime.Value)
				});
			}

			AddGenericTriggerParameters(newInfo);
		}

		/// <summary>
		/// Delay and delay state are always mapped. Level and slope are mapped only when
		/// TriggerUtils.ExtTriggerPulseSetAvailable(Data) returns true, and zero-span delay
		/// compensation also needs its VisibleState key to be true.
		/// </summary>
		private void AddExt1Trigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerDelay", "External1 Trigger Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "External1 Trigger Delay State");
			if (TriggerUtils.ExtTriggerPulseSetAvailable(Data))
			{
				newInfo.KeyMap.Add("TriggerLevel", "External1 Trigger Level");
				newInfo.KeyMap.Add("TriggerSlope", "External1 Trigger Slope");
				if (TriggerUtils.ExtTriggerPulseSetAvailable(Data)
					&& info.VisibleState.ContainsKey("External1 Trigger Zero Span Delay Comp")
					&& info.VisibleState["External1 Trigger Zero Span Delay Comp"])
				{
					newInfo.KeyMap.Add("ZeroSpanDelayComp", "External1 Trigger Zero Span Delay Comp");
				}
			}

			AddGenericTriggerParameters(newInfo);

			if (Data.Contains("External1TriggerAcqPerTrigger"))
			{
				AddValue(new NumericParamValue(Data, "External1TriggerAcqPerTrigger", null, true)
				{ LabelFunc = SoftpanelResources.Methods.AcqPerTrigger });
			}

			if (Data.Contains("External1TriggerTotalTime"))
			{
				var ext1Time = Data.SafeGet<ITimeParameter>("External1TriggerTotalTime");
				// The text is rebuilt on each read from the current "External1TriggerTotalTime"
				// value.
				AddValue(new ComputedValue<string>(Data, "External1TriggerTotalTime", false, ext1Time)
				{ GetFunction = () => String.Format(SoftpanelResources.Methods.TotalAcqTime()
					+ "\r\n "
					+ Data.SafeGet<ITimeParameter>("External1TriggerTotalTime").Value) });
			}
		}

		/// <summary>
		/// All four generic keys are mapped unconditionally. Zero-span delay compensation is mapped
		/// only when its VisibleState key is present and true.
		/// </summary>
		private void AddExt2Trigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerLevel", "External2 Trigger Level");
			newInfo.KeyMap.Add("TriggerDelay", "External2 Trigger Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "External2 Trigger Delay State");
			newInfo.KeyMap.Add("TriggerSlope", "External2 Trigger Slope");
			if (info.VisibleState.ContainsKey("External2 Trigger Zero Span Delay Comp")
				&& info.VisibleState["External2 Trigger Zero Span Delay Comp"])
			{
				newInfo.KeyMap.Add("ZeroSpanDelayComp", "External2 Trigger Zero Span Delay Comp");
			}

			AddGenericTriggerParameters(newInfo);

			if (Data.Contains("External2TriggerAcqPerTrigger"))
			{
				AddValue(new NumericParamValue(Data, "External2TriggerAcqPerTrigger", null, true)
				{ LabelFunc = SoftpanelResources.Methods.AcqPerTrigger });
			}

			if (Data.Contains("External2TriggerTotalTime"))
			{
				var ext2Time = Data.SafeGet<ITimeParameter>("External2TriggerTotalTime");
				AddValue(new ComputedValue<string>(Data, "External2TriggerTotalTime", false, ext2Time)
				{
					GetFunction = () => String.Format(SoftpanelResources.Methods.TotalAcqTime()
										+ "\r\n "
										+ ext2Time.Value)
				});
			}
		}

		/// <summary>
		/// Same mapping as External2 but for the third input, with no acquisition-per-trigger or
		/// total-time values.
		/// </summary>
		private void AddExt3Trigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerLevel", "External3 Trigger Level");
			newInfo.KeyMap.Add("TriggerDelay", "External3 Trigger Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "External3 Trigger Delay State");
			newInfo.KeyMap.Add("TriggerSlope", "External3 Trigger Slope");
			if (info.VisibleState.ContainsKey("External3 Trigger Zero Span Delay Comp")
				&& info.VisibleState["External3 Trigger Zero Span Delay Comp"])
			{
				newInfo.KeyMap.Add("ZeroSpanDelayComp", "External3 Trigger Zero Span Delay Comp");
			}

			AddGenericTriggerParameters(newInfo);
		}

		/// <summary>
		/// RF burst values are added directly rather than through the generic path. The order is
		/// level type, absolute level, relative level, slope, optional zero-span compensation,
		/// delay and delay state, acquisitions and total time. Each helper checks Data.Contains, so
		/// a missing parameter is skipped without error.
		/// </summary>
		private void AddRfBurstTrigger(ValuesInfo info)
		{
			AddRfBurstTriggerLevel();
			AddRfBurstAbsoluteTriggerLevel(UnitTerminations.AmplitudeUnits);
			AddRfBurstRelativeTriggerLevel();
			AddRfBurstTriggerSlope();
			if (info.VisibleState.ContainsKey("RFBurst Trigger Zero Span Delay Comp")
				&& info.VisibleState["RFBurst Trigger Zero Span Delay Comp"])
			{
				AddRfBurstZeroSpanDelayComp();
			}
			AddRfBurstTriggerDelay();

			if (Data.Contains("RFBurstTriggerAcqPerTrigger"))
			{
				AddValue(new NumericParamValue(Data, "RFBurstTriggerAcqPerTrigger", null, true)
				{ LabelFunc = SoftpanelResources.Methods.AcqPerTrigger });
			}

			if (Data.Contains("RFBurstTriggerTotalTime"))
			{
				var rfTime = Data.SafeGet<ITimeParameter>("RFBurstTriggerTotalTime");
				AddValue(new ComputedValue<string>(Data, "RFBurstTriggerTotalTime", false, rfTime)
				{
					GetFunction = () => String.Format(SoftpanelResources.Methods.TotalAcqTime()
										+ "\r\n "
										+ rfTime.Value)
				});
			}
		}

		private void AddRfBurstTriggerLevel()
		{
			if (Data.Contains("RFBurst Trigger Level Type"))
			{
				// The level type choice is limited to Absolute and Relative, and it carries the
				// trigger level label.
				AddValue(new EnumParamValue(Data, "RFBurst Trigger Level Type", new List<object>() { RfBurstTriggerLevelType.Absolute, RfBurstTriggerLevelType.Relative }) { LabelFunc = SoftpanelResources.Methods.TriggerLevel });
			}
		}

		private void AddRfBurstAbsoluteTriggerLevel(Units amplUnits)
		{
			if (Data.Contains("RFBurst Trigger Level Abs"))
			{
				// The absolute level uses the amplitude units passed in by AddRfBurstTrigger.
				AddValue(new NumericParamValue(Data, "RFBurst Trigger Level Abs", null, true) { LabelFunc = SoftpanelResources.Methods.AbsoluteTrigLevel, Units = amplUnits });
			}
		}

		private void AddRfBurstRelativeTriggerLevel()
		{
			if (Data.Contains("RFBurst Trigger Level Rel"))
			{
				// The relative level is entered in dB, using the dB termination.
				AddValue(new NumericParamValue(Data, "RFBurst Trigger Level Rel", null, true) { LabelFunc = SoftpanelResources.Methods.RelativeTrigLevel, Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination) });
			}
		}

		private void AddRfBurstTriggerDelay()
		{
			if (Data.Contains("RFBurst Trigger Delay"))
			{
				// Delay takes time terminations, and its on/off state is a separate parameter
				// checked on its own.
				AddValue(new NumericParamValue(Data, "RFBurst Trigger Delay", null, true) { LabelFunc = SoftpanelResources.Methods.TriggerDelay1, Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations) });
			}

			if (Data.Contains("RFBurst Trigger Delay State"))
			{
				AddValue(new BooleanParamValue(Data, "RFBurst Trigger Delay State", BoolLabelType.On));
			}
		}

		private void AddRfBurstTriggerSlope()
		{
			if (Data.Contains("RFBurst Trigger Slope"))
			{
				// Both slopes are offered, with Negative listed first.
				AddValue(new EnumParamValue(Data, "RFBurst Trigger Slope", new List<object>() { Slope.Negative, Slope.Positive }) { LabelFunc = SoftpanelResources.Methods.TriggerSlope1 });
			}
		}

		private void AddRfBurstZeroSpanDelayComp()
		{
			if (Data.Contains("RFBurst Trigger Zero Span Delay Comp"))
			{
				// Uses the On label style and the zero-span delay compensation label.
				AddValue(new BooleanParamValue(Data, "RFBurst Trigger Zero Span Delay Comp")
				{ InitLabelType = BoolLabelType.On, LabelFunc = SoftpanelResources.Methods.ZeroSpanDelayComp1 });
			}
		}

		/// <summary>
		/// Every periodic timer value, including the offset, reset action, sync source and delay,
		/// is added only when "Periodic Timer Period" exists.
		/// </summary>
		private void AddPeriodicTimerTrigger(ValuesInfo info)
		{
			if (Data.Contains("Periodic Timer Period"))
			{
				AddValue(new NumericParamValue(Data, "Periodic Timer Period", null, true) { LabelFunc = SoftpanelResources.Methods.Period, Units = UnitTerminations.TimeUnits });
				if (Data.Contains("Periodic Timer Offset MUI"))
				{
					AddValue(new NumericParamValue(Data, "Periodic Timer Offset MUI", null, true) { LabelFunc = SoftpanelResources.Methods.Offset, Units = UnitTerminations.TimeUnits });
				}

				// The reset action is added even when the offset parameter is absent.
				AddValue(new ActionValue("ResetOffsetDisplay", null)
				{
					Action = () =>
					{
						var lastMui = Data.SafeGet<ITimeParameter>("Periodic Timer Offset MUI");
						var sumMui = Data.SafeGet<ITimeParameter>("Periodic Timer Offset MUI Save");
						// The displayed offset is folded into the accumulated "Save" value before
						// it is cleared, so the total offset is kept. For example, a saved 3 ms
						// with 2 ms displayed becomes 5 ms saved and 0 displayed. Without either
						// parameter there is nothing to reset.
						if (lastMui == null || sumMui == null) return;
						sumMui.Value += lastMui.Value;
						lastMui.Value = 0;
					},
					LabelFunc = SoftpanelResources.Methods.ResetOffsetDisplay
				});

				// The sync source needs both the parameter and a "PeriodicSyncSrc" list in
				// MiscItems, which gives its choices.
				if (Data.Contains("Periodic Timer Sync Source")
					&& info.MiscItems.ContainsKey("PeriodicSyncSrc"))
				{
					AddValue(new EnumParamValue(
						Data, "Periodic Timer Sync Source", info.MiscItems["PeriodicSyncSrc"] as List<object>)
						{ LabelFunc = SoftpanelResources.Methods.SyncSource });
				}

				if (Data.Contains("Periodic Timer Trigger Delay"))
				{
					AddValue(new NumericParamValue(Data, "Periodic Timer Trigger Delay", null, true)
					{ LabelFunc = SoftpanelResources.Methods.TriggerDelay1, Units = UnitTerminations.TimeUnits });
				}

				if (Data.Contains("Periodic Timer Trigger Delay State"))
				{
					AddValue(new BooleanParamValue(Data, "Periodic Timer Trigger Delay State", BoolLabelType.On));
				}

				if (Data.Contains("PeriodicTimerTriggerAcqPerTrigger"))
				{
					AddValue(new NumericParamValue(Data, "PeriodicTimerTriggerAcqPerTrigger", null, true)
					{ LabelFunc = SoftpanelResources.Methods.AcqPerTrigger });
				}

				if (Data.Contains("PeriodicTimerTriggerTotalTime"))
				{
					var periodicTime = Data.SafeGet<ITimeParameter>("PeriodicTimerTriggerTotalTime");
					AddValue(new ComputedValue<string>(Data, "PeriodicTimerTriggerTotalTime", false, periodicTime)
					{
						GetFunction = () => String.Format(SoftpanelResources.Methods.TotalAcqTime()
											+ "\r\n "
											+ periodicTime.Value)
					});
				}
			}
		}

		/// <summary>
		/// Auxiliary magnitude uses the generic parameters and then adds its own trigger center
		/// frequency and bandwidth when Data has them.
		/// </summary>
		private void AddIqAuxMagTrigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerLevel", "BBIQ Aux Mag Trigger Level");
			newInfo.KeyMap.Add("TriggerDelay", "BBIQ Aux Mag Trigger Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "BBIQ Aux Mag Trigger Delay State");
			newInfo.KeyMap.Add("TriggerSlope", "BBIQ Aux Mag Trigger Slope");
			AddGenericTriggerParameters(newInfo);
			AddAuxMagTriggerCf();
			AddAuxTriggerBandwidth();
		}

		private void AddAuxMagTriggerCf()
		{
			if (Data.Contains("BBIQ Aux Mag Trigger CF"))
			{
				// Center frequency is entered in frequency units.
				AddValue(new NumericParamValue(Data, "BBIQ Aux Mag Trigger CF") { LabelFunc = SoftpanelResources.Methods.TriggerCenterFreq, Units = UnitTerminations.FrequencyUnits });
			}
		}
		private void AddAuxTriggerBandwidth()
		{
			if (Data.Contains("BBIQ Aux Mag Trigger BW"))
			{
				// Bandwidth is entered in frequency units as well.
				AddValue(new NumericParamValue(Data, "BBIQ Aux Mag Trigger BW") { LabelFunc = SoftpanelResources.Methods.TriggerBw, Units = UnitTerminations.FrequencyUnits });
			}
		}

		/// <summary>
		/// Maps the four generic keys to the IQ magnitude trigger parameters; nothing else is
		/// added.
		/// </summary>
		private void AddIqMagTrigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerLevel", "BBIQ Mag Trigger Level");
			newInfo.KeyMap.Add("TriggerDelay", "BBIQ Mag Trigger Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "BBIQ Mag Trigger Delay State");
			newInfo.KeyMap.Add("TriggerSlope", "BBIQ Mag Trigger Slope");
			AddGenericTriggerParameters(newInfo);
		}

		private void AddIDemodulatedTrigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerLevel", "BBIQ I Trigger Level");
			newInfo.KeyMap.Add("TriggerDelay", "BBIQ I Trigger Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "BBIQ I Trigger Delay State");
			newInfo.KeyMap.Add("TriggerSlope", "BBIQ I Trigger Slope");
			AddGenericTriggerParameters(newInfo);
		}

		private void AddQDemodulatedTrigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerLevel", "BBIQ Q Trigger Level");
			newInfo.KeyMap.Add("TriggerDelay", "BBIQ Q Trigger Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "BBIQ Q Trigger Delay State");
			newInfo.KeyMap.Add("TriggerSlope", "BBIQ Q Trigger Slope");
			AddGenericTriggerParameters(newInfo);
		}

		private void AddInputITrigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerLevel", "BBIQ I Input Trigger Level");
			newInfo.KeyMap.Add("TriggerDelay", "BBIQ I Input Trigger Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "BBIQ I Input Trigger Delay State");
			newInfo.KeyMap.Add("TriggerSlope", "BBIQ I Input Trigger Slope");
			AddGenericTriggerParameters(newInfo);
		}

		/// <summary>
		/// Real Q input trigger, which uses the "BBIQ Q Input" parameter names.
		/// </summary>
		private void AddInputQTrigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerLevel", "BBIQ Q Input Trigger Level");
			newInfo.KeyMap.Add("TriggerDelay", "BBIQ Q Input Trigger Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "BBIQ Q Input Trigger Delay State");
			newInfo.KeyMap.Add("TriggerSlope", "BBIQ Q Input Trigger Slope");
			AddGenericTriggerParameters(newInfo);
		}

		/// <summary>
		/// TV line is a plain number with no units. Field and standard choices come from the values
		/// of their enum types.
		/// </summary>
		private void AddTvTrigger(ValuesInfo info)
		{
			if (Data.Contains("TV Trigger Line"))
			{
				AddNumericValue("TV Trigger Line", Units.NoUnits, SoftpanelResources.Methods.TVLine);
			}

			if (Data.Contains("TV Trigger Field"))
			{
				AddEnumValue("TV Trigger Field", typeof(TVTriggerField), SoftpanelResources.Methods.Field);
			}

			if (Data.Contains("TV Trigger Standard"))
			{
				AddEnumValue("TV Trigger Standard", typeof(TVTriggerStandard), SoftpanelResources.Methods.Standard);
			}
		}

		/// <summary>
		/// Protocol triggers map only delay and delay state, so no level or slope mapping is
		/// supplied for them.
		/// </summary>
		private void AddProtocolFrameAlignedTrigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerDelay", "Protocol FrameAligned Event Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "Protocol FrameAligned Event Delay State");
			AddGenericTriggerParameters(newInfo);
		}

		/// <summary>
		/// Channel-detection event, which maps only its delay keys.
		/// </summary>
		private void AddProtocolChanDetectionTrigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerDelay", "Protocol ChanDetection Event Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "Protocol ChanDetection Event Delay State");
			AddGenericTriggerParameters(newInfo);
		}

		/// <summary>
		/// Generic protocol event, which maps only its delay keys.
		/// </summary>
		private void AddProtocolEventTrigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerDelay", "Protocol Event Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "Protocol Event Delay State");
			AddGenericTriggerParameters(newInfo);
		}

		private void AddPxiBackplaneTrigger(ValuesInfo info)
		{
			if (Data.Contains("Pxi Backplane Trigger Line"))
			{
				var lineParameter = Data.SafeGet<IIntParameter>("Pxi Backplane Trigger Line");
				var lineItems = new Dictionary<object, LabelProvider>();
				// Builds one choice per line, keyed 0 through MaxValue inclusive, with one-based
				// labels. For example, a MaxValue of 7 gives keys 0 to 7 labelled 1 to 8.
				for (var line = 0; line <= lineParameter.MaxValue; line++)
				{
					// Copied per iteration because a for-loop variable is shared by all closures.
					// Capturing line directly would make every label show MaxValue + 2.
					var lineNum = line + 1;
					lineItems.Add(line, new LabelProvider
					{
						LabelFunc = () => String.Format(SoftpanelResources.PxiLineFormat, lineNum)
					});
				}

				AddValue(new EnumParamValue(Data, "Pxi Backplane Trigger Line", lineItems)
				{ LabelFunc = SoftpanelResources.Methods.SelectPxiTriggerLineTitle });
			}

			if (Data.Contains("Pxi Backplane Trigger Delay"))
			{
				AddValue(new NumericParamValue(Data, "Pxi Backplane Trigger Delay", null, true)
				{ LabelFunc = SoftpanelResources.Methods.TriggerDelay1, Units = UnitTerminations.TimeUnits });
			}

			if (Data.Contains("Pxi Backplane Trigger Delay State"))
			{
				AddValue(new BooleanParamValue(Data, "Pxi Backplane Trigger Delay State", BoolLabelType.On));
			}

			if (Data.Contains("Pxi Backplane Trigger Slope"))
			{
				AddValue(new EnumParamValue(Data, "Pxi Backplane Trigger Slope", new List<object>() { Slope.Negative, Slope.Positive }) { LabelFunc = SoftpanelResources.Methods.TriggerSlope1 });
			}
		}

		/// <summary>
		/// Reached for TriggerSource.TriggerIn, and maps the generic keys to the "Internal Trigger"
		/// parameters.
		/// </summary>
		private void AddInternalTrigger(ValuesInfo info)
		{
			var newInfo = info.Clone();
			newInfo.KeyMap.Add("TriggerLevel", "Internal Trigger Level");
			newInfo.KeyMap.Add("TriggerDelay", "Internal Trigger Delay");
			newInfo.KeyMap.Add("TriggerDelayState", "Internal Trigger Delay State");
			newInfo.KeyMap.Add("TriggerSlope", "Internal Trigger Slope");
			AddGenericTriggerParameters(newInfo);
		}

		/// <summary>
		/// Builds the FMT menu: criteria, mask, delay, timing, offsets, eight mask tables,
		/// selection state, mask actions, references, display settings and mask name. The closing
		/// call to FmtMaskTypeChanged binds the editors to the current mask.
		/// </summary>
		private void AddFmt(ValuesInfo info)
		{
			AddEnumValue("FmtTriggerCriteria", typeof(FmtMaskTrigCriteria), SoftpanelResources.Methods.TriggerCriteriaTitle);
			AddEnumValue("FmtTriggerMask", typeof(FmtTriggerMask), SoftpanelResources.Methods.TriggerMask);
			AddNumericValue("FmtTriggerDelay", UnitTerminations.TimeUnits, SoftpanelResources.Methods.TriggerDelay);
			AddOnOffValue("FmtTriggerDelayState");

			//FMT Acquisition and timing information
			AddValue(new NumericParamValue(Data, "FmtAcqPerTrigger") { LabelFunc = SoftpanelResources.Methods.AcqPerTrigger, Units = Units.NoUnits, IsVisible = (!info.VisibleState.ContainsKey("FmtAcqPerTrigger") || info.VisibleState["FmtAcqPerTrigger"]) });
			var totalTime = Data.SafeGet<ITimeParameter>("FmtTotalTime");
			// Uses GetTotalTimeLabelFunc, which builds the same live label text that the other
			// sources build inline.
			AddValue(new ComputedValue<string>(Data, "FmtTotalTime", false, totalTime) { GetFunction = GetTotalTimeLabelFunc(totalTime) });

			AddNumericValue("FmtTqtTimeDuration1", UnitTerminations.TimeUnits, SoftpanelResources.Methods.TimeDuration1);
			AddNumericValue("FmtTqtTimeDuration2", UnitTerminations.TimeUnits, SoftpanelResources.Methods.TimeDuration2);
			AddEnumValue("FmtTqtCriteria", typeof(TimeQualifiedCriteria), SoftpanelResources.Methods.TimeQualCriteria);
			// Right after this, OnChange is hooked so that switching between lower and upper
			// re-points the offsets, the table and the mask name.
			AddEnumValue("FmtMaskType", typeof(FmtMaskType), SoftpanelResources.Methods.MaskType);
			((EnumParamValue)Values["FmtMaskType"]).OnChange = FmtMaskTypeChanged;

			//Offset information
			var offsetArray = Data.SafeGet<ITimeFreqParameterArray>("FmtXOffsets");
			// Edits one element of the two-element offsets array. The starting index 0 is the
			// lower mask, and FmtMaskTypeChanged later sets ActiveIndex to the current mask.
			var xOffset = new NumericParamValue(offsetArray, 0, null, true)
			{ LabelFunc = SoftpanelResources.Methods.XOffset};
			// Added under an explicit key so that FmtMaskTypeChanged can find it with
			// Values["FmtXOffsets"].
			AddValue("FmtXOffsets", xOffset);

			var relativeAmplitudeOffsetArray = Data.SafeGet<IRelativeAmplitudeParameterArray>("FmtYOffsets");
			var yOffset = new NumericParamValue(relativeAmplitudeOffsetArray, 0, null, true)
			{ LabelFunc = SoftpanelResources.Methods.YOffset };
			AddValue("FmtYOffsets", yOffset);

			//Tables
			for (var count = 0; count < 2; count++)
			{
				// count 0 and 1 stand for the lower and upper masks, so four axis combinations
				// give eight tables named like "FmtXRelYAbs1". The bool marks a relative Y axis.
				AddTable("FmtXRelYRel", "FmtRelFreqValues", "FmtRelAmplValues", count, true);
				AddTable("FmtXRelYAbs", "FmtRelFreqValues", "FmtAbsAmplValues", count, false);
				AddTable("FmtXAbsYRel", "FmtAbsFreqValues", "FmtRelAmplValues", count, true);
				AddTable("FmtXAbsYAbs", "FmtAbsFreqValues", "FmtAbsAmplValues", count, false);
			}

			// Holds the table being shown. UpdateSelectedTable replaces it, and ForceTableRefresh
			// resets its notifier.
			AddValue(new LocalValue<LocalDataTable>("FmtTable"));

			// Pushes the one-based row into the go-to value. The null check covers the gap before
			// _tableGoToRow is created below.
			_selectedIndexLocalIntValue = new LocalIntValue("SelectedLimitIndex")
			{
				OnChange = value =>
				{
					if (_tableGoToRow != null)
						_tableGoToRow.Value = value + 1;
				}
			};
			AddValue(_selectedIndexLocalIntValue);

			// Gives the absolute frequency list of the current mask, whatever FmtRelToCF is set
			// to.
			AddValue(new TransformedValue<IListParameter>("SelectedLimitXArray")
			{
				GetFunction = GetCurrentAbsXArray,
			});

			AddValue(new TransformedValue<IListParameter>("SelectedLimitYArray")
			{
				GetFunction = GetCurrentAbsYArray,
			});

			// The go-to row is one-based, from 0 to 1000 integers. GotToRowChanged turns it back
			// into the zero-based selection.
			_tableGoToRow = new LocalIntValue("LimitGoToRow")
			{
				LabelFunc = SoftpanelResources.Methods.GoToRow,
				OnChange = GotToRowChanged,
				Range = new DoubleRange(0, 1000, RangeOptions.Integer),
				Value = _selectedIndexLocalIntValue.Value + 1,
			};
			AddValue(_tableGoToRow);

			// Offsets
			AddValue(new ActionValue("ApplyOffsets", null)
			{
				LabelFunc = SoftpanelResources.Methods.ApplyOffsetsToMask,
				Action = () =>
				{
					// Passes the mask type's underlying integer value, not the 0/1 index from
					// MaskTypeToIndex.
					FmtFeature.ApplyOffsets(Data, (int)Values["FmtMaskType"].Value);
				}
			});

			// New
			AddValue(new ActionValue("MaskNew", null)
			{
				LabelFunc = SoftpanelResources.Methods.NewMask,
				Action = NewMaskAction
			});

			// Delete
			AddValue(new ActionValue("MaskDelete", null)
			{
				LabelFunc = SoftpanelResources.Methods.DeleteMask,
				Action = DeleteMaskAction
			});

			// Delete All
			AddValue(new ActionValue("MaskDeleteAll", null)
			{
				LabelFunc = SoftpanelResources.Methods.DeleteAllMasks,
				Action = DeleteAllMasksAction
			});

			// Reference relative to
			var relativeToXParam = new BooleanParamValue(Data, "FmtRelToCF")
			{
				LabelFunc = SoftpanelResources.Methods.FreqReference,
				TrueLabelFunc = SoftpanelResources.Methods.RelativeToCf,
				FalseLabelFunc = SoftpanelResources.Methods.Fixed
			};
			// Changing the frequency reference switches between the relative-X and absolute-X
			// tables.
			relativeToXParam.Changed += UpdateSelectedTable;
			AddValue(relativeToXParam);

			var relativeToYParam = new BooleanParamValue(Data, "FmtRelToRL")
			{
				LabelFunc = SoftpanelResources.Methods.AmptdReference,
				TrueLabelFunc = SoftpanelResources.Methods.RelativeToRl,
				FalseLabelFunc = SoftpanelResources.Methods.Fixed
			};
			// The amplitude reference likewise switches between the relative-Y and absolute-Y
			// tables.
			relativeToYParam.Changed += UpdateSelectedTable;
			AddValue(relativeToYParam);

			// Mask Hue
			var maskHue = new NumericParamValue(Data, "FmtDensityMaskHue", null, true)
			{ LabelFunc = SoftpanelResources.Methods.MaskHue, Units = Units.NoUnits };
			AddValue(maskHue);

			// Mask Opacity
			var maskOpacity = new NumericParamValue(Data, "FmtDensityMaskOpacity", null, true)
			{
				LabelFunc = SoftpanelResources.Methods.MaskOpacity,
				Converter = new PercentConverter("{0:f2}"), Units = new Units("%")
			};
			// The opacity is shown through a percent converter with two decimals and a "%" unit.
			AddValue(maskOpacity);

			// Mask Opacity Preview
			AddBooleanValue("FmtMaskOpacityPreview",
					SoftpanelResources.Methods.MaskOpacityPreview,
					SoftpanelResources.Methods.On,
					SoftpanelResources.Methods.Off);

			// Build Mask
			AddValue(new ActionValue("Build", null)
			{
				LabelFunc = SoftpanelResources.Methods.BuildMaskFromTrace,
				Action = BuildMaskFromTrace
			});

			// Import Mask
			AddValue(new ActionValue("Import", null)
			{
				LabelFunc = SoftpanelResources.Methods.ImportMaskFromFile,
				Action = ImportMask
			});

			// Export Mask
			AddValue(new ActionValue("Export", null)
			{
				LabelFunc = SoftpanelResources.Methods.ExportMaskToFile,
				Action = ExportMask
			});

			// Mask Name
			var masksNamesArray = Data.SafeGet<IStringParameterArray>("FmtMaskNames");
			var maskNameValue = new StringParamValue(masksNamesArray, 0, "FmtMaskNames")
			{ LabelFunc = SoftpanelResources.Methods.MaskName};
			AddValue("FmtMaskNames", maskNameValue);
			// Must come last: it reads FmtXOffsets, FmtYOffsets and FmtMaskNames from Values, and
			// ForceTableRefresh needs FmtTable. All of these are added above.
			FmtMaskTypeChanged();
		}

		/// <summary>
		/// The returned closure reads totalTime.Value each time it runs, so the label tracks later
		/// changes.
		/// </summary>
		private static Func<string> GetTotalTimeLabelFunc(ITimeParameter totalTime)
		{
			return () => String.Format(SoftpanelResources.Methods.TotalAcqTime()
				+ "\r\n "
				+ totalTime.Value);
		}

		/// <summary>
		/// Writes the masks to a file through the save-recall service as a FormatLimit data
		/// container.
		/// </summary>
		private static void ExportMask()
		{
			var exportService = InstrumentServiceProvider.GetService<ISaveRecallService>();
			exportService.ExportAsDataToFile(Agilent.SA.Serialize.DataContainerType.FormatLimit);
		}

		/// <summary>
		/// Reads masks from a file through the save-recall service, using the same FormatLimit
		/// container type as the export.
		/// </summary>
		private static void ImportMask()
		{
			var importService = InstrumentServiceProvider.GetService<ISaveRecallService>();
			importService.ImportDataFromFile(Agilent.SA.Serialize.DataContainerType.FormatLimit);
		}

		/// <summary>
		/// After the feature builds the mask, the table reset makes the shown rows reload from the
		/// changed lists.
		/// </summary>
		private void BuildMaskFromTrace()
		{
			var feature = Data.SafeGet<IFmtFeature>("Fmt");
			feature.BuildMaskFromTrace();
			ForceTableRefresh();
		}

		/// <summary>
		/// Presets both masks through the feature, then reloads the shown table.
		/// </summary>
		private void DeleteAllMasksAction()
		{
			var feature = Data.SafeGet<IFmtFeature>("Fmt");
			feature.PresetAllMasks();
			ForceTableRefresh();
		}

		/// <summary>
		/// Creates a new mask through the feature, then reloads the shown table.
		/// </summary>
		private void NewMaskAction()
		{
			var feature = Data.SafeGet<IFmtFeature>("Fmt");
			feature.CreateNewMask();
			ForceTableRefresh();
		}

		/// <summary>
		/// Needs FmtTable to hold a LocalDataTable whose notifier is a
		/// TableCollectionChangedNotifier, as the tables from AddTable have.
		/// </summary>
		public void ForceTableRefresh()
		{
			var current = Values["FmtTable"].Value as LocalDataTable;
			((LocalDataTable.TableCollectionChangedNotifier)current.ModelCollectionChangedNotifier).Reset();
		}

		/// <summary>
		/// Presets only the mask chosen by FmtMaskType: index 1 for Upper, 0 otherwise.
		/// </summary>
		private void DeleteMaskAction()
		{
			var feature = Data.SafeGet<IFmtFeature>("Fmt");
			var maskType = (EnumParamValue)Values["FmtMaskType"];
			var maskIndex = MaskTypeToIndex((FmtMaskType)maskType.Value);

			feature.PresetMask(maskIndex);
			ForceTableRefresh();
		}

		/// <summary>
		/// value is one-based and is accepted only up to the shorter of the selected X and Y lists.
		/// With five rows, 5 selects index 4 and 6 is ignored.
		/// </summary>
		private void GotToRowChanged(int value)
		{
			if (value <= GetActiveTableCount())
			{
				_selectedIndexLocalIntValue.Value = value-1;
			}
		}

		/// <summary>
		/// Each table reads its row count, cells and edits from the list at [index] of the named
		/// arrays. X relativity comes from the axis name, and Y relativity from the relative flag.
		/// </summary>
		private void AddTable(string tableName, string xAxisName, string yAxisName, int index, bool relative)
		{
			var notifier = new LocalDataTable.TableCollectionChangedNotifier();

			// Delete uses only the first index argument. Commit and delete both reset this table's
			// own notifier so its rows reload.
			var localDataTable = new LocalDataTable(tableName + index)
			{
				RowCountFunction = () => GetTableCount(IndexToMaskType(index), xAxisName == "FmtRelFreqValues", relative),
				DeleteAction = (i, i1) => OnDeleteAction(i, notifier),
				NewRowInitializationAction = NewRowInitializationAction,
				NewRowCommitAction = (row, i) => NewRowCommitAction(row, i, notifier),
				ModelCollectionChangedNotifier = notifier
			};
			// The index column shows row numbers from 1, and the label is "#".
			localDataTable.AddColumn(new TableNumericColumn("IndexColumn")
			{
				LabelFunction = () => "#",
				GetFunction = i => i + 1
			});

			// The frequency column is bound to this mask's element of the X array.
			localDataTable.AddColumn(new TableListFreqParameterColumn("XAxisColumn", Data, Data.SafeGet<IListParameterArray>(xAxisName)[index])
			{
				LabelFunction = SoftpanelResources.Methods.Frequency
			});

			// Relative Y lists use a relative amplitude column, and absolute lists use an
			// amplitude column.
			if (relative)
			{
				localDataTable.AddColumn(new TableListRelativeAmplitudeParameterColumn("YAxisColumn", Data, Data.SafeGet<IListParameterArray>(yAxisName)[index])
				{
					LabelFunction = SoftpanelResources.Methods.Amplitude
				});
			}
			else
			{
				localDataTable.AddColumn(new TableListAmplitudeParameterColumn("YAxisColumn", Data, Data.SafeGet<IListParameterArray>(yAxisName)[index])
				{
					LabelFunction = SoftpanelResources.Methods.Amplitude
				});
			}

			AddValue(localDataTable);
		}

		/// <summary>
		/// Picks a table name from the two reference flags and appends the mask index. For example,
		/// RelToCF true, RelToRL false and an Upper mask give "FmtXRelYAbs1".
		/// </summary>
		private void UpdateSelectedTable(object sender, EventArgs e)
		{
			var showXMaskRelative = Data.SafeGet<IBooleanParameter>("FmtRelToCF").Value;
			var showYMaskRelative = Data.SafeGet<IBooleanParameter>("FmtRelToRL").Value;
			var upperLower = Data.SafeGet<IEnumParameter>("FmtMaskType");
			var index = MaskTypeToIndex(upperLower);

			string tableName;
			if (showXMaskRelative)
			{
				tableName = showYMaskRelative ? "FmtXRelYRel" : "FmtXRelYAbs";
			}
			else
			{
				tableName = showYMaskRelative ? "FmtXAbsYRel" : "FmtXAbsYAbs";
			}

			var table = (LocalDataTable)Values[tableName + index];
			// A table with one row whose cached entry is null is not switched to, so the earlier
			// table stays in FmtTable.
			if (table.RowCount == 1 && table.RowCache[0] == null)
			{
				// no change!
				return;
			}

			Values["FmtTable"].Value = table;
			// Carries the current zero-based selection over to the newly shown table.
			table.SelectedRowIndexValue.Value = _selectedIndexLocalIntValue.Value;
		}

		/// <summary>
		/// Returns both masks' frequency arrays, relative or absolute according to FmtRelToCF.
		/// </summary>
		public static IListParameterArray GetSelectedXMasks(IDataDictionary data)
		{
			var showRelative = data.SafeGet<IBooleanParameter>("FmtRelToCF");
			var xValues = data.SafeGet<IListParameterArray>(showRelative.Value ? "FmtRelFreqValues" : "FmtAbsFreqValues");
			return xValues;
		}

		/// <summary>
		/// Returns both masks' amplitude arrays, relative or absolute according to FmtRelToRL.
		/// </summary>
		public static IListParameterArray GetSelectedYMasks(IDataDictionary data)
		{
			var showRelative = data.SafeGet<IBooleanParameter>("FmtRelToRL");
			var yValues = data.SafeGet<IListParameterArray>(showRelative.Value ? "FmtRelAmplValues" : "FmtAbsAmplValues");
			return yValues;
		}

		/// <summary>
		/// Unlike the Selected helpers, the caller picks the relativity and the mask; Upper takes
		/// element 1 and any other type takes element 0.
		/// </summary>
		public static IListParameter GetXMask(IDataDictionary data, FmtMaskType mask, bool isRelative)
		{
			var xValues = data.SafeGet<IListParameterArray>(isRelative ? "FmtRelFreqValues" : "FmtAbsFreqValues");
			var index = MaskTypeToIndex(mask);
			return xValues[index];
		}

		public static IListParameter GetYMask(IDataDictionary data, FmtMaskType mask, bool isRelative)
		{
			var xValues = data.SafeGet<IListParameterArray>(isRelative ? "FmtRelAmplValues" : "FmtAbsAmplValues");
			var index = MaskTypeToIndex(mask);
			return xValues[index];
		}

		/// <summary>
		/// Combines the reference flag with FmtMaskType, giving the frequency list that is being
		/// edited.
		/// </summary>
		public static IListParameter GetSelectedXMask(IDataDictionary data)
		{
			var yMasks = GetSelectedXMasks(data);
			var upperLower = data.SafeGet<IEnumParameter>("FmtMaskType");
			var index = MaskTypeToIndex(upperLower);
			return yMasks[index];
		}

		public static IListParameter GetSelectedYMask(IDataDictionary data)
		{
			var yMasks = GetSelectedYMasks(data);
			var upperLower = data.SafeGet<IEnumParameter>("FmtMaskType");
			var index = MaskTypeToIndex(upperLower);
			return yMasks[index];
		}

		/// <summary>
		/// The row count is the shorter of the two lists. For example, 5 frequencies and 4
		/// amplitudes give 4.
		/// </summary>
		private int GetActiveTableCount()
		{
			var xMask = GetSelectedXMask(Data);
			var yMask = GetSelectedYMask(Data);
			return Math.Min(xMask.Value.Length, yMask.Value.Length);
		}

		/// <summary>
		/// Used by each table's RowCountFunction with that table's own mask and axis types, not the
		/// current selection.
		/// </summary>
		private int GetTableCount(FmtMaskType mask, bool isXRelative, bool isYRelative)
		{
			var xMask = GetXMask(Data, mask, isXRelative);
			var yMask = GetYMask(Data, mask, isYRelative);
			return Math.Min(xMask.Value.Length, yMask.Value.Length);
		}

		/// <summary>
		/// newRowIndex is treated as one-based. An index of 3 copies entry 2 from the selected
		/// lists, and out-of-range indexes start the new row at zeros.
		/// </summary>
		private void NewRowInitializationAction(IViewTable viewTable, ITableRow newRow, int newRowIndex)
		{
			var xMask = GetSelectedXMask(Data);
			var yMask = GetSelectedYMask(Data);
			var newRowZeroIndex = newRowIndex - 1;

			newRow.Values["IndexColumn"].Value = (double)newRowIndex;
			if (-1 < newRowZeroIndex && newRowZeroIndex < viewTable.Count)
			{
				newRow.Values["XAxisColumn"].Value = xMask.Value[newRowZeroIndex];
				newRow.Values["YAxisColumn"].Value = yMask.Value[newRowZeroIndex];
			}
			else
			{
				newRow.Values["XAxisColumn"].Value = 0.0;
				newRow.Values["YAxisColumn"].Value = 0.0;
			}
		}

		/// <summary>
		/// Rebuilds both selected lists with the new point inserted at index. It passes them to
		/// TableEditingUtilities.SortedValues, writes back the two lists it returns, then reloads
		/// the table.
		/// </summary>
		private void NewRowCommitAction(ITableRow newRow, int index, LocalDataTable.TableCollectionChangedNotifier notifier)
		{
			var xMask = GetSelectedXMask(Data);
			var yMask = GetSelectedYMask(Data);
			// OfType<double> keeps only double entries from each list.
			var xList = xMask.Value.OfType<double>().ToList();
			var yList = yMask.Value.OfType<double>().ToList();
			// Lists of different lengths are left untouched, and the new row is not stored.
			if (xList.Count != yList.Count)
			{
				return;
			}

			xList.Insert(index, (double)newRow.Values["XAxisColumn"].Value);
			yList.Insert(index, (double)newRow.Values["YAxisColumn"].Value);

			List<double> newX;
			List<double> newY;
			TableEditingUtilities.SortedValues(xList, yList, out newX, out newY);

			xMask.Value = new ListValue(newX.ToArray());
			yMask.Value = new ListValue(newY.ToArray());
			notifier.Reset();
		}

		/// <summary>
		/// Deletion acts on the selected frequency and amplitude lists together, so the two stay
		/// the same length.
		/// </summary>
		private void OnDeleteAction(int index, LocalDataTable.TableCollectionChangedNotifier notifier)
		{
			var xMask = GetSelectedXMask(Data);
			var yMask = GetSelectedYMask(Data);
			TableEditingUtilities.DeleteAction(index, notifier, xMask, yMask);
		}

		private static int MaskTypeToIndex(IEnumParameter upperLower)
		{
			return MaskTypeToIndex((FmtMaskType)upperLower.Value);
		}

		/// <summary>
		/// Upper maps to 1 and every other mask type to 0, which matches the order of the mask
		/// arrays.
		/// </summary>
		private static int MaskTypeToIndex(FmtMaskType upperLower)
		{
			return upperLower == FmtMaskType.Upper ? 1 : 0;
		}

		/// <summary>
		/// The inverse used by AddTable: 1 gives Upper, and any other index gives Lower.
		/// </summary>
		private static FmtMaskType IndexToMaskType(int index)
		{
			return index == 1 ? FmtMaskType.Upper : FmtMaskType.Lower;
		}

		/// <summary>
		/// Re-points the offsets, the shown table and the mask name to the chosen mask, then
		/// reloads the table.
		/// </summary>
		private void FmtMaskTypeChanged()
		{
			var upperLower = (FmtMaskType)Values["FmtMaskType"].Value;
			var index = MaskTypeToIndex(upperLower);

			((NumericParamValue)Values["FmtXOffsets"]).ActiveIndex = index;
			((NumericParamValue)Values["FmtYOffsets"]).ActiveIndex = index;
			UpdateSelectedTable(this, EventArgs.Empty);
			((StringParamValue)Values["FmtMaskNames"]).ActiveIndex = index;
			ForceTableRefresh();
		}

		/// <summary>
		/// Always gives the absolute frequency list of the current mask, whatever the reference
		/// flags are.
		/// </summary>
		private IListParameter GetCurrentAbsXArray()
		{
			var absXMasks = Data.SafeGet<IListParameterArray>("FmtAbsFreqValues");
			var mask = (FmtMaskType)Values["FmtMaskType"].Value;
			var index = MaskTypeToIndex(mask);
			return absXMasks[index];
		}

		/// <summary>
		/// Always gives the absolute amplitude list of the current mask.
		/// </summary>
		private IListParameter GetCurrentAbsYArray()
		{
			var absYMasks = Data.SafeGet<IListParameterArray>("FmtAbsAmplValues");
			var mask = (FmtMaskType)Values["FmtMaskType"].Value;
			var index = MaskTypeToIndex(mask);
			return absYMasks[index];
		}

		/// <summary>
		/// Setting the same reference does nothing. A new object is added to ViewDataCollection if
		/// missing, and the one it replaces is not removed.
		/// </summary>
		public IViewDataEx GateViewData
		{
			get { return _gateViewData; }
			set
			{
				if (value != _gateViewData)
				{
					_gateViewData = value;
					if (!ViewDataCollection.Contains(_gateViewData))
					{
						ViewDataCollection.Add(_gateViewData);
					}
				}
			}
		}

		/// <summary>
		/// Follows the same pattern as GateViewData for the IQ gate.
		/// </summary>
		public IViewDataEx IQGateViewData
		{
			get { return _iqGateViewData; }
			set
			{
				if (value != _iqGateViewData)
				{
					_iqGateViewData = value;
					if (!ViewDataCollection.Contains(_iqGateViewData))
					{
						ViewDataCollection.Add(_iqGateViewData);
					}
				}
			}
		}

		/// <summary>
		/// Follows the same pattern for periodic timer sync.
		/// </summary>
		public IViewDataEx PeriodicSyncViewData
		{
			get { return _periodicSyncViewData; }
			set
			{
				if (value != _periodicSyncViewData)
				{
					_periodicSyncViewData = value;
					if (!ViewDataCollection.Contains(_periodicSyncViewData))
					{
						ViewDataCollection.Add(_periodicSyncViewData);
					}
				}
			}
		}

		/// <summary>
		/// Follows the same pattern for the FMT sub view.
		/// </summary>
		public IViewDataEx FmtViewData
		{
			get { return _fmtViewData; }
			set
			{
				if (value != _fmtViewData)
				{
					_fmtViewData = value;
					if (!ViewDataCollection.Contains(_fmtViewData))
					{
						ViewDataCollection.Add(_fmtViewData);
					}
				}
			}
		}

		/// <summary>
		/// Follows the same pattern for stream mark.
		/// </summary>
		public IViewDataEx StreamMarkViewData
		{
			get { return _streamMarkViewData; }
			set
			{
				if (value != _streamMarkViewData)
				{
					_streamMarkViewData = value;
					if (!ViewDataCollection.Contains(_streamMarkViewData))
					{
						ViewDataCollection.Add(_streamMarkViewData);
					}
				}
			}
		}

		/// <summary>
		/// Defines the default ordering of the trigger 
		/// </summary>
		internal static List<object> TriggerSourceOrdering = new List<object>
		{
			TriggerSource.Internal,
			TriggerSource.Video,
			TriggerSource.Line,
			TriggerSource.External1,
			TriggerSource.External2,
			TriggerSource.External3,
			TriggerSource.GateTrigger,
			TriggerSource.RFBurst,
			TriggerSource.PeriodicTimer,
			TriggerSource.TV,
			TriggerSource.MagnitudeFE,
			TriggerSource.DemodI,
			TriggerSource.DemodQ,
			TriggerSource.RealI,
			TriggerSource.RealQ,
			TriggerSource.AuxMag,
			TriggerSource.VectorIQGateTrigger,
			TriggerSource.StreamMark,
			TriggerSource.IF,
			TriggerSource.FMT,
			TriggerSource.ProtocolEvent,
			TriggerSource.ProtocolChanDetection,
			TriggerSource.ProtocolFrameAligned,
			TriggerSource.Pxi,
			TriggerSource.TriggerIn,
		};

		/// <summary>
		/// Source list for protocol measurements: Internal, the three protocol events and
		/// External1.
		/// </summary>
		internal static List<object> TriggerDefaultSourceListProtocol = new List<object>
		{
			TriggerSource.Internal,
			TriggerSource.ProtocolFrameAligned,
			TriggerSource.ProtocolChanDetection,
			TriggerSource.ProtocolEvent,
			TriggerSource.External1,
		};
	}
}
