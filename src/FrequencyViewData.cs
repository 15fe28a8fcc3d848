/*
 * Builds the frequency softkey values for a measurement view from its data dictionary. Whether
 * each entry is added depends on whether the dictionary holds the parameter, either under its
 * generic name or under the name the ValuesInfo key map translates it to. ValuesInfo can also
 * override labels (LabelFuncs), initial visibility (VisibleState), exclusions (ExcludeKeys), enum
 * lists (EnumTypeLists) and modifiers (MiscItems). Several values get ValueModifier delegates that
 * recompute visibility, read-only state or disabled messages from the parameters they read. The
 * static helpers compute the center frequency value and the Signal Track disable conditions so
 * other code can reuse them.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application.ResourceCatalog.files.Common;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.IbemMeasurement;
using Agilent.SA.Measurements.IbspMeasurement;
using Keysight.XFramework;

namespace Xsa.Presentation
{
	/// <summary>
	/// Softkeys are expected to pull their data from this class.
	/// </summary>
	internal class FrequencyViewData : ViewData
	{
		/// <summary>
		/// Adding the parameters is part of construction, so the Values collection is filled as
		/// soon as the base constructor has set up Data and ValuesInfo.
		/// </summary>
		public FrequencyViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{
			AddParameters();
		}

		/// <summary>
		/// Each block below is independent and adds at most one group of values, so a view whose
		/// data lacks a parameter simply gets no softkey for it. The order of AddValue calls is the
		/// order in which values enter Values.
		/// </summary>
		protected virtual void AddParameters()
		{
			var keyToParamMap = ValuesInfo.KeyMap;
			// With no key map there is nothing to translate names against, so no value at all is
			// added, not even Center Frequency.
			if (keyToParamMap == null || keyToParamMap.Count == 0)
				return;

			// One unit set is parsed here and shared by every frequency-valued NumericParamValue
			// below.
			var frequencyUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

			NumericParamValue val;
			bool tempBoolean;
			EnumParamValue enumVal;

			// Center Frequency is always attempted first; GetFrequencyViewValue returns null when
			// the measurement has no mapped CenterFrequency parameter.
			AddValue(GetFrequencyViewValue(Data, ValuesInfo));

			// Span is found either under its generic name or under its mapped name, so both
			// lookups are checked.
			if (Data.Contains("Span") || (keyToParamMap.ContainsKey("Span") && Data.Contains(keyToParamMap["Span"])))
			{
				// Visible by default; a VisibleState entry for "Span" replaces this, e.g. false
				// hides the Span key while still adding it.
				tempBoolean = true;
				if (this.ValuesInfo.VisibleState != null && this.ValuesInfo.VisibleState.ContainsKey("Span"))
				{
					tempBoolean = this.ValuesInfo.VisibleState["Span"];
				}

				AddValue(val = new NumericParamValue(Data, "Span", keyToParamMap, true)
				                 {LabelFunc = SoftpanelResources.Methods.Span, Units = frequencyUnits, IsVisible = tempBoolean});
				// A LabelFuncs entry replaces the default Span label set in the initializer just
				// above.
				if (this.ValuesInfo.LabelFuncs.ContainsKey("Span"))
				{
					val.LabelFunc = this.ValuesInfo.LabelFuncs["Span"];
				}
			}

			if (Data.Contains("ZeroSpanBoolean") || (keyToParamMap.ContainsKey("ZeroSpanBoolean") && Data.Contains(keyToParamMap["ZeroSpanBoolean"])))
			{
				tempBoolean = true;
				// Defaults for a plain swept analyzer: true shows Zero Span and false shows Swept
				// Span, with SpanSwapOrder left true.
				Func<string> trueLabel = SoftpanelResources.Methods.ZeroSpan, getLabel = SoftpanelResources.Methods.SweptSpan;

				// When the key map redirects ZeroSpanBoolean, the same boolean acts as an
				// auto/manual switch instead. Measurements with ObwSpanAutoMan get Auto
				// Detect/Manual, others get Auto/Man, and SpanSwapOrder becomes false.
				if (keyToParamMap.ContainsKey("ZeroSpanBoolean"))
				{
					if (Data.Contains("ObwSpanAutoMan"))
					{
						trueLabel = SoftpanelResources.Methods.AutoDetect;
						getLabel = SoftpanelResources.Methods.Manual;
					}
					else
					{
						trueLabel = SoftpanelResources.Methods.Auto;
						getLabel = SoftpanelResources.Methods.Man;
					}
					tempBoolean = false;
				}

				// ExcludeKeys may be null here, in which case nothing is excluded.
				if (ValuesInfo.ExcludeKeys == null || !ValuesInfo.ExcludeKeys.Contains("ZeroSpanBoolean"))
				{
                	var boolVal = new BooleanParamValue(Data, "ZeroSpanBoolean", keyToParamMap, BoolLabelType.Off)
                	              {LabelFunc = SoftpanelResources.Methods.ZeroSpan, TrueLabelFunc = trueLabel, FalseLabelFunc = getLabel};
                	AddValue(boolVal);

                	// Used to implement the swap order functionality
                	AddValue(new LocalBoolValue("SpanSwapOrder") {Value = tempBoolean});
				}
			}

			// FullSpan
			if (keyToParamMap.ContainsKey("FullSpan"))
			{
				// Full Span is a one-shot action, added only when the key map names a FullSpan
				// entry.
				AddImmediateActionValue("FullSpan", SoftpanelResources.Methods.FullSpan, null, ValuesInfo);
			}

			if (Data.Contains("Lower Tone"))
			{
				AddValue(val = new NumericParamValue(Data, "Lower Tone", keyToParamMap, true) {LabelFunc = SoftpanelResources.Methods.LowerTone, Units = frequencyUnits});
			}

			// The tone Auto switches label their true state Sense and false state Manual.
			if (Data.Contains("Lower Tone Auto"))
			{
				AddValue(new BooleanParamValue(Data, "Lower Tone Auto", keyToParamMap, BoolLabelType.Off)
				         	{TrueLabelFunc = SoftpanelResources.Methods.Sense, FalseLabelFunc = SoftpanelResources.Methods.Manual});
			}

			if (Data.Contains("Upper Tone"))
			{
				AddValue(val = new NumericParamValue(Data, "Upper Tone", keyToParamMap, true) {LabelFunc = SoftpanelResources.Methods.UpperTone, Units = frequencyUnits});
			}

			if (Data.Contains("Upper Tone Auto"))
			{
				AddValue(new BooleanParamValue(Data, "Upper Tone Auto", keyToParamMap, BoolLabelType.Off)
				         	{TrueLabelFunc = SoftpanelResources.Methods.Sense, FalseLabelFunc = SoftpanelResources.Methods.Manual});
			}

			NumericParamValue val2;
			// Start and Stop frequency exist only through the key map, so the mapped name must be
			// present in Data.
			if (keyToParamMap.ContainsKey("StartFrequency") && Data.Contains(keyToParamMap["StartFrequency"]))
			{
				AddValue(val = new NumericParamValue(Data, "StartFrequency", keyToParamMap, true)
				             	{LabelFunc = SoftpanelResources.Methods.StartFreq, Units = frequencyUnits});
				val2 = val as NumericParamValue;
				if (this.ValuesInfo.LabelFuncs.ContainsKey("StartFrequency"))
				{
					val2.LabelFunc = this.ValuesInfo.LabelFuncs["StartFrequency"];
				}
			}

			NumericParamValue val3;
			if (keyToParamMap.ContainsKey("StopFrequency") && Data.Contains(keyToParamMap["StopFrequency"]))
			{
				AddValue(val = new NumericParamValue(Data, "StopFrequency", keyToParamMap, true)
				             	{LabelFunc = SoftpanelResources.Methods.StopFreq, Units = frequencyUnits});
				val3 = val as NumericParamValue;
				if (this.ValuesInfo.LabelFuncs.ContainsKey("StopFrequency"))
				{
					val3.LabelFunc = this.ValuesInfo.LabelFuncs["StopFrequency"];
				}
			}

			// Center Frequency Step follows the same pattern as Span: visible unless VisibleState
			// says otherwise, then an optional label override.
			if (Data.Contains("Center Frequency Step"))
			{
				tempBoolean = true;
				if (this.ValuesInfo.VisibleState != null && this.ValuesInfo.VisibleState.ContainsKey("Center Frequency Step"))
				{
					tempBoolean = this.ValuesInfo.VisibleState["Center Frequency Step"];
				}
				AddValue(val = new NumericParamValue(Data, "Center Frequency Step", keyToParamMap, true)
				             	{LabelFunc = SoftpanelResources.Methods.CFStep, Units = frequencyUnits, IsVisible = tempBoolean});
				val2 = val as NumericParamValue;
				if (this.ValuesInfo.LabelFuncs.ContainsKey("Center Frequency Step"))
				{
					val2.LabelFunc = this.ValuesInfo.LabelFuncs["Center Frequency Step"];
				}
			}

			if (Data.Contains("Center Frequency Step State"))
			{
				tempBoolean = true;
				if (this.ValuesInfo.VisibleState != null && this.ValuesInfo.VisibleState.ContainsKey("Center Frequency Step State"))
				{
					tempBoolean = this.ValuesInfo.VisibleState["Center Frequency Step State"];
				}
				// The step state starts with On as its initial label type and shares the
				// VisibleState override rule.
				AddValue(new BooleanParamValue(Data, "Center Frequency Step State", keyToParamMap, BoolLabelType.Off) { InitLabelType = BoolLabelType.On, IsVisible = tempBoolean });
			}

			// Signal Track is added, optionally relabelled and given a note label, then given a
			// modifier that decides why it is disabled and whether it is shown.
			if (keyToParamMap.ContainsKey("SignalTrackState") && Data.Contains(keyToParamMap["SignalTrackState"]))
			{
				AddValue(new BooleanParamValue(Data, "SignalTrackState", keyToParamMap, BoolLabelType.OnOff));

				if (this.ValuesInfo.LabelFuncs.ContainsKey("SignalTrackState"))
				{
					((BooleanParamValue)Values["SignalTrackState"]).LabelFunc = this.ValuesInfo.LabelFuncs["SignalTrackState"];
				}
				if (this.ValuesInfo.LabelFuncs.ContainsKey("SigTrackLabelFuncNote"))
				{
					((BooleanParamValue)Values["SignalTrackState"]).LabelNoteFunc = this.ValuesInfo.LabelFuncs["SigTrackLabelFuncNote"];
				}

                // These lookups use the indexer and as-casts, so each may be null when the
                // measurement lacks that parameter; the helpers and the modifier below treat null
                // as a false condition.
                var continuousPeakSearchStateArray = Data["ContinuousPeak"] as IBooleanParameterArray;
                var zeroSpanOn = Data["ZeroSpanBoolean"] as IBooleanParameter;
                var markerTraceArray = Data["MarkerTraceNum"] as IIntParameterArray;
                var traceUpdate = Data["Trace Update"] as IBooleanParameterArray;
                var viewTypeParam = Data.SafeGetIfExists<IEnumParameter>("ViewType");
                ((BooleanParamValue)Values["SignalTrackState"]).Modifier = new ValueModifier<ParamValue>(pv =>
                {
                    // The disabled message is chosen by priority: any continuous peak search
                    // first, then zero span, then a blank or view-only marker 1 trace. Only when
                    // none holds is the message cleared.
                    if (IsContinuousPeakSearchOn(continuousPeakSearchStateArray))
                    {
                        pv.DisabledMessageFunc = () => ApplicationResourceHelper.GetMessage(CommonResources.SignalTrackDisabledMessage);
                    }
                    else if (zeroSpanOn != null && zeroSpanOn.Value)
                    {
                        pv.DisabledMessageFunc = () => ApplicationResourceHelper.GetMessage(CommonResources.SignalTrackDisabledMessageZeroSpanOn);
                    }
                    else if (IsTraceOfMarker1ViewOrBlank(markerTraceArray, traceUpdate))
                    {
                        pv.DisabledMessageFunc = () => ApplicationResourceHelper.GetMessage(CommonResources.SignalTrackDisabledMessageBlankView);
                    }
                    else
                    {
                        pv.DisabledMessageFunc = null;
                    }

                    // Visibility is only managed when a ViewType parameter exists; otherwise the
                    // value keeps whatever IsVisible it had.
                    if (viewTypeParam != null)
                    {

                        var viewTypeValue = (GpsaViewType) viewTypeParam.Value;
                        var spectrogramResultState = Data.SafeGetIfExists<IBooleanParameter>("SpectrogramResultState");
                        // Signal Track is hidden in the spectrogram view, when a spectrogram
                        // result is on, when trace zoom is on, and in the peak search view; in
                        // every other view type it is shown.
                        if (viewTypeValue.Equals(GpsaViewType.SPECTROGRAM_VIEW) ||
                            spectrogramResultState.Value ||
                            ViewUtil.IsTraceZoomOn(Data, viewTypeValue) ||
                            viewTypeValue.Equals(GpsaViewType.PEAK_SEARCH_VIEW))
                        {
                            pv.IsVisible = false;
                        }
                        else
                        {
                            pv.IsVisible = true;
                        }
                    }
                }, continuousPeakSearchStateArray, zeroSpanOn, markerTraceArray, traceUpdate, viewTypeParam);
			}

			// Frequency Offset can be suppressed through ExcludeKeys, which this test reads
			// without a null check.
			if (Data.Contains("Frequency Offset") && !this.ValuesInfo.ExcludeKeys.Contains("Frequency Offset"))
			{
				AddValue(val = new NumericParamValue(Data, "Frequency Offset", keyToParamMap, true)
				             	{LabelFunc = SoftpanelResources.Methods.FreqOffset, Units = frequencyUnits});
			}

			if (Data.Contains("Fundamental"))
			{
				AddValue(val = new NumericParamValue(Data, "Fundamental", keyToParamMap, true)
				             	{LabelFunc = SoftpanelResources.Methods.Fundamental, Units = frequencyUnits});
			}

			if (Data.Contains("FundamentalAuto"))
			{
				AddValue(new BooleanParamValue(Data, "FundamentalAuto", keyToParamMap, BoolLabelType.Off)
				         	{
				         		TrueLabelFunc = SoftpanelResources.Methods.Sense,
				         		FalseLabelFunc = SoftpanelResources.Methods.Manual,
				         		IsVisible = !InputOutputUtility.IsSteppedBucketsModeSupported(Data)
				         	});
			}

			if (keyToParamMap.ContainsKey("FreqStep") && Data.Contains(keyToParamMap["FreqStep"]))
			{
				AddValue(val = new NumericParamValue(Data, "FreqStep", keyToParamMap, true)
				             	{LabelFunc = SoftpanelResources.Methods.FreqStep, Units = frequencyUnits});
			}

			// Auto Tune is wrapped in a local ActionValue so the tune callback can be run through
			// the undo/redo manager.
			if (keyToParamMap.ContainsKey("AutoTune"))
			{
				var tune = this.Data.SafeGetIfExists<ImmediateAction>(keyToParamMap["AutoTune"]);
				if (tune != null)
				{
					AddValue(new ActionValue("AutoTune")
					{
						Action = () => {
							                // The manager is fetched at press time, not at
							                // construction, so its availability is checked on each
							                // press.
							                var undoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();

							                // The tune parameter's callback delegate is invoked
							                // dynamically; a missing delegate makes the action do
							                // nothing.
							                Action tuneAction = () =>
							                {
							                	if (tune != null && tune.CallbackDelegate != null)
							                		tune.CallbackDelegate.DynamicInvoke();
							                };

							                // With no undo manager, or with disk access not
							                // allowed by the license, the tune runs directly with
							                // no undo record. Otherwise it runs inside
							                // TransactChange with a save/recall undo item labelled
							                // Auto Tune.
							                if (undoManager == null)
							                	tuneAction();
							                else
							                {
							                	if (LicenseUtil.IsDiskAccessAllowed)
							                		undoManager.TransactChange(
							                			new SaveRecallUndoRedoItem(SoftpanelResources.AutoTune,
							                			                           SoftpanelResources.Methods.AutoTune,
							                			                           tuneAction), tuneAction);
								                else
								                {
								                	tuneAction();
								                }
							                }
						                },
						LabelFunc = SoftpanelResources.Methods.AutoTuneCaps,
						Undoable = false
					});
				}
			}

			//Frequency	Zoom Center (TraceZoomCF)
			if (this.Data.Contains("TraceZoomCF"))
			{
				// The zoom center is shown only while trace zoom is on, both at creation and
				// whenever the modifier reruns.
				var traceZoom = this.Data.SafeGetIfExists<IBooleanParameter>("TraceZoomState");
				var zeroSpanOn = this.Data.SafeGetIfExists<IBooleanParameter>("ZeroSpanBoolean");

				AddValue(val = new NumericParamValue(this.Data, "TraceZoomCF", keyToParamMap, true)
				{
					LabelFunc = SoftpanelResources.Methods.ZoomCenter,
					IsVisible = traceZoom.Value,
					Units = frequencyUnits,
					Modifier = new ValueModifier<ParamValue>(pv =>
					{
						pv.IsVisible = (traceZoom.Value);
					}, traceZoom)
				});
			}

			if (this.Data.Contains("ZoneCenter"))
			{
				// Zone Center and Zone Span are added hidden, and nothing in this method shows
				// them.
				AddValue(val = new NumericParamValue(this.Data, "ZoneCenter", keyToParamMap, true)
				{
					LabelFunc = SoftpanelResources.Methods.ZoneCenter,
					IsVisible = false,
					Units = frequencyUnits
				});
			}

			//Frequency	Zoom Span (TraceZoomSpan)
			if (this.Data.Contains("TraceZoomSpan"))
			{
				// Zoom Span uses the same visibility rule as Zoom Center, following
				// TraceZoomState.
				var traceZoom = this.Data.SafeGetIfExists<IBooleanParameter>("TraceZoomState");
				var zeroSpanOn = this.Data.SafeGetIfExists<IBooleanParameter>("ZeroSpanBoolean");

				AddValue(val = new NumericParamValue(this.Data, "TraceZoomSpan", keyToParamMap, true)
				{
					LabelFunc = SoftpanelResources.Methods.ZoomSpan,
					IsVisible = traceZoom.Value,
					Units = frequencyUnits,
					Modifier = new ValueModifier<ParamValue>(pv =>
					{
						pv.IsVisible = (traceZoom.Value);
					}, traceZoom)
				});
			}

			if (this.Data.Contains("ZoneSpan"))
			{
				AddValue(val = new NumericParamValue(this.Data, "ZoneSpan", keyToParamMap, true)
				{
					LabelFunc = SoftpanelResources.Methods.ZoneSpan,
					IsVisible = false,
					Units = frequencyUnits
				});
			}

            if (Data.Contains("TrackingSpan"))
            {
                AddValue(val = new NumericParamValue(Data, "TrackingSpan", keyToParamMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.Span,
                    Units = frequencyUnits
                });
            }

            // The tracking parameters share the Span label.
            if (Data.Contains("TrackingSpanAuto"))
            {
                AddValue(new BooleanParamValue(Data, "TrackingSpanAuto", keyToParamMap, BoolLabelType.On));
            }

            if (Data.Contains("TrackingAccuracy"))
            {
                // Only these three accuracy levels get labels in the enum softkey.
                var valueMap = new Dictionary<object, LabelProvider>
                {
                    {PhaseNoiseCommonStateFactory.TrackingAccuracy.High, new LabelProvider(EnumDisplayNames.Methods.AccuracyTypeHigh)},
                    {PhaseNoiseCommonStateFactory.TrackingAccuracy.Medium, new LabelProvider(EnumDisplayNames.Methods.AccuracyTypeMedium)},
                    {PhaseNoiseCommonStateFactory.TrackingAccuracy.Low, new LabelProvider(EnumDisplayNames.Methods.AccuracyTypeLow)},
                };
                enumVal = new EnumParamValue(Data, "TrackingAccuracy", valueMap, keyToParamMap) { LabelFunc = SoftpanelResources.Methods.Accuracy };
                AddValue(enumVal);
            }

            if (Data.Contains("CarrierRefFreq"))
            {
                AddValue(val = new NumericParamValue(Data, "CarrierRefFreq", keyToParamMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.CarrierRefFreq,
                    Units = frequencyUnits
                });
            }

			// Frequency	Center Auto (CenterFrequencyAuto)
			if (keyToParamMap.ContainsKey("CenterFrequencyAuto") && Data.Contains(keyToParamMap["CenterFrequencyAuto"]))
			{
				// The key map must name CenterFrequencyAuto and Data must hold the mapped
				// parameter.
				AddValue(new BooleanParamValue(Data, "CenterFrequencyAuto", keyToParamMap, BoolLabelType.On));
			}

			// Frequency	Center Frequency Offset
			if (keyToParamMap.ContainsKey("CenterFreqOffset") && Data.Contains(keyToParamMap["CenterFreqOffset"]))
			{
				AddValue(val = new NumericParamValue(Data, "CenterFreqOffset", keyToParamMap, true)
				{
					LabelFunc = SoftpanelResources.Methods.CenterFreqOffset,
					Units = frequencyUnits
				});
				// The initializer has already set the default label; a LabelFuncs entry then
				// replaces it.
				NumericParamValue cf = val as NumericParamValue;
				if (this.ValuesInfo.LabelFuncs.ContainsKey("CenterFreqOffset"))
				{
					cf.LabelFunc = this.ValuesInfo.LabelFuncs["CenterFreqOffset"];
				}
			}

            if (Data.Contains("ChannelNum"))
            {
                AddValue(val = new NumericParamValue(Data, "ChannelNum", keyToParamMap, true)
				{
					LabelFunc = SoftpanelResources.Methods.Channel
				});
            }


            // Low/Mid/High channel selection applies only when the data has an LMHChannel enum
            // parameter; RadioMode is read from the same dictionary.
            var lmhChannel = Data["LMHChannel"] as IEnumParameter;
            if (lmhChannel != null)
            {
                var radio = Data["RadioMode"] as IEnumParameter;

                // High and Mid pick the LE label when the measurement is an IbemMeasurement, or
                // when it is neither ACP nor IBSP and the radio standard is BTORLE. ACP and IBSP
                // measurements never pick the LE label.
                AddEnumActionValue(lmhChannel, "HighChannel", typeof(BtModeStateFactory.LMHChannel), BtModeStateFactory.LMHChannel.HIGH,
                    () =>
                    {
                        bool result = false;
                        if (Measurement is IbemMeasurement)
                        {
                            result = true;
                        }
                        else if (!(Measurement is AcpMeasurement) && !(Measurement is IbspMeasurement))
                        {
                            var radioEnum = (BtModeStateFactory.RadioStd) radio.Value;
                            if(radioEnum == BtModeStateFactory.RadioStd.BTORLE)
                            {
                                result = true;
                            }
                        }  
                        if(!result)
                        {
                            return SoftpanelResources.BTChannelHigh;
                        }

                        return SoftpanelResources.BTChannelHighLE;
                    });
                AddEnumActionValue(lmhChannel, "MidChannel", typeof(BtModeStateFactory.LMHChannel), BtModeStateFactory.LMHChannel.MID,
                    () =>
                    {
                        bool result = false;
                        if (Measurement is IbemMeasurement)
                        {
                            result = true;
                        }
                        else if (!(Measurement is AcpMeasurement) && !(Measurement is IbspMeasurement))
                        {
                            var radioEnum = (BtModeStateFactory.RadioStd)radio.Value;
                            if (radioEnum == BtModeStateFactory.RadioStd.BTORLE)
                            {
                                result = true;
                            }
                        }
                        if (!result)
                        {
                            return SoftpanelResources.BTChannelMid;
                        }

                        return SoftpanelResources.BTChannelMidLE;
                    });
                // The Low channel label does not depend on the radio standard or measurement type.
                AddEnumActionValue(lmhChannel, "LowChannel", typeof(BtModeStateFactory.LMHChannel), BtModeStateFactory.LMHChannel.LOW, SoftpanelResources.Methods.BTChannelLow);

                // Set LMHChanne label
                AddValue(new LocalLabel("LMHChannel") { LabelFunc = SoftpanelResources.Methods.LMHChannel });

                //Add modifier to set readonly property
                var highChnValue = Values["HighChannel"]as ActionValue;
                // Each channel action is read-only whenever LMHChannel is disabled, and its
                // metadata is refreshed so the softkey reflects that; the modifier is built with
                // LMHChannel and RadioMode.
                highChnValue.Modifier = new ValueModifier<ActionValue>(
                    av =>
                    {
                        av.IsReadOnly = !lmhChannel.Enabled;
                        av.RefreshMetadata();
                    },
                    lmhChannel, radio);

                var midChnValue = Values["MidChannel"]as ActionValue;
                midChnValue.Modifier = new ValueModifier<ActionValue>(
                    av =>
                    {
                        av.IsReadOnly = !lmhChannel.Enabled;
                        av.RefreshMetadata();
                    },
                    lmhChannel, radio);

                var lowChnValue = Values["LowChannel"]as ActionValue;
                lowChnValue.Modifier = new ValueModifier<ActionValue>(
                    av =>
                    {
                        av.IsReadOnly = !lmhChannel.Enabled;
                        av.RefreshMetadata();
                    },
                    lmhChannel, radio);
            }

            //Geography State
            var enumVal1 = Data["Geography"] as IEnumParameter;
            if (enumVal1 != null)
            {
                // Geography is built straight from the parameter object, without the key map.
                enumVal = new EnumParamValue(enumVal1);
                enumVal.LabelFunc = SoftpanelResources.Methods.Geography;
                AddValue(enumVal);
            }

			//Adjust Span to Carrier Configuration (AdjustSpan)-Frequency
			if (keyToParamMap.ContainsKey("AdjustSpan"))
			{
				// AdjustSpan is an undoable action whose label can be replaced through LabelFuncs.
				Func<string> adjustSpanLabel = SoftpanelResources.Methods.AdjustSpantoCarrierConfig;
				if (this.ValuesInfo.LabelFuncs.ContainsKey("AdjustSpan"))
				{
					adjustSpanLabel = this.ValuesInfo.LabelFuncs["AdjustSpan"];
				}
				AddUndoRedoActionValue("AdjustSpan", adjustSpanLabel, null, ValuesInfo);
			}

			// Start Freq Full Scale State
			if (keyToParamMap.ContainsKey("StartFrequencyState"))
			{
				AddValue(new BooleanParamValue(Data, "StartFrequencyState", keyToParamMap, BoolLabelType.On));
			}

			// Stop Freq Full Scale State
			if (keyToParamMap.ContainsKey("StopFrequencyState"))
			{
				AddValue(new BooleanParamValue(Data, "StopFrequencyState", keyToParamMap, BoolLabelType.On));
			}

			// X Axis Scale needs both the parameter and an enum list from ValuesInfo, which fixes
			// the choices offered.
			if (Data.Contains("X Axis Scale") && ValuesInfo.EnumTypeLists.ContainsKey("X Axis Scale"))
			{
				enumVal = new EnumParamValue(Data, "X Axis Scale", ValuesInfo.EnumTypeLists["X Axis Scale"], keyToParamMap);
				enumVal.LabelFunc = SoftpanelResources.Methods.XAxisScale;
				AddValue(enumVal);
			}

			if (keyToParamMap.ContainsKey("MidSpanFrequency"))
			{
				AddValue(val = new NumericParamValue(Data, "MidSpanFrequency", keyToParamMap, true)
				{
					LabelFunc = SoftpanelResources.Methods.MidspanFreq,
					Units = frequencyUnits
				});
			}

			if (keyToParamMap.ContainsKey("XScaleType"))
			{
				// Only logarithmic and linear scales are offered.
				var valueMap = new Dictionary<object, LabelProvider>
				               	{
				               		{ScaleTypeEnum.Logarithmic, new LabelProvider(EnumDisplayNames.Methods.Logarthmic)},
				               		{ScaleTypeEnum.Linear, new LabelProvider(EnumDisplayNames.Methods.Linear)}
				               	};

				enumVal = new EnumParamValue(Data, "XScaleType", valueMap, keyToParamMap) {LabelFunc = SoftpanelResources.Methods.ScaleType};
				AddValue(enumVal);
			}

			// Carrier Center Frequency, segment 1
			if (keyToParamMap.ContainsKey("CarrierFreqSegment1"))
			{
				// A segment may carry its own modifier supplied through MiscItems; the entry must
				// be a ValueModifier<ParamValue> or the cast throws.
				ValueModifier<ParamValue> mod = null;
				if (ValuesInfo.MiscItems != null && ValuesInfo.MiscItems.ContainsKey("CarrierFreqSegment1"))
				{
					mod = (ValueModifier<ParamValue>) ValuesInfo.MiscItems["CarrierFreqSegment1"];
				}

				AddValue(val = new NumericParamValue(Data, "CarrierFreqSegment1", keyToParamMap, true)
				             	{
				             		LabelFunc = SoftpanelResources.Methods.CenterFrequencySegment1,
				             		Units = frequencyUnits,
				             		Modifier = mod
				             	});
			}

			// Carrier Center Frequency, segment 2
			if (keyToParamMap.ContainsKey("CarrierFreqSegment2"))
			{
				ValueModifier<ParamValue> mod = null;
				if (ValuesInfo.MiscItems != null && ValuesInfo.MiscItems.ContainsKey("CarrierFreqSegment2"))
				{
					mod = (ValueModifier<ParamValue>) ValuesInfo.MiscItems["CarrierFreqSegment2"];
				}

				AddValue(val = new NumericParamValue(Data, "CarrierFreqSegment2", keyToParamMap, true)
				             	{
				             		LabelFunc = SoftpanelResources.Methods.CenterFrequencySegment2,
				             		Units = frequencyUnits,
				             		Modifier = mod
				             	});
			}

			if (Data.Contains("PvtSpan"))
			{
				var pvt_span = Data.SafeGetIfExists<IFrequencyParameter>("PvtSpan");

				// Visibility starts from the PvT span parameter's Enabled flag, and a VisibleState
				// entry overrides it.
				var enabled = pvt_span.Enabled;
				{
					if (this.ValuesInfo.VisibleState != null && this.ValuesInfo.VisibleState.ContainsKey("PvtSpan"))
						enabled = this.ValuesInfo.VisibleState["PvtSpan"];
				}

				Func<string> spanLabelFunc = SoftpanelResources.Methods.SpanPvT;
				if (this.ValuesInfo.LabelFuncs.ContainsKey("PvtSpan"))
				{
					spanLabelFunc = this.ValuesInfo.LabelFuncs["PvtSpan"];
				}

				// This NumericParamValue is given null in place of the key map.
				AddValue(new NumericParamValue(Data, "PvtSpan", null, true)
				{
					LabelFunc = spanLabelFunc,
					Units = frequencyUnits,
					IsVisible = enabled,
				});
			}
		}

		/// <summary>
		/// Returns null when the key map has no CenterFrequency entry or the data lacks the mapped
		/// parameter. Otherwise it builds a value with the default label, frequency units and any
		/// MiscItems modifier, then applies a LabelFuncs override.
		/// </summary>
		public static NumericParamValue GetFrequencyViewValue(IDataDictionary data, ValuesInfo info)
		{
			var keyToParamMap = info.KeyMap;

			if (!keyToParamMap.ContainsKey("CenterFrequency") || !data.Contains(keyToParamMap["CenterFrequency"]))
				return null;

			ValueModifier<ParamValue> mod = null;
			if (info.MiscItems != null && info.MiscItems.ContainsKey("CenterFrequency"))
			{
				mod = (ValueModifier<ParamValue>) info.MiscItems["CenterFrequency"];
			}

			var val = new NumericParamValue(data, "CenterFrequency", keyToParamMap, true)
			          {
			          	LabelFunc = SoftpanelResources.Methods.CenterFrequency,
			          	Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations),
			          	Modifier = mod
			          };
			NumericParamValue cf = null;

			cf = val as NumericParamValue;
			if (info != null && info.LabelFuncs.ContainsKey("CenterFrequency"))
			{
				cf.LabelFunc = info.LabelFuncs["CenterFrequency"];
			}
			return cf;
		}

        /// <summary>
        /// Marker 1's trace number is one-based, so it is shifted to a zero-based index into the
        /// trace update flags. For example, trace 3 reads traceUpdate[2], and if that trace is not
        /// updating the result is true. Null arrays give false.
        /// </summary>
        public static bool IsTraceOfMarker1ViewOrBlank(IIntParameterArray markerTraceArray, IBooleanParameterArray traceUpdate)
        {
            if (markerTraceArray != null && traceUpdate != null)
            {
                var traceIdx = markerTraceArray[0].Value - 1;
                return !traceUpdate[traceIdx].Value;
            }

            return false;
        }

        /// <summary>
        /// Scans the per-marker continuous peak flags and stops at the first set flag; a null array
        /// or size zero returns false.
        /// </summary>
        public static bool IsContinuousPeakSearchOn(IBooleanParameterArray continuousPeakSearchStateArray)
        {
            bool isContinuousPeakSearchStatesArrayOn = false;
            if (continuousPeakSearchStateArray != null)
            {
                for (var i = 0; i < continuousPeakSearchStateArray.Size; i++)
                {
                    if (continuousPeakSearchStateArray[i].Value)
                    {
                        isContinuousPeakSearchStatesArrayOn = true;
                        break;
                    }
                }
            }
            return isContinuousPeakSearchStatesArrayOn;
        }
	}
}
