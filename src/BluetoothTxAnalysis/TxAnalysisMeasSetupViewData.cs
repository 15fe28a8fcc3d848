/*
 * Builds the soft-panel setup entries for a Bluetooth transmit analysis measurement, binding each
 * entry to a measurement parameter and grouping them into general settings, power and modulation
 * markers, limit values with their section headings, and advanced options. The constructor caches
 * the "RadioMode" enum parameter first, because almost every ValueModifier lambda reads
 * `_radio.Value` to decide whether an entry is visible or read-only. The lambdas read the field
 * when they run, so they follow the current radio standard rather than the one set at
 * construction. Three radio standards are compared throughout: BDR, EDR and BLE. Most limit
 * entries are tied to one of them, or to every standard other than EDR.
 */
namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using System;

    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Agilent.SA.Visualization;

    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    using LabelAlign = Agilent.SA.Visualization.LabelAlign;
    using MeasSetupViewData = Xsa.Presentation.MeasSetupViewData;

    /// <summary>
    /// Setup view data for the Bluetooth transmit analysis measurement.
    /// </summary>
    public class TxAnalysisMeasSetupViewData : MeasSetupViewData
    {
        #region Constructors and Destructors

        /// <summary>
        /// The _radio.
        /// </summary>
        private IEnumParameter _radio;

        /// <summary>
        /// Initializes a new instance of the <see cref="TxAnalysisMeasSetupViewData"/> class.
        /// </summary>
        /// <param name="meas">
        /// The meas.
        /// </param>
        /// <param name="info">
        /// The info.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        public TxAnalysisMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // Must be assigned before any entry below is created, because the modifier lambdas
            // built in the Add methods dereference this field each time they run.
            _radio = Data.SafeGet<IEnumParameter>("RadioMode");

            // Adds the general settings: averaging, IF gain, packet, auto couple and preset.
            this.AddSettingViewData();

            // These key mappings are added before the standard view data is constructed, so that
            // the merged object, which receives the same `info`, already sees them. "RadioStd"
            // maps to "RadioMode", the same parameter cached in `_radio`.
            info.KeyMap.Add("LEPhy", "LEPhy");
            info.KeyMap.Add("RadioStd", "RadioMode");
            info.KeyMap.Add("Device", "DeviceType");

            // Merges the Bluetooth standard entries into this view data. The power markers, limits
            // and advanced options then follow.
            this.Merge(new BluetoothMeasStandardViewData(Measurement, info, context));
            this.AddTxPowerViewData();
            this.AddLimitViewData();
            this.AddAdvanceViewData();
        }

        /// <summary>
        /// The packet label for panel.
        /// </summary>
        public const string PacketLabelForPanel = "PacketLabelForPanel";

        /// <summary>
        /// Adds the general measurement settings in display order: average count and on/off state,
        /// IF gain with its auto/manual switch, the packet section label followed by the
        /// packet-type entries, auto couple, and the measurement preset action.
        /// </summary>
        private void AddSettingViewData()
        {
            // Averaging State
            AddNumericValue("Average Number", Units.NoUnits, SoftpanelResources.Methods.AverageHoldNumberPipe);
            // The average count and the average state are separate entries, one numeric and one
            // on/off.
            AddOnOffValue("Average State", SoftpanelResources.Methods.Averaging);

            // Ampl Range & IF Gain
            AddValue(MeasSetupUtils.GetIFGainValue(Data));
            // Pairs the IF gain value added just above with an auto/manual selector keyed
            // "IFGainAuto".
            AddAutoManualValue("IFGainAuto");

            // Packet
            AddPacketLabel();
            // Packet-type entries are added by a shared helper that appends to this instance, so
            // they appear right after the packet label.
            PacketTypeViewData.AddPacketTypeViewData(this);

            // auto couple
            AddValue(MeasSetupUtils.GetAutoCoupleValue(Data));

            // preset
            AddValue(MeasSetupUtils.GetPresetValue(Data, "Measurement Preset Immediate Action"));
        }

        /// <summary>
        /// Adds a static label keyed by the public PacketLabelForPanel constant, so other code can
        /// refer to the same entry by that key.
        /// </summary>
        private void AddPacketLabel()
        {
            var packetLabel = new LocalLabel(PacketLabelForPanel)
            {
                LabelFunc = SoftpanelResources.Methods.Packet
            };
            AddValue(packetLabel);
        }

        /// <summary>
        /// Adds the burst sync selector and six percentage markers. The editable state is split by
        /// radio standard. The output power start and stop markers are read-only in EDR, while the
        /// GFSK and DPSK markers are read-only in every standard except EDR. For example, with the
        /// radio set to BLE, only the output power markers can be edited; with EDR, only the GFSK
        /// and DPSK markers can.
        /// </summary>
        private void AddTxPowerViewData()
        {
            // Burst sync type has no modifier, so it stays editable for every radio standard.
            EnumParamValue burstSyncType = new EnumParamValue(Data, "BurstSyncType")
            {
                LabelFunc = SoftpanelResources.Methods.BurstSync
            };
            this.AddValue(burstSyncType);

            // Marker positions are shown and entered in percent, with a single-unit "%" converter
            // matching the Units.
            NumericParamValue startMarker = new NumericParamValue(Data, "OutputPowerStartMarker",null,true)
            {
                LabelFunc = SoftpanelResources.Methods.StartMarkerOutPower,
                Units = new Units("%"),
                Converter = new SingleUnitConverter("%"),
                Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = _radio.Value == BtModeStateFactory.RadioStd.EDR, _radio),
            };
            // The modifier reads `_radio.Value` each time it runs, so switching the radio standard
            // changes whether the marker can be edited.
            this.AddValue(startMarker);

            NumericParamValue stopMarker = new NumericParamValue(Data, "OutputPowerStopMarker", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.StopMarkerOutPower,
                Units = new Units("%"),
                Converter = new SingleUnitConverter("%"),
                Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = _radio.Value == BtModeStateFactory.RadioStd.EDR, _radio),
            };
            this.AddValue(stopMarker);

            // One variable is reused for the GFSK and DPSK markers. Each AddValue receives the
            // current object before the next reassignment, so all four entries are added.
            NumericParamValue gfskStartStopMarke = new NumericParamValue(Data, "GFSKStartMarker", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.StartMarkerGFSK,
                Units = new Units("%"),
                Converter = new SingleUnitConverter("%"),
                Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = _radio.Value != BtModeStateFactory.RadioStd.EDR, _radio),
            };
            // Unlike the output power markers, the GFSK and DPSK markers use `!=` EDR, so they are
            // read-only unless the radio is EDR.
            this.AddValue(gfskStartStopMarke);

            gfskStartStopMarke = new NumericParamValue(Data, "GFSKStopMarker", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.StopMarkerGFSK,
                Units = new Units("%"),
                Converter = new SingleUnitConverter("%"),
                Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = _radio.Value != BtModeStateFactory.RadioStd.EDR, _radio),
            };
            this.AddValue(gfskStartStopMarke);
            gfskStartStopMarke = new NumericParamValue(Data, "DPSKStartMarker", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.StartMarkerDPSK,
                Units = new Units("%"),
                Converter = new SingleUnitConverter("%"),
                Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = _radio.Value != BtModeStateFactory.RadioStd.EDR, _radio),
            };
            this.AddValue(gfskStartStopMarke);

            gfskStartStopMarke = new NumericParamValue(Data, "DPSKStopMarker", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.StopMarkerDPSK,
                Units = new Units("%"),
                Converter = new SingleUnitConverter("%"),
                Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = _radio.Value != BtModeStateFactory.RadioStd.EDR, _radio),
            };
            this.AddValue(gfskStartStopMarke);
        }

        /// <summary>
        /// Adds the limit test switch, all limit values, and the section labels that head them.
        /// Visibility is driven by the radio standard: EDR-only limits, limits shared by BDR and
        /// BLE, BDR-only drift limits per DH packet, and BLE-only drift limits. The section labels
        /// at the end use the same conditions, so each heading appears together with its group.
        /// </summary>
        private void AddLimitViewData()
        {
            // `dbm` holds units parsed from the percent terminations and `dbmConv` converts as
            // "%". Both are used only for the DEVM limits below.
            Units dbm = Units.ParseWithoutSemantics(UnitTerminations.PercentTerminations);
            SingleUnitConverter dbmConv = new SingleUnitConverter("%");

            // The limit test on/off entry has no modifier, so it stays visible for every radio
            // standard.
            var testState = new BooleanParamValue(Data,"LimitTestState")
            {
                InitLabelType = BoolLabelType.OnOff,
                LabelFunc = SoftpanelResources.Methods.LimitTest
            };
            AddValue(testState);

            // EDR-only limits start here: relative power, frequency offsets and DEVM. Each call to
            // EDRVisible creates its own modifier instance for that entry.
            AddNumericValueWithModifier("RelPowerUpper", UnitTerminations.DbUnits, SoftpanelResources.Methods.RelPwrUpper, EDRVisible());
            AddNumericValueWithModifier("RelPowerLower", UnitTerminations.DbUnits, SoftpanelResources.Methods.RelPwrLower, EDRVisible());
            AddNumericValueWithModifier("FreqOffsetWIUpper", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.InitialFreqUpper, EDRVisible());
            AddNumericValueWithModifier("FreqOffsetWILower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.InitialFreqLower, EDRVisible());
            AddNumericValueWithModifier("FreqOffsetWOUpper", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.BlockFreqUpper, EDRVisible());
            AddNumericValueWithModifier("FreqOffsetWOLower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.BlockFreqLower, EDRVisible());
            AddNumericValueWithModifier("TotalFreqOffsetUpper", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.TotalFreqUpper, EDRVisible());
            AddNumericValueWithModifier("TotalFreqOffsetLower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.TotalFreqLower, EDRVisible());
            // The DEVM limits pass the percent units and the percent converter. The other limits
            // pass no converter.
            AddNumericValueWithModifier("RmsDevmDQPSKUpper", dbm, SoftpanelResources.Methods.RmsDEvmDQpskUpper, EDRVisible(),dbmConv);
            AddNumericValueWithModifier("RmsDevmD8PSKUpper", dbm, SoftpanelResources.Methods.RmsDEvm8DpskUpper, EDRVisible(),dbmConv);
            AddNumericValueWithModifier("PeakDevmDQPSKUpper", dbm, SoftpanelResources.Methods.PeakDEvmDQpskUpper, EDRVisible(),dbmConv);
            AddNumericValueWithModifier("PeakDevmD8PSKUpper", dbm, SoftpanelResources.Methods.PeakDEvm8DpskUpper, EDRVisible(),dbmConv);
            AddNumericValueWithModifier("Pcnt99DevmDQPSKUpper", dbm, SoftpanelResources.Methods.DEvmDQpskUpper, EDRVisible(),dbmConv);
            AddNumericValueWithModifier("Pcnt99DevmD8PSKUpper", dbm, SoftpanelResources.Methods.DEvm8DpskUpper, EDRVisible(),dbmConv);
            // Limits shared by BDR and BLE start here. They are hidden only when the radio is EDR.
            AddNumericValueWithModifier("AvgPowerUpper", UnitTerminations.DbmOnlyUnits, SoftpanelResources.Methods.AverageUpper, BasicLEVisible());
            AddNumericValueWithModifier("AvgPowerLower", UnitTerminations.DbmOnlyUnits, SoftpanelResources.Methods.AverageLower, BasicLEVisible());
            AddNumericValueWithModifier("PeakPowerUpper", UnitTerminations.DbmOnlyUnits, SoftpanelResources.Methods.PeakUpper, BasicLEVisible());
            // Only this limit passes a label note function, so a null converter is given
            // explicitly to reach that trailing parameter.
            AddNumericValueWithModifier("PeakPowerRel", UnitTerminations.DbUnits, SoftpanelResources.Methods.RelPeakUpper, BasicLEVisible(), null, SoftpanelResources.Methods.RelPeakUpperBraced);
            // The modifiers on ICFTUpper and ICFTLower created here are replaced further down by
            // modifiers that also switch the label.
            AddNumericValueWithModifier("ICFTUpper", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.ICFTUpper, BasicLEVisible());
            AddNumericValueWithModifier("ICFTLower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.ICFTLower, BasicLEVisible());
            AddNumericValueWithModifier("DF1AvgUpper", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.f1AvgUpper, BasicLEVisible());
            AddNumericValueWithModifier("DF1AvgLower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.f1AvgLower, BasicLEVisible());
            AddNumericValueWithModifier("DF2MaxLower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.f2maxLower, BasicLEVisible());
            AddNumericValueWithModifier("DF2DF1RatioLower", Units.NoUnits, SoftpanelResources.Methods.f1f2AvgLower, BasicLEVisible());
            // BDR-only drift limits follow, one group each for DH1, DH3 and DH5. They share the
            // same label functions, and the DH section labels added later tell the groups apart.
            AddNumericValueWithModifier("DH1DriftUpper", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.FreqDriftUpper, BasicVisible());
            AddNumericValueWithModifier("DH1DriftLower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.FreqDriftLower, BasicVisible());
            AddNumericValueWithModifier("DH1DriftRateUpper", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.MaxDriftRateUpper, BasicVisible());
            AddNumericValueWithModifier("DH1DriftRateLower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.MaxDriftRateLower, BasicVisible());
            AddNumericValueWithModifier("DH3DriftUpper", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.FreqDriftUpper, BasicVisible());
            AddNumericValueWithModifier("DH3DriftLower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.FreqDriftLower, BasicVisible());
            AddNumericValueWithModifier("DH3DriftRateUpper", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.MaxDriftRateUpper, BasicVisible());
            AddNumericValueWithModifier("DH3DriftRateLower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.MaxDriftRateLower, BasicVisible());
            AddNumericValueWithModifier("DH5DriftUpper", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.FreqDriftUpper, BasicVisible());
            AddNumericValueWithModifier("DH5DriftLower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.FreqDriftLower, BasicVisible());
            AddNumericValueWithModifier("DH5DriftRateUpper", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.MaxDriftRateUpper, BasicVisible());
            AddNumericValueWithModifier("DH5DriftRateLower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.MaxDriftRateLower, BasicVisible());
            // BLE-only drift limits, reusing the drift label functions of the DH groups.
            AddNumericValueWithModifier("LEDriftUpper", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.FreqDriftUpper, LEVisible());
            AddNumericValueWithModifier("LEDriftLower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.FreqDriftLower, LEVisible());
            AddNumericValueWithModifier("LEDriftRateUpper", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.MaxDriftRateUpper, LEVisible());
            AddNumericValueWithModifier("LEDriftRateLower", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.MaxDriftRateLower,LEVisible());

            // label swiching for DH1,DH3,DH5,LE
            var icftUp = Values.SafeGetValue<ParamValue>("ICFTUpper");
            // Overwrites the modifier set when this entry was created. The new one keeps the same
            // non-EDR visibility and also switches the label. With BDR it shows ICFTUpper; with
            // BLE it shows FreqOffsetUpper; with EDR it is hidden.
            icftUp.Modifier = new ValueModifier<ParamValue>(pv =>
                                  {
                                      if (_radio.Value == BtModeStateFactory.RadioStd.BDR)
                                      {
                                          pv.LabelFunc = SoftpanelResources.Methods.ICFTUpper;
                                      }
                                      else
                                      {
                                          pv.LabelFunc = SoftpanelResources.Methods.FreqOffsetUpper;
                                      }

                                      // this will make the visibility of MeasuredFreqOffset and
                                      // ICFT different
                                      pv.IsVisible = _radio.Value != BtModeStateFactory.RadioStd.EDR;
                                  }, _radio);
            // Same replacement for the lower ICFT limit, using the matching lower label functions.
            var icftLow = Values.SafeGetValue<ParamValue>("ICFTLower");
            icftLow.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                if (_radio.Value == BtModeStateFactory.RadioStd.BDR)
                {
                    pv.LabelFunc = SoftpanelResources.Methods.ICFTLower;
                }
                else
                {
                    pv.LabelFunc = SoftpanelResources.Methods.FreqOffsetLower;
                }

                // this will make the visibility of MeasuredFreqOffset and
                // ICFT different
                pv.IsVisible = _radio.Value != BtModeStateFactory.RadioStd.EDR;
            }, _radio);
            // Section headings follow. Output power, frequency offset and modulation
            // characteristics headings are shown whenever the radio is not EDR, matching the
            // shared BDR/BLE limits.
            var outputPwrLabel = new LocalLabelEx("OutputPowerLabel")
            {
                LabelFunc = SoftpanelResources.Methods.OutputPower,
                Modifier = new ValueModifier<LocalLabelEx>(lb => lb.IsVisible = _radio.Value != BtModeStateFactory.RadioStd.EDR, _radio)
            };
            this.AddValue(outputPwrLabel);
            // The initial ICFTLong label is what shows before the modifier runs. The modifier then
            // chooses ICFTLong for BDR and FrequencyOffset otherwise, in line with the ICFT limit
            // entries.
            var freqOffsetLabel = new LocalLabelEx("ICFTLabel")
                                      {
                                          LabelFunc = SoftpanelResources.Methods.ICFTLong,
                                          Modifier = new ValueModifier<LocalLabelEx>(lb =>
                                          {
                                              if (_radio.Value == BtModeStateFactory.RadioStd.BDR)
                                              {
                                                  lb.LabelFunc = SoftpanelResources.Methods.ICFTLong;
                                              }
                                              else
                                              {
                                                  lb.LabelFunc = SoftpanelResources.Methods.FrequencyOffset;
                                              }

                                              // this will make the visibility of MeasuredFreqOffset and
                                              // ICFT different
                                              lb.IsVisible = _radio.Value != 
                                                             BtModeStateFactory.RadioStd.EDR;
                                          }, _radio)
                                      };
            this.AddValue(freqOffsetLabel);
            // The key string is used as written and must match wherever this label is looked up.
            var modCharLabel = new LocalLabelEx("ModCharaterLabel")
                                   {
                                       LabelFunc = SoftpanelResources.Methods.ModCharacter,
                                       Modifier = new ValueModifier<LocalLabelEx>(lb => lb.IsVisible = _radio.Value != BtModeStateFactory.RadioStd.EDR, _radio)
                                   };
            this.AddValue(modCharLabel);
            // The DH1, DH3 and DH5 headings are visible only for BDR, matching the BasicVisible
            // drift limits.
            var dh1Label = new LocalLabelEx("DH1Label")
                               {
                                   LabelFunc = SoftpanelResources.Methods.DH1,
                                   Modifier = new ValueModifier<LocalLabelEx>(lb => lb.IsVisible = _radio.Value == BtModeStateFactory.RadioStd.BDR, _radio)
                               };
            this.AddValue(dh1Label);
            var dh3Label = new LocalLabelEx("DH3Label")
                               {
                                   LabelFunc = SoftpanelResources.Methods.DH3,
                                   Modifier = new ValueModifier<LocalLabelEx>(lb => lb.IsVisible = _radio.Value == BtModeStateFactory.RadioStd.BDR, _radio)
                               };
            this.AddValue(dh3Label);
            var dh5Label = new LocalLabelEx("DH5Label")
                               {
                                   LabelFunc = SoftpanelResources.Methods.DH5,
                                   Modifier = new ValueModifier<LocalLabelEx>(lb => lb.IsVisible = _radio.Value == BtModeStateFactory.RadioStd.BDR, _radio)
                               };
            this.AddValue(dh5Label);
            // The LE reference heading is visible only for BLE, matching the LEVisible drift
            // limits.
            var leLabel = new LocalLabelEx("LeRefLabel")
                              {
                                  LabelFunc = SoftpanelResources.Methods.LERef,
                                  Modifier = new ValueModifier<LocalLabelEx>(lb => lb.IsVisible = _radio.Value == BtModeStateFactory.RadioStd.BLE, _radio)
                              };
            this.AddValue(leLabel);

            // The last three headings are visible only for EDR and cover the EDR frequency offset,
            // relative power and modulation accuracy limits.
            var offsetLabel = new LocalLabelEx("CarrierFreqStabilityLabel")
                                  {
                                      LabelFunc = SoftpanelResources.Methods.CarrFreqStability,
                                      Modifier = new ValueModifier<LocalLabelEx>(lb =>
                                      lb.IsVisible = _radio.Value == BtModeStateFactory.RadioStd.EDR, _radio)
                                  };
            this.AddValue(offsetLabel);

            var relTXPowerLabel = new LocalLabelEx("RelTXPowerLabel")
                                      {
                                          LabelFunc = SoftpanelResources.Methods.RelTxPower,
                                          Modifier = new ValueModifier<LocalLabelEx>(lb =>
                                          lb.IsVisible = _radio.Value == BtModeStateFactory.RadioStd.EDR, _radio)
                                      };
            this.AddValue(relTXPowerLabel);

            var modAccuracyLabel = new LocalLabelEx("EdrModAccLabel")
                                      {
                                          LabelFunc = SoftpanelResources.Methods.ModAccuracy,
                                          Modifier = new ValueModifier<LocalLabelEx>(lb =>
                                          lb.IsVisible = _radio.Value == BtModeStateFactory.RadioStd.EDR, _radio)
                                      };
            this.AddValue(modAccuracyLabel);
        }

        /// <summary>
        /// Returns a new modifier that shows an entry only when the radio standard is BDR. A new
        /// instance is created on each call, one per entry.
        /// </summary>
        private ValueModifier<ParamValue> BasicVisible()
        {
            return new ValueModifier<ParamValue>(pv => pv.IsVisible = _radio.Value == BtModeStateFactory.RadioStd.BDR, _radio);
        }

        /// <summary>
        /// Returns a new modifier that shows an entry only when the radio standard is BLE.
        /// </summary>
        private ValueModifier<ParamValue> LEVisible()
        {
            return new ValueModifier<ParamValue>(pv => pv.IsVisible = _radio.Value == BtModeStateFactory.RadioStd.BLE, _radio);
        }

        /// <summary>
        /// Returns a new modifier that shows an entry only when the radio standard is EDR.
        /// </summary>
        private ValueModifier<ParamValue> EDRVisible()
        {
            return new ValueModifier<ParamValue>(pv => pv.IsVisible = _radio.Value == BtModeStateFactory.RadioStd.EDR, _radio);
        }

        /// <summary>
        /// Returns a new modifier that shows an entry for any radio standard other than EDR, which
        /// covers both BDR and BLE.
        /// </summary>
        private ValueModifier<ParamValue> BasicLEVisible()
        {
            return new ValueModifier<ParamValue>(pv => pv.IsVisible = _radio.Value != BtModeStateFactory.RadioStd.EDR, _radio);
        }

        /// <summary>
        /// Adds a percent-or-unit numeric entry for a limit parameter, but only if the key resolves
        /// to a numeric parameter. All arguments after `units` are optional and are copied directly
        /// onto the new entry.
        /// </summary>
        private void AddNumericValueWithModifier(string key,
            Units units,
            Func<string> labelFunc = null,
            ValueModifier<ParamValue> modifier = null,
            ValueConverter converter = null,
            Func<string> labelNoteFunc = null)
        {
            // The `as` cast yields null when the lookup returns a parameter that is not numeric,
            // as well as when the lookup itself returns null.
            var nParam = Data[key] as INumericParameter;
            if (nParam == null)
            {
                // When the entry is skipped, no value is added under this key, so any later lookup
                // by this key (such as the ICFT lookups) finds no entry from this method.
                return;
            }

            // A null modifier leaves the entry's visibility unmanaged, and a null converter leaves
            // the default conversion in place.
            AddValue(new NumericParamValue(Data, key, null, true)
                         {
                             LabelFunc = labelFunc,
                             LabelNoteFunc = labelNoteFunc,
                             Units = units,
                             Modifier = modifier,
                             Converter = converter,
                         });
        }

        /// <summary>
        /// Adds the advanced options, whose editable states are complementary. IQ offset
        /// compensation can be edited only for EDR, while the hold result type can be edited for
        /// every standard except EDR.
        /// </summary>
        private void AddAdvanceViewData()
        {
            // iq offset comp
            var iqComp = new BooleanParamValue(Data, "IQCompensation")
            {
                InitLabelType = BoolLabelType.OnOff,
                LabelFunc = SoftpanelResources.Methods.IQOffsetComp,
                Modifier = new ValueModifier<ParamValue>(
                    pv =>
                    pv.IsReadOnly = _radio.Value != BtModeStateFactory.RadioStd.EDR, _radio),

            };
            this.AddValue(iqComp);
            var holdResult = new EnumParamValue(Data,"HoldResultType")
            {
                LabelFunc = SoftpanelResources.Methods.HoldResult,
                Modifier = new ValueModifier<ParamValue>(
                    pv =>
                    pv.IsReadOnly = _radio.Value == BtModeStateFactory.RadioStd.EDR, _radio)
            };
            this.AddValue(holdResult);
        }
        #endregion
    }
}
