/*
 * Builds the measurement bar's parameter and annotation entries for WLAN, Bluetooth and pulse
 * measurements, along with shared helpers for trigger delay, auto-align, frequency reference,
 * averaging and IF gain annotations. Each Add method probes the data model, either Data by
 * parameter name or ValuesInfo.KeyMap by logical key, and adds entries only for parameters it
 * finds. Computed and result annotations get a GetFunction that re-reads parameters each time it
 * runs, so the text follows later parameter changes. Modifier callbacks change an entry's
 * visibility or label from instrument state read at call time.
 */
using Keysight.XFramework;
namespace Xsa.Presentation
{
	using Agilent.SA.Application.ResourceCatalog;
	using Keysight.SA.Data;
	using Agilent.SA.InstInterfaces;
	using Agilent.SA.MAC.Sem;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Text;
	using Agilent.SA.Application.ResourceCatalog.files.Common;
	using Agilent.SA.Measurements.WlanEvm;
	using Xsa.Presentation.Common;
	using Agilent.SA.Types;
	using Xsa.Presentation.BluetoothTxAnalysis;
	using Agilent.SA.Measurements;
	using Agilent.SA.InternalSource;

	public partial class MeasBarViewData : ViewData
	{
		#region WLAN

		/// <summary>
		/// The radio block depends on WLANRadioStd being present, but the limit block below is
		/// checked separately, so a measurement with mask limits and no radio standard still gets
		/// its mask entries.
		/// </summary>
		private void AddWlanViewData()
		{
			IEnumParameter radioStd = Data["WLANRadioStd"] as IEnumParameter;
			if (radioStd != null)
			{
				WlanMeasStandardViewData.AddMeasStandardViewData(this);

				// The radio annotation is recomputed from radioStd and, when present, the channel
				// number; the channel text in it is read fresh on each call.
				IIntParameter radioChNum = Data["ChannelNum"] as IIntParameter;
				// ChannelNum is added as a second watched parameter only when it exists, because
				// GetWlanRadioInfoAnnotation also tolerates its absence.
				ComputedValue<string> radioInfoValue = radioChNum != null
					? new ComputedValue<string>(Data, WlanRadioInfoAnnotationKey, true, radioStd, radioChNum)
					: new ComputedValue<string>(Data, WlanRadioInfoAnnotationKey, true, radioStd);
				radioInfoValue.LabelFunc = () => SoftpanelResources.Methods.RadioInfo();
				radioInfoValue.GetFunction = GetWlanRadioInfoAnnotation;
				AddValue(radioInfoValue);

				// segment frequencies
				IFrequencyParameter segment1Frequency = Data["CarrierFreqSegment1"] as IFrequencyParameter;
				IFrequencyParameter segment2Frequency = Data["CarrierFreqSegment2"] as IFrequencyParameter;
				// Both segment frequencies must exist; if either is missing, none of the four
				// segment entries are added.
				if (segment1Frequency != null && segment2Frequency != null)
				{
					// One modifier instance serves both computed annotations and another serves
					// both parameter entries; each shows its entries only while
					// Utilities.IsTwo80(radioStd) is true and is tied to radioStd as the parameter
					// it watches.
					ValueModifier<ComputedValue<string>> wlanSegmentModifier =
						new ValueModifier<ComputedValue<string>>((v => v.IsVisible = Utilities.IsTwo80(radioStd)), radioStd);
					ValueModifier<ParamValue> wlanSegmentParamModifier =
						new ValueModifier<ParamValue>((v => v.IsVisible = Utilities.IsTwo80(radioStd)), radioStd);
					//seg1
					ParamValue pv = new NumericParamValue(segment1Frequency);
					pv.LabelFunc = () => SoftpanelResources.Methods.Segment1CF();
					pv.Modifier = wlanSegmentParamModifier;
					AddValue(pv);
					//seg2
					pv = new NumericParamValue(segment2Frequency);
					pv.LabelFunc = () => SoftpanelResources.Methods.Segment2CF();
					pv.Modifier = wlanSegmentParamModifier;
					AddValue(pv);

					//seg annos
					ComputedValue<string> cv = new ComputedValue<string>(Data, WlanSegment1FrequencyAnnotationKey, true, segment1Frequency);
					cv.LabelFunc = () => SoftpanelResources.Methods.Segment1CF();
					cv.GetFunction = () => segment1Frequency.FormattedValue;
					cv.Modifier = wlanSegmentModifier;
					AddValue(cv);

					cv = new ComputedValue<string>(Data, WlanSegment2FrequencyAnnotationKey, true, segment2Frequency);
					cv.LabelFunc = () => SoftpanelResources.Methods.Segment2CF();
					cv.GetFunction = () => segment2Frequency.FormattedValue;
					cv.Modifier = wlanSegmentModifier;
					AddValue(cv);

				}

				// ChannelNum is looked up again here for the editable channel entry, independently
				// of the radio annotation's optional dependency above.
				IIntParameter chNum = Data["ChannelNum"] as IIntParameter;

				if (chNum != null)
				{
					ResultValue rv = new NumericParamValue(chNum);
					rv.LabelFunc = () => SoftpanelResources.Methods.Channel();
					AddValue(rv);
				}
			}

			IEnumParameter limitState = Data["LimitState"] as IEnumParameter;
			IEnumParameter limitStd = Data["LimitStandard"] as IEnumParameter;

			// Both limit parameters are required, which GetWlanSemMaskAnnotation relies on because
			// it dereferences them without null checks.
			if (limitState != null && limitStd != null)
			{
				// Only Standard and Manual get localized labels here.
				Dictionary<object, LabelProvider> limitStateEnumLabels = new Dictionary<object, LabelProvider>();
				limitStateEnumLabels.Add(LimitState.Standard, new LabelProvider() { LabelFunc = () => SoftpanelResources.Methods.Standard() });
				limitStateEnumLabels.Add(LimitState.Manual, new LabelProvider() { LabelFunc = () => SoftpanelResources.Methods.Manual() });
				ParamValue pv = new EnumParamValue(limitState, limitStateEnumLabels, "LimitState");
				pv.LabelFunc = () => SoftpanelResources.Methods.MaskState();
				AddValue(pv);

				pv = new EnumParamValue(limitStd);
				pv.LabelFunc = () => SoftpanelResources.Methods.MaskStandard();
				AddValue(pv);

				ComputedValue<string> wlanSemMaskInfoValue = new ComputedValue<string>(Data, WlanSemMaskAnnotationKey, true, limitState, limitStd);
				wlanSemMaskInfoValue.LabelFunc = () => SoftpanelResources.Methods.MaskState();
				wlanSemMaskInfoValue.GetFunction = GetWlanSemMaskAnnotation;
				AddValue(wlanSemMaskInfoValue);
			}
		}

