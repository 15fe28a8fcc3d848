/*
 * Builds the parameters of an LTE EVM measurement setup view for advanced demodulation and DCI
 * decoding, and adds each one to the view's value collection. Every parameter is bound to
 * `_activeCcProvider`. Parameters that depend on another parameter get a `ValueModifier` lambda,
 * which sets `IsVisible` or `IsReadOnly` from a controlling value. That value is passed to the
 * modifier after the lambda, so the dependent follows it. Controlling values are created as locals
 * and captured by the lambdas. Both methods read `_direction`, `_txAntennaNum` and
 * `_modDlVisible`, so those must be assigned before either method runs. The first method also
 * stores the higher-order modulation switch in `_homEnabled`.
 */
namespace Xsa.Presentation
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.Lte;
    using Agilent.SA.Measurements.LteAdvEvm;
    using Agilent.SA.Types;

    using ResCatalog = Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Represents measurement setup view data for Advanced Evm (Evm)
    /// </summary>
    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
        /// <summary>
        /// Creates the equalizer training, symbol timing, higher-order modulation, PDSCH reference,
        /// EVM window and EVM minimization parameters, adding each controlling parameter before the
        /// parameters it governs.
        /// </summary>
        private void AddSyncFormatAdvDemodViewData()
        {
            // Looks up the uplink sync type already stored in `Values` instead of creating a new
            // one, so the training mode below follows the same instance; "ULSyncType" must
            // therefore be added before this method runs.
            EnumParamValue ulSyncType = this.Values.SafeGetValue<EnumParamValue>("ULSyncType");

            var eqTraining = new EnumParamValue(this._activeCcProvider, "DemodLTEEqTraining") 
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.EqTraining
            };

            // The `eqTraining` instance is both added to the view and captured by
            // `advOnlyModifier`, so the moving-average settings react to changes made through the
            // view.
            this.AddValue(eqTraining);

            // One modifier is shared by both moving-average parameters. They are shown only on the
            // downlink and are locked while training is Automatic. For example, downlink with
            // Automatic shows them greyed out, and uplink hides them whatever the training mode
            // is.
            ValueModifier<ParamValue> advOnlyModifier = new ValueModifier<ParamValue>(p =>
            {
                p.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.Downlink;
                p.IsReadOnly = (LteEqTraining)(ParamValue)eqTraining == LteEqTraining.Automatic;
            }, this._direction, eqTraining);

            // The same "RS" unit is given to both the display units and the converter, so entered
            // and shown values use one unit.
            this.AddValue(new NumericParamValue(this._activeCcProvider, "DemodLTEEqTrainingMovingAvgLength")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.EqTrainingMovingAvg,
                Units = new Units("RS"),
                Converter = new NumericConverter(new Units("RS")),
                Modifier = advOnlyModifier
            });            
            this.AddValue(new BooleanParamValue(this._activeCcProvider, "DemodLTEEqTrainingMovingAvg", null, BoolLabelType.OnOffLabel)
            {
                InitLabelType = BoolLabelType.NeitherLabels,
                Modifier = advOnlyModifier
            });
            // Reuses the class-level `_modDlVisible` modifier instead of building a new lambda, so
            // this toggle follows the same downlink visibility rule as other parameters that share
            // it.
            this.AddValue(new BooleanParamValue(this._activeCcProvider, "DemodLTENormalizeEqChanFreqResp", null, BoolLabelType.OnOffLabel)
            {
                InitLabelType = BoolLabelType.NeitherLabels,
                LabelFunc = ResCatalog.SoftpanelResources.Methods.DLEqTrainMimoChFreqNorm,
                Modifier =  this._modDlVisible
            });
            // Uplink-only training mode. It is locked when the uplink sync type is PilotTones and
            // editable for any other sync type, and `ulSyncType` is listed so the lock updates
            // when it changes.
            this.AddValue(new EnumParamValue(this._activeCcProvider, "DemodLTEEqTrainingMode")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.ULEqTrainingMode,
                Modifier = new ValueModifier<ParamValue>(p =>
                {
                    p.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.Uplink;
                    p.IsReadOnly = (LteCevmUlSyncType)(ParamValue)ulSyncType == LteCevmUlSyncType.PilotTones;
                }, this._direction, ulSyncType)
            });
            // Kept in a local so the symbol time adjustment below can be locked against it.
            var symTimeAdjMode = new EnumParamValue(this._activeCcProvider, "DemodLTESymTimeAdjMode")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.SymTimeAdjMode,
            };
            this.AddValue(symTimeAdjMode);
            // The percentage is editable only when the adjust mode is UserSpecified; every other
            // mode leaves it read-only.
            this.AddValue(new NumericParamValue(this._activeCcProvider, "DemodLTESymTimeAdjust")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.SymTimeAdjust,
                Units = UnitTerminations.PercentUnits,
                Converter = new NumericConverter(UnitTerminations.PercentUnits),
                Modifier = new ValueModifier<ParamValue>(p => 
                    p.IsReadOnly = (LteSymbolTimeAdj)(ParamValue)symTimeAdjMode != LteSymbolTimeAdj.UserSpecified, symTimeAdjMode),
            });

            // Kept in a field as well as added, so other members of the class can reach it.
            // Visibility depends only on the license check. The TDD flag passed to it is true when
            // the parent's name contains "TDD", and false for any other name.
            this._homEnabled = new BooleanParamValue(this._activeCcProvider, "DemodLTEHOMEnabled", null, BoolLabelType.OnOffLabel)
            {
                InitLabelType = BoolLabelType.NeitherLabels,
                LabelFunc = ResCatalog.SoftpanelResources.Methods.HOModulation,
                Modifier = new ValueModifier<ParamValue>(p => p.IsVisible = LteAdvEvmParamsChecker.IsLteAdvLicensed(Data.Parent.Name.Contains("TDD")))
            };
            this.AddValue(this._homEnabled);

            // Shown only when the license check passes and the link is downlink. Only `_direction`
            // is listed as a dependency, so the modifier is tied to direction changes.
            this.AddValue(new EnumParamValue(this._activeCcProvider, "DemodLTEPdschIqRefGenMode")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.PdschIqRef,
                Modifier = new ValueModifier<ParamValue>(p => p.IsVisible = LteAdvEvmParamsChecker.IsLteAdvLicensed(Data.Parent.Name.Contains("TDD")) &&
                (LteLinkType)(ParamValue)this._direction == LteLinkType.Downlink, this._direction)
            });

            // Kept in a local because the window length in samples is locked against it.
            var evmWindowLengthMode = new EnumParamValue(this._activeCcProvider, "DemodLTEEvmWindowLengthMode")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.EvmWindowLengthMode,
            };
            this.AddValue(evmWindowLengthMode);
            // The sample count is read-only while the mode is AutoOptimize. With any other mode it
            // can be edited directly in "samples" units.
            this.AddValue(new NumericParamValue(this._activeCcProvider, "DemodLTEEvmWindowLengthSamp")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.EvmWindowLengthSamp,
                Units = new Units("samples"),
                Converter = new NumericConverter(new Units("samples")),
                Modifier = new ValueModifier<ParamValue>(p =>
                    p.IsReadOnly = (LteEvmWindowLength)(ParamValue)evmWindowLengthMode == LteEvmWindowLength.AutoOptimize, evmWindowLengthMode)
            });

            // Controls five minimization toggles: timing, frequency, amplitude, IQ offset and IQ
            // imbalance. Each toggle is read-only while this value is Auto.
            var epv = new EnumParamValue(this._activeCcProvider, "DemodLTEEVMMinimization")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.EvmMinimization,
            };
            this.AddValue(epv);

            this.AddValue(new BooleanParamValue(this._activeCcProvider, "DemodLTEEVMMinimizationTiming", null, BoolLabelType.OnOffLabel)
            {
                InitLabelType = BoolLabelType.NeitherLabels,
                LabelFunc = ResCatalog.SoftpanelResources.Methods.EvmMinimizationTiming,
                Modifier = new ValueModifier<ParamValue>(p => p.IsReadOnly = (LteEvmMinimization)(ParamValue)epv == LteEvmMinimization.Auto, epv)
            });
            this.AddValue(new BooleanParamValue(this._activeCcProvider, "DemodLTEEVMMinimizationFreq", null, BoolLabelType.OnOffLabel)
            { 
                InitLabelType = BoolLabelType.NeitherLabels,
                LabelFunc = ResCatalog.SoftpanelResources.Methods.EvmMinimizationFreq,
                Modifier = new ValueModifier<ParamValue>(p => p.IsReadOnly = (LteEvmMinimization)(ParamValue)epv == LteEvmMinimization.Auto, epv)
            });
            this.AddValue(new BooleanParamValue(this._activeCcProvider, "DemodLTEEVMMinimizationAmp", null, BoolLabelType.OnOffLabel)
            {
                InitLabelType = BoolLabelType.NeitherLabels,
                LabelFunc = ResCatalog.SoftpanelResources.Methods.EvmMinimizationAmp,
                Modifier = new ValueModifier<ParamValue>(p => p.IsReadOnly = (LteEvmMinimization)(ParamValue)epv == LteEvmMinimization.Auto, epv)
            });

            // Built only so the IQ offset modifier can read the carrier bandwidth; it is not
            // passed to `AddValue` here.
            var ccBandwidth = new EnumParamValue(this._activeCcProvider, "DemodLTEBW");
            // The only minimization toggle with its own visibility rule as well as the shared Auto
            // lock. It lists `epv`, `_direction` and `ccBandwidth`, so a change to any of them
            // re-evaluates it.
            this.AddValue(new BooleanParamValue(this._activeCcProvider, "DemodLTEEVMMinimizationIQOffset", null, BoolLabelType.OnOffLabel)
            {
                InitLabelType = BoolLabelType.NeitherLabels,
                LabelFunc = ResCatalog.SoftpanelResources.Methods.EvmMinimizationIqOffset,
                Modifier = new ValueModifier<ParamValue>(p =>
                {
                    // `&&` binds tighter than `||`, so uplink always shows the toggle, while
                    // downlink shows it only when the bandwidth is `_50_M`. For example, downlink
                    // with any other bandwidth hides it.
                    p.IsVisible = (LteLinkType)this._direction.Value == LteLinkType.Uplink || (LteLinkType)this._direction.Value == LteLinkType.Downlink && (LteBWType)(ParamValue)ccBandwidth == LteBWType._50_M;
                    p.IsReadOnly = (LteEvmMinimization)(ParamValue)epv == LteEvmMinimization.Auto;
                }, epv, this._direction, ccBandwidth)
            });
            this.AddValue(new BooleanParamValue(this._activeCcProvider, "DemodLTEEVMMinimizationIQImb", null, BoolLabelType.OnOffLabel)
            {
                InitLabelType = BoolLabelType.NeitherLabels,
                LabelFunc = ResCatalog.SoftpanelResources.Methods.EvmMinimizationIqImb,
                Modifier = new ValueModifier<ParamValue>(p => p.IsReadOnly = (LteEvmMinimization)(ParamValue)epv == LteEvmMinimization.Auto, epv)
            });
            
        }

        /// <summary>
        /// Creates the DCI format detection, transmission-mode include, uplink bandwidth, RNTI
        /// range and PUSCH PMI report layer parameters.
        /// </summary>
        private void AddRntiDciDecodeViewData()
        {
            // Layers 1 and 2 are locked when there is exactly One transmit antenna and are
            // editable for every other antenna count. Because `_txAntennaNum` is listed, the lock
            // follows antenna changes.
            var txAntModifier = new ValueModifier<ParamValue>(p =>
            {
                p.IsReadOnly = (LteNumTxAntenna)(ParamValue)this._txAntennaNum == LteNumTxAntenna.One;
            }, this._txAntennaNum);

            var fmt2Modifier = new ValueModifier<ParamValue>(p =>
            {
                // Layers 3 and 4 are editable only with Four transmit antennas. Every other
                // antenna count, One included, keeps them read-only.
                p.IsReadOnly = (LteNumTxAntenna)(ParamValue)this._txAntennaNum != LteNumTxAntenna.Four;
            }, this._txAntennaNum);

            // The single local `en` is reassigned for each enum parameter. This is safe because
            // each instance is passed to `AddValue` before the variable is overwritten.
            var en = new EnumParamValue(this._activeCcProvider, "DemodLTEDciFormat1Format1ADetect")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.DciFormat1Format1ADetect,
            };
            this.AddValue(en);

            // The transmission-mode include parameters for TM1 through TM9 have no modifier, so
            // their visibility and read-only state are left at whatever the parameter type
            // defaults to.
            en = new EnumParamValue(this._activeCcProvider, "TM1Include")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.TM1Include,
            };
            this.AddValue(en);

            en = new EnumParamValue(this._activeCcProvider, "TM2Include")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.TM2Include,
            };
            this.AddValue(en);

            en = new EnumParamValue(this._activeCcProvider, "TM3Include")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.TM3Include,
            };
            this.AddValue(en);

            en = new EnumParamValue(this._activeCcProvider, "TM4Include")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.TM4Include,
            };
            this.AddValue(en);

            en = new EnumParamValue(this._activeCcProvider, "TM5Include")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.TM5Include,
            };
            this.AddValue(en);

            en = new EnumParamValue(this._activeCcProvider, "TM6Include")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.TM6Include,
            };
            this.AddValue(en);

            en = new EnumParamValue(this._activeCcProvider, "TM7Include")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.TM7Include,
            };
            this.AddValue(en);

            en = new EnumParamValue(this._activeCcProvider, "TM8Include")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.TM8Include,
            };
            this.AddValue(en);

            en = new EnumParamValue(this._activeCcProvider, "TM9Include")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.TM9Include,
            };
            this.AddValue(en);

            en = new EnumParamValue(this._activeCcProvider, "DemodLTEULBWForDciDecoding")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.ULBWForDciDecoding,
            };
            this.AddValue(en);

            // The RA-RNTI minimum and maximum share the generic MinValue and MaxValue labels with
            // the TPC-RNTI pair below. Only their parameter keys tell the four apart. Unlike the
            // numeric values in the method above, they get `Units.NoUnits` and no converter.
            var np = new NumericParamValue(this._activeCcProvider, "DemodLTERaRntiRangeMinVal")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.MinValue,
                Units = Units.NoUnits
            };
            this.AddValue(np);
            np = new NumericParamValue(this._activeCcProvider, "DemodLTERaRntiRangeMaxVal")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.MaxValue,
                Units = Units.NoUnits,
            };
            this.AddValue(np);

            // The TPC-RNTI pair is registered the same way as the RA-RNTI pair.
            np = new NumericParamValue(this._activeCcProvider, "DemodLTETpcRntiRangeMinVal")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.MinValue,
                Units = Units.NoUnits,
            };
            this.AddValue(np);
            np = new NumericParamValue(this._activeCcProvider, "DemodLTETpcRntiRangeMaxVal")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.MaxValue,
                Units = Units.NoUnits,
            };
            this.AddValue(np);

            // The PMI report values for layers 1 and 2 use `txAntModifier`.
            np = new NumericParamValue(this._activeCcProvider, "DemodLTEDciFmt2PuschPmiReport1Layer")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.Layer1,
                Units = Units.NoUnits,
                Modifier = txAntModifier,
            };
            this.AddValue(np);
            np = new NumericParamValue(this._activeCcProvider, "DemodLTEDciFmt2PuschPmiReport2Layer")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.Layer2,
                Units = Units.NoUnits,
                Modifier = txAntModifier
            };
            this.AddValue(np);
            // The PMI report values for layers 3 and 4 use `fmt2Modifier`, so with Two antennas
            // layers 1 and 2 are editable while layers 3 and 4 stay read-only.
            np = new NumericParamValue(this._activeCcProvider, "DemodLTEDciFmt2PuschPmiReport3Layer")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.Layer3,
                Units = Units.NoUnits,
                Modifier = fmt2Modifier
            };
            this.AddValue(np);
            np = new NumericParamValue(this._activeCcProvider, "DemodLTEDciFmt2PuschPmiReport4Layer")
            {
                LabelFunc = ResCatalog.SoftpanelResources.Methods.Layer4,
                Units = Units.NoUnits,
                Modifier = fmt2Modifier
            };
            this.AddValue(np);                      

        }
    }    
}