		/// <summary>
		/// Produces the standard's formatted text, followed by " &lt;Channel&gt;:&lt;number&gt;"
		/// when ChannelNum exists; for example, with a channel parameter the result is "&lt;std&gt;
		/// &lt;Channel&gt;:&lt;num&gt;", and without one it is just "&lt;std&gt;".
		/// </summary>
		private string GetWlanRadioInfoAnnotation()
		{
			IEnumParameter radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");
			IIntParameter chNum = Data["ChannelNum"] as IIntParameter;
			StringBuilder result = new StringBuilder();
			result.Append(radioStd.FormattedValue);
			if (chNum != null)
				result.AppendFormat(" {0}:{1}", SoftpanelResources.Channel, chNum.FormattedValue);

			return result.ToString();
		}

		/// <summary>
		/// Any limit state other than Standard falls into the Manual branch, so the result is
		/// either "&lt;Standard&gt;, &lt;limit standard&gt;" or the Manual text alone.
		/// </summary>
		private string GetWlanSemMaskAnnotation()
		{
			IEnumParameter limitState = Data["LimitState"] as IEnumParameter;
			IEnumParameter limitStd = Data["LimitStandard"] as IEnumParameter;
			StringBuilder result = new StringBuilder();
			if ((LimitState)limitState.Value == LimitState.Standard)
			{
				result.AppendFormat("{0}, {1}", SoftpanelResources.Standard, limitStd.FormattedValue);
			}
			else
			{
				result.Append(SoftpanelResources.Manual);
			}
			return result.ToString();
		}
		#endregion WLAN

		#region Bluetooth


		/// <summary>
		/// Driven by ValuesInfo.KeyMap rather than direct parameter lookups: each group is added
		/// only when its logical key is mapped, and the mapped name is used to fetch the parameter.
		/// </summary>
		private void AddBluetoothComponents()
		{
			var keyDict = ValuesInfo.KeyMap;

			if (keyDict.ContainsKey("FreqChannel"))
			{
				ResultValueEx result = new ResultValueEx(FreqChannelAnnotationKey);
				result.LabelFunc = () => SoftpanelResources.Methods.FreqChanTitle();
				result.GetFunction = GetFreqChannel;
				AddValue(result);

				// FreqChannel is resolved through the key map, whereas ChannelNum below is fetched
				// by its literal name.
				ParamValue fChanPv = new NumericParamValue(Data, "FreqChannel", keyDict);
				fChanPv.LabelFunc = () => SoftpanelResources.Methods.CenterFrequency();
				fChanPv.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
				AddValue(fChanPv);

				ParamValue fChanNumPv = new NumericParamValue(Data, "ChannelNum");
				fChanNumPv.LabelFunc = () => SoftpanelResources.Methods.Channel();
				AddValue(fChanNumPv);
			}

			if (keyDict.ContainsKey("MeasMethod"))
			{
				ResultValueEx r = new ResultValueEx(MeasMethodAnnotationKey);
				r.LabelFunc = () => SoftpanelResources.Methods.MeasMethod();
				// The key is resolved on every evaluation, so the annotation reads whichever
				// parameter the map names at that moment.
				r.GetFunction = () => Data.SafeGet<IEnumParameter>(keyDict["MeasMethod"]).FormattedValue;
				AddValue(r);

				ParamValue measMethod = new EnumParamValue(Data, "MeasMethod", null, ValuesInfo.KeyMap);
				measMethod.LabelFunc = () => SoftpanelResources.Methods.MeasMethod();
				AddValue(measMethod);
			}

			// One radio annotation covers both keys; each present key also adds its own editable
			// entry.
			if (keyDict.ContainsKey("RadioStd") || keyDict.ContainsKey("LEPhy"))
			{
				ResultValueEx r = new ResultValueEx(RadioStandardAnnotationKey);
				r.LabelFunc = () => SoftpanelResources.Methods.RadioInfo();
				r.GetFunction = GetBluetoothRadio;
				AddValue(r);

				ParamValue radioPv;

				if (keyDict.ContainsKey("RadioStd"))
				{
					radioPv = new EnumParamValue(Data, "RadioStd", null, ValuesInfo.KeyMap);
					radioPv.LabelFunc = () => SoftpanelResources.Methods.RadioStd;
					ParamValue rStdPv = (EnumParamValue)radioPv;

					AddValue(rStdPv);
				}

				if (keyDict.ContainsKey("LEPhy"))
				{
					radioPv = new EnumParamValue(Data, "LEPhy", null, ValuesInfo.KeyMap);
					radioPv.LabelFunc = () => SoftpanelResources.Methods.LEPhy();
					ParamValue v = (EnumParamValue)radioPv;

					AddValue(v);
				}
			}

			if (keyDict.ContainsKey("PacketType"))
			{
				ResultValueEx r = new ResultValueEx(PacketTypeAnnotationKey);
				r.LabelFunc = () => SoftpanelResources.Methods.PacketType();
				r.GetFunction = () => Data.SafeGet<IEnumParameter>(keyDict["PacketType"]).FormattedValue;
				AddValue(r);

				PacketTypeViewData.AddPacketTypeViewData(this);
			}

			// SweepNumber is shown as a plain count without units.
			if (keyDict.ContainsKey("SweepNumber"))
			{
				ParamValue v = new NumericParamValue(Data, "SweepNumber", ValuesInfo.KeyMap);
				v.LabelFunc = () => SoftpanelResources.Methods.SweepNumber();
				v.Units = Units.NoUnits;
				AddValue(v);
			}
		}

		/// <summary>
		/// Formats as "&lt;frequency&gt;, Ch&lt;channel&gt;", for example "&lt;freq&gt;, Ch5" when
		/// the channel is 5.
		/// </summary>
		private string GetFreqChannel()
		{
			IFrequencyParameter fp = Data.SafeGet<IFrequencyParameter>(ValuesInfo.KeyMap["FreqChannel"]);
			IDoubleParameter dp = Data.SafeGet<IDoubleParameter>("ChannelNum");
			StringBuilder result = new StringBuilder();
			result.AppendFormat("{0}, {1}", fp.FormattedValue, "Ch" + dp.FormattedValue);
			return result.ToString();
		}

		/// <summary>
		/// The branch choice uses the key map, but the displayed value comes from the RadioMode
		/// parameter, not RadioStd. Cases: RadioStd absent and LEPhy mapped gives the PHY alone;
		/// neither mapped gives an empty string; RadioStd mapped gives the mode, plus ",
		/// &lt;PHY&gt;" only when LEPhy is mapped and the mode is BluetoothLE.
		/// </summary>
		private string GetBluetoothRadio()
		{
			IEnumParameter rp = Data.SafeGet<IEnumParameter>("RadioMode");
			IEnumParameter lep = Data.SafeGet<IEnumParameter>("LEPhy");

			StringBuilder result = new StringBuilder();
			if (!ValuesInfo.KeyMap.ContainsKey("RadioStd"))
			{
				if (ValuesInfo.KeyMap.ContainsKey("LEPhy"))
					result.AppendFormat("{0}", lep.FormattedValue);
			}
			else
			{
				if (ValuesInfo.KeyMap.ContainsKey("LEPhy"))
				{
					if ((BtModeStateFactory.RadioStd)rp.Value == BtModeStateFactory.RadioStd.BluetoothLE)
						result.AppendFormat("{0}, {1}", rp.FormattedValue, lep.FormattedValue);
					else
						result.AppendFormat("{0}", rp.FormattedValue);
				}
				else
				{
					result.AppendFormat("{0}", rp.FormattedValue);
				}
			}

			return result.ToString();
		}
		#endregion Bluetooth

		#region Pulse

		/// <summary>
		/// The annotation key itself is used as the key-map entry, so the sample-rate entries
		/// appear only when the map holds it.
		/// </summary>
		private void AddPulseSamplingRate()
		{
			if (ValuesInfo.KeyMap.ContainsKey(PulseSampleRateAnnotationKey))
			{
				var kp = ValuesInfo.KeyMap;
				ResultValueEx result = new ResultValueEx(PulseSampleRateAnnotationKey);
				result.LabelFunc = () => SoftpanelResources.Methods.SampleRate();
				// The parameter is fetched as a FrequencyParameter and read through its
				// Parameter<SANumericUIAdapter> base to obtain FormattedValue.
				result.GetFunction = () => ((Parameter<SANumericUIAdapter>)Data.SafeGet<FrequencyParameter>(kp[PulseSampleRateAnnotationKey])).FormattedValue;
				AddValue(result);

				AddNumericValue(kp[PulseSampleRateAnnotationKey], UnitTerminations.FrequencyUnits, () => SoftpanelResources.Methods.SampleRate());
				if (kp.ContainsKey("DigitalIfBw"))
				{
					// The digital IF bandwidth entry is added only alongside the sample rate,
					// never on its own.
					AddNumericValue(kp["DigitalIfBw"], UnitTerminations.FrequencyUnits, () => SoftpanelResources.Methods.DigitalIFBw);
				}
			}
		}

		#endregion

		#region UI common stuff

		/// <summary>
		/// Maps a trigger source to the name of its delay parameter; sources not listed have no
		/// entry. VideoTrigger and FreeRunVideo share the same name.
		/// </summary>
		private static ReadOnlyDictionary<TriggerSource, string> _triggerDelayKeyDictionary = new ReadOnlyDictionary<TriggerSource, string>(
			new Dictionary<TriggerSource,string>()
			{
				{ TriggerSource.LineTrigger, "Line Trigger Delay"},
				{ TriggerSource.External1, "External1 Trigger Delay" },
				{ TriggerSource.External2, "External2 Trigger Delay" },
				{ TriggerSource.External3, "External3 Trigger Delay" },
				{ TriggerSource.VideoTrigger, "Video Trigger Delay" },
				{ TriggerSource.RFBurst, "RFBurst Trigger Delay" },
				{ TriggerSource.PeriodicTimer, "Periodic Timer Trigger Delay" },
				{ TriggerSource.FreeRunVideo, "Video Trigger Delay" },
				{ TriggerSource.MeasHwMag, "BBIQ Mag Trigger Delay" },
				{ TriggerSource.MeasHwI, "BBIQ I Trigger Delay" },
				{ TriggerSource.MeasHwQ, "BBIQ Q Trigger Delay" },	
				{ TriggerSource.MeasHwIInput, "BBIQ I Input Trigger Delay" },
				{ TriggerSource.MeasHwQInput, "BBIQ Q Input Trigger Delay" },
				{ TriggerSource.MeasHwAuxMag, "BBIQ Aux Mag Trigger Delay" },
				{ TriggerSource.FmtTrigger, "FmtTriggerDelay" },
				{ TriggerSource.Protocol_FrameAligned, "Protocol FrameAligned Event Delay" },
				{ TriggerSource.Protocol_ChanDetection, "Protocol ChanDetection Event Delay" },
				{ TriggerSource.Protocol_Event, "Protocol Event Delay" },	
				{ TriggerSource.Pxi_Digital, "Pxi Backplane Trigger Delay" }
			}
		);

		/// <summary>
		/// Parallel to the delay-name table, with one entry per source; when adding a source to one
		/// table, add it to the other as well.
		/// </summary>
		private static ReadOnlyDictionary<TriggerSource, string> _triggerDelayStateKeyDictionary = new ReadOnlyDictionary<TriggerSource, string>(
			new Dictionary<TriggerSource,string>()
			{
				{ TriggerSource.LineTrigger, "Line Trigger Delay State"},
				{ TriggerSource.External1, "External1 Trigger Delay State" },
				{ TriggerSource.External2, "External2 Trigger Delay State" },
				{ TriggerSource.External3, "External3 Trigger Delay State" },
				{ TriggerSource.VideoTrigger, "Video Trigger Delay State" },
				{ TriggerSource.RFBurst, "RFBurst Trigger Delay State" },
				{ TriggerSource.PeriodicTimer, "Periodic Timer Trigger Delay State" },
				{ TriggerSource.FreeRunVideo, "Video Trigger Delay State" },
				{ TriggerSource.MeasHwMag, "BBIQ Mag Trigger Delay State" },
				{ TriggerSource.MeasHwI, "BBIQ I Trigger Delay State" },
				{ TriggerSource.MeasHwQ, "BBIQ Q Trigger Delay State" },	
				{ TriggerSource.MeasHwIInput, "BBIQ I Input Trigger Delay State" },
				{ TriggerSource.MeasHwQInput, "BBIQ Q Input Trigger Delay State" },
				{ TriggerSource.MeasHwAuxMag, "BBIQ Aux Mag Trigger Delay State" },
				{ TriggerSource.FmtTrigger, "FmtTriggerDelayState" },
				{ TriggerSource.Protocol_FrameAligned, "Protocol FrameAligned Event Delay State" },
				{ TriggerSource.Protocol_ChanDetection, "Protocol ChanDetection Event Delay State" },
				{ TriggerSource.Protocol_Event, "Protocol Event Delay State" },	
				{ TriggerSource.Pxi_Digital, "Pxi Backplane Trigger Delay State" }
			}
		);

		#endregion

		/// <summary>
		/// Converts the 1-based selected correction set to the 0-based ActiveIndex; for example,
		/// set 1 selects index 0.
		/// </summary>
		private void AddCorrectionSetDependencyToICalCorrectionSet(ParamValue pv)
		{
			pv.ActiveIndex = _selectedCorrectionSet.Value - 1;
		}

		/// <summary>
		/// Both trigger modifiers share SetTriggerModifier and differ only in which parameter
		/// getter they pass.
		/// </summary>
		private void AddTriggerDelayParamModifer(ParamValue pv)
		{
			SetTriggerModifier(pv, GetTriggerDelay);
		}

		private void AddTriggerDelayStateParamModifier(ParamValue pv)
		{
			SetTriggerModifier(pv, GetTriggerDelayState);
		}

		/// <summary>
		/// Returns an empty string when the current trigger source has no delay parameter, so the
		/// annotation shows blank instead of failing.
		/// </summary>
		private object TriggerDelayAnnotationValueFunc()
		{
			var trigDelay = GetTriggerDelay();
			if (trigDelay != null)
			{
				return trigDelay.FormattedValue;
			}
			return string.Empty;
		}

		/// <summary>
		/// The result is hidden when no delay-state parameter exists as well as when the state is
		/// off.
		/// </summary>
		private void TriggerDelayStateResultModifier(ResultValueEx result)
		{
			var trigDelayState = GetTriggerDelayState();
			result.IsVisible = trigDelayState != null && trigDelayState.Value;
		}

		/// <summary>
		/// Returns Amber when the align type is neither AutoAlign nor Frequency, or when the mode
		/// is not Auto; for example, AutoAlign with a non-Auto mode is Amber. It returns null,
		/// meaning no fill, only for AutoAlign or Frequency together with Auto mode.
		/// </summary>
		private object AutoAlignBackgroundFunc()
		{
			if ((!_autoAlignParam.Value.Equals(AutoAlignType.AutoAlign) && !_autoAlignParam.Value.Equals(AutoAlignType.Frequency)) ||
				!_autoAlignMode.Value.Equals(AutoAlignMode.Auto))
			{
				return FilledColors.Amber;
			}
			return null;
		}

		/// <summary>
		/// Amber marks the External, InternalOut and Atomic reference settings; every other setting
		/// gets no fill.
		/// </summary>
		private object ExtRefFilledColor()
		{
			if ((ReferenceOscillatorUI)_freqRefUi.Value != ReferenceOscillatorUI.External && (ReferenceOscillatorUI)_freqRefUi.Value != ReferenceOscillatorUI.InternalOut && (ReferenceOscillatorUI)_freqRefUi.Value != ReferenceOscillatorUI.Atomic)
			{
				return null;	//Do nothing
			}
			return FilledColors.Amber;
		}

		/// <summary>
		/// Uses the hash-marked label when average type is not automatic; if the auto parameter is
		/// missing, the label is left unchanged.
		/// </summary>
		private void AverageTypeValueModifier(ComputedValue<string> cv)
		{
			if (_averageTypeAuto != null)
			{
				if (_averageTypeAuto.Value)
					cv.LabelFunc = () => SoftpanelResources.Methods.AnnotBar_AvgType();
				else
					cv.LabelFunc = () => SoftpanelResources.Methods.AnnotBar_AvgTypeHash();
			}
		}

		/// <summary>
		/// The average-type result is visible exactly when averaging is on.
		/// </summary>
		private void AverageTypeResultModifier(ResultValueEx rv)
		{
			rv.IsVisible = _averageState.Value;
		}

		/// <summary>
		/// Parameterless variant of the label logic; it fetches the computed value by its key and
		/// does nothing if that entry was never added.
		/// </summary>
		private void AverageTypeValueModifier()
		{
			ComputedValue<string> cv = SafeGetValue<ComputedValue<string>>(AverageTypeAnnotationKey);
			if (cv != null)
			{
				if (_averageTypeAuto != null)
				{
					if (_averageTypeAuto.Value)
						cv.LabelFunc = () => SoftpanelResources.Methods.AnnotBar_AvgType();
					else
						cv.LabelFunc = () => SoftpanelResources.Methods.AnnotBar_AvgTypeHash();
				}
			}
		}

		/// <summary>
		/// The IF gain entry is shown only while the gain level is Manual.
		/// </summary>
		private void IfGainModifier(ParamValue v)
		{
			v.IsVisible = (IfGainState)_ifGainLevel.Value == IfGainState.Manual;
		}

		/// <summary>
		/// Returns the source state's formatted text, read on each call.
		/// </summary>
		private string SourceStateValueCallback()
		{
			return _sourceState.FormattedValue;
		}
	}
}
