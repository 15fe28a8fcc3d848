/*
 * Builds the measurement bar's annotation text and the editable setting values for averaging,
 * compatibility emulation, phase noise optimization and IF gain. Each Add method first checks that
 * its backing parameter fields are present, and some also check that their key is not listed in
 * ValuesInfo.ExcludeKeys. It then registers a ComputedValue annotation whose GetFunction builds
 * the display text, followed by the param values used to edit the same settings. The parameter
 * fields and ValuesInfo (KeyMap, ExcludeKeys, LabelFuncs, EnumTypes) are state shared across the
 * class. When a setting's auto flag is off, several annotations switch to a hash variant of their
 * label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Keysight.XFramework.Common;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Graph;
using Keysight.XFramework.Presentation;
using Agilent.SA.Utils;
using Xsa.Presentation.Utils;
using Agilent.SA.Types;
using Agilent.SA.GPSA;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Measurements.TxSpur;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// presentation ViewData class for the prototype Xsa measurement
    /// </summary>
    public partial class MeasBarViewData : ViewData
    {
        #region Average
        /// <summary>
        /// Adds the average type annotation and an editable average type value, but only when
        /// _averageType exists. AddAverage calls it only when _averageTypeAuto also exists, yet the
        /// null checks here let it run without the auto flag.
        /// </summary>
        protected virtual void AddAverageTypeAnnotation()
        {
            // Always add annotation - it should be same as average type, unless auto is turned off
            if (this._averageType != null)
            {
                // The annotation is built over _averageType, and its text comes from
                // GetAverageType.
                ComputedValue<string> annotation = new ComputedValue<string>(this.Data, AverageTypeAnnotationKey, true, _averageType);
                annotation.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_AvgType();
                annotation.GetFunction = GetAverageType;
                // The modifier is given both _averageType and _averageTypeAuto, and picks the hash
                // label whenever auto is off. If _averageTypeAuto is null, the label keeps the
                // plain form set just above.
                annotation.Modifier = new ValueModifier<ComputedValue<string>>(
                    (cv) =>
                    {
                        if (this._averageTypeAuto != null)
                        {
                            if (_averageTypeAuto.Value)
                            {
                                cv.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_AvgType();
                            }
                            else
                            {
                                cv.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_AvgTypeHash();
                            }
                        }
                        return;
                    },
                    this._averageType, this._averageTypeAuto);
                this.AddValue(annotation);

                // if the key map doesn't have an Average Type key, then use the AverageStateFactory to make one
                if (!this.ValuesInfo.EnumTypes.ContainsKey("Average Type"))
                {
                    this.AddValue(MeasSetupUtils.GetAverageStateFactoryAverageTypeValue(this.Data));
                }
                else
                {
                    Type eType = ValuesInfo.EnumTypes["Average Type"];
                    EnumParamValue averageType = new EnumParamValue(_averageType, ValuesInfo.EnumTypeLists["Average Type"]);
                    averageType.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AverageTypeLong();
                    this.AddValue(averageType);
                }
            }
        }

        /// <summary>
        /// Holds the average hold annotation so other code can reach it. It stays null until
        /// AddAverageHold passes every one of its checks.
        /// </summary>
        protected internal ResultValueEx AverageHoldAnnotation { get; set; }

        /// <summary>
        /// Adds the Avg/Hold counter annotation and the average number value. It does nothing when
        /// KeyMap is null or empty, when any of the four averaging fields is null, or when "Average
        /// Number" is excluded.
        /// </summary>
        protected virtual void AddAverageHold()
        {
            if (this.ValuesInfo.KeyMap == null || this.ValuesInfo.KeyMap.Count == 0)
                return;

            if (this._averageCounter != null && this._averageNumber != null && this._averageState != null &&
                this._counterSurpassed != null && !this.ValuesInfo.ExcludeKeys.Contains("Average Number"))
            {
                ResultValueEx rv = new ResultValueEx(AverageHoldAnnotationKey);
                rv.GetFunction = GetAverageHold;
                // The hold annotation is visible only while averaging is on. It is re-evaluated
                // against _averageState.
                rv.Modifier = new ValueModifier<ResultValueEx>((v) => { v.IsVisible = _averageState.Value; }, this._averageState);
                AverageHoldAnnotation = rv;
                this.AddValue(AverageHoldAnnotation);

                // WLAN builds the number value directly from _averageNumber with a burst-number
                // label. Other measurements resolve "Average Number" through KeyMap and take its
                // label from LabelFuncs, so that key is needed there.
                if (this._isWlan)
                {
                    NumericParamValue avgNum = new NumericParamValue(this._averageNumber);
                    avgNum.LabelFunc = () => SoftpanelResources.Methods.AvgBurstNumber();
                    this.AddValue(avgNum);
                }
                else
                {
                    this.AddValue(new NumericParamValue(Data, "Average Number", this.ValuesInfo.KeyMap, true) { LabelFunc = this.ValuesInfo.LabelFuncs["Average Number"] });
                }
            }
        }

        /// <summary>
        /// Adds the averaging on/off toggle with a shortened label unless "Average State" is
        /// excluded. _averageState is not null-checked here.
        /// </summary>
        protected virtual void AddAverageState()
        {
            if (!this.ValuesInfo.ExcludeKeys.Contains("Average State"))
            {
                BooleanParamValue avg = new BooleanParamValue(this._averageState);
                avg.InitLabelType = BoolLabelType.Shortened;
                avg.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Averaging();
                this.AddValue(avg);
            }
        }

        /// <summary>
        /// Runs in a fixed order: hold counter, averaging toggle, then the type annotation and its
        /// auto toggle. The type annotation is added only when both the type and the auto flag
        /// exist.
        /// </summary>
        protected virtual void AddAverage()
        {
            this.AddAverageHold();
            this.AddAverageState();

            if (this._averageType != null && this._averageTypeAuto != null)
            {
                this.AddAverageTypeAnnotation();
                BooleanParamValue avgTAuto = new BooleanParamValue(this._averageTypeAuto) { InitLabelType = BoolLabelType.Expanded };
                // Changing the auto toggle finds the type annotation by key and swaps its label
                // between plain and hash. This mirrors the annotation's own modifier. SafeGetValue
                // may return null, and then nothing changes.
                avgTAuto.OnChange = () =>
                {
                    var cvAvg = this.SafeGetValue<ComputedValue<string>>(AverageTypeAnnotationKey);
                    if (cvAvg != null && this._averageTypeAuto != null)
                    {
                        if (_averageTypeAuto.Value)
                        {
                            cvAvg.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_AvgType();
                        }
                        else
                        {
                            cvAvg.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_AvgTypeHash();
                        }
                    }
                };
                this.AddValue(avgTAuto);
            }
        }

        /// <summary>
        /// Maps the current average type to its annotation text. Values other than LogPower,
        /// PowerRms and Voltage have no case, so they return an empty string. The caller must make
        /// sure _averageType is non-null, because it is dereferenced without a check.
        /// </summary>
        public virtual string GetAverageType()
        {
            string annot = string.Empty;

            switch ((AverageType)this._averageType.Value)
            {
                case AverageType.LogPower:
                    annot = SoftpanelResources.LogPower;
                    break;
                case AverageType.PowerRms:
                    annot = SoftpanelResources.PowerRMS;
                    break;
                case AverageType.Voltage:
                    annot = SoftpanelResources.Voltage;
                    break;
            }

            return annot;
        }

        /// <summary>
        /// Builds the hold counter text from the measurement's own averaging state rather than the
        /// view's fields. It returns an empty string when Measurement is not an IMeasurement, and a
        /// single space when averaging is off.
        /// </summary>
        protected virtual string GetAverageHold()
        {
            string avgHoldAnnot = GetAverageHoldAnnot();
            IMeasurement meas = Measurement as IMeasurement;

            if (meas == null)
                return string.Empty;

            string avgHold = " ";

            if (!meas.AverageState.Value)
                return avgHold;

            // Three forms follow. With the prefix P and a hold value formatted as 10: a surpassed
            // counter gives "P:>10", a counter of 0 gives "P: --/10", and a counter of 5 gives "P:
            // 5/10".
            string avgValueAsString = Agilent.SA.Measurements.Averaging.GetAvgHoldValueAsString(meas);
            if (meas.IsCounterSurpassed)
                avgHold = avgHoldAnnot + ":>" + avgValueAsString;
            else if (meas.AverageCounter.Value == 0)
                avgHold = avgHoldAnnot + ": --/" + avgValueAsString;
            else
                avgHold = avgHoldAnnot + ": " + meas.AverageCounter.Value + "/" + avgValueAsString;

            return avgHold;
        }

        /// <summary>
        /// Picks the counter prefix, which is the burst form for WLAN and the hold form otherwise.
        /// GetAverageHold uses it for the annotation text.
        /// </summary>
        protected virtual string GetAverageHoldAnnot()
        {
            if (!_isWlan)
                return SoftpanelResources.AvgHoldPipe;  //Avg/Hold
            else
                return SoftpanelResources.AvgBurst;  // Avg/Burst
        }
        #endregion

        #region Compat

        /// <summary>
        /// Adds the legacy emulation annotation and a selector for it when _rlbcCompat exists. The
        /// selector's dictionary lists the ten modes it offers, each with its own resource label.
        /// Its keys should match the cases in GetCompat.
        /// </summary>
        protected void AddRLBCCompat()
        {
            if (_rlbcCompat != null)
            {
                ComputedValue<string> rlbcAnnot = new ComputedValue<string>(this.Data, RLBCCompatAnnotationKey, true, _rlbcCompat);
                rlbcAnnot.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Compat();
                rlbcAnnot.GetFunction = GetCompat;
                this.AddValue(rlbcAnnot);

                EnumParamValue rlbcCompatValue = new EnumParamValue(_rlbcCompat, new Dictionary<object, LabelProvider>()
                {
                    {LegacyEmulationMode.PE4,  new LabelProvider(()=>Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.HP8560E())},
                    {LegacyEmulationMode.PE5,  new LabelProvider(()=> Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.HP8561E())},
                    {LegacyEmulationMode.PE6,  new LabelProvider(()=> Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.HP8562E())},
                    {LegacyEmulationMode.PE7,  new LabelProvider(()=> Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.HP8563E())},
                    {LegacyEmulationMode.PE8,  new LabelProvider(()=> Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.HP8564E())},
                    {LegacyEmulationMode.PE9,  new LabelProvider(()=> Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.HP8565E())},
                    {LegacyEmulationMode.PG1,  new LabelProvider(()=> Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.HP8566A())},
                    {LegacyEmulationMode.PG3,  new LabelProvider(()=> Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.HP8566B())},
                    {LegacyEmulationMode.PG2,  new LabelProvider(()=> Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.HP8568A())},
                    {LegacyEmulationMode.PG4,  new LabelProvider(()=> Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.HP8568B())}
                });
                rlbcCompatValue.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RlbcEmulationMode();
                this.AddValue(rlbcCompatValue);
            }
        }

        /// <summary>
        /// Maps each of the ten emulation modes to its resource text. Any other value shows the
        /// literal "Unsupported". _rlbcCompat must be non-null, because only AddRLBCCompat checks
        /// for null.
        /// </summary>
        public string GetCompat()
        {
            string annot = string.Empty;

            switch ((LegacyEmulationMode)_rlbcCompat.Value)
            {
                case LegacyEmulationMode.PE4:
                    annot = SoftpanelResources.HP8560E;
                    break;
                case LegacyEmulationMode.PE5:
                    annot = SoftpanelResources.HP8561E;
                    break;
                case LegacyEmulationMode.PE6:
                    annot = SoftpanelResources.HP8562E;
                    break;
                case LegacyEmulationMode.PE7:
                    annot = SoftpanelResources.HP8563E;
                    break;
                case LegacyEmulationMode.PE8:
                    annot = SoftpanelResources.HP8564E;
                    break;
                case LegacyEmulationMode.PE9:
                    annot = SoftpanelResources.HP8565E;
                    break;
                case LegacyEmulationMode.PG1:
                    annot = SoftpanelResources.HP8566A;
                    break;
                case LegacyEmulationMode.PG3:
                    annot = SoftpanelResources.HP8566B;
                    break;
                case LegacyEmulationMode.PG2:
                    annot = SoftpanelResources.HP8568A;
                    break;
                case LegacyEmulationMode.PG4:
                    annot = SoftpanelResources.HP8568B;
                    break;
                default:
                    annot = "Unsupported";
                    break;
            }

            return annot;
        }

        /// <summary>
        /// Same pattern as AddRLBCCompat, but for _scpiCompat. The selector offers four FSPRLCType
        /// choices, and its title reuses the RlbcEmulationMode label.
        /// </summary>
        protected void AddSCPICompat()
        {
            if (_scpiCompat != null)
            {
                ComputedValue<string> scpiAnnot = new ComputedValue<string>(this.Data, SCPICompatAnnotationKey, true, _scpiCompat);
                scpiAnnot.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Compat();
                scpiAnnot.GetFunction = GetScpiCompat;
                this.AddValue(scpiAnnot);

                EnumParamValue scpiCompatValue = new EnumParamValue(_scpiCompat, new Dictionary<object, LabelProvider>()
                {
                    {FSPRLCType.ESU1,  new LabelProvider(()=>Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ESU1())},
                    {FSPRLCType.FSE,  new LabelProvider(()=> Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.FSE())},
                    {FSPRLCType.FSP,  new LabelProvider(()=> Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.FSP())},
                    {FSPRLCType.FSU,  new LabelProvider(()=> Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.FSU())},
                });
                scpiCompatValue.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RlbcEmulationMode();
                this.AddValue(scpiCompatValue);
            }
        }

        /// <summary>
        /// Returns fixed literal text rather than resources for each handled FSPRLCType, and
        /// "Unsupported" for anything else. FSL has a case here but is not one of the choices
        /// AddSCPICompat offers.
        /// </summary>
        public string GetScpiCompat()
        {
            string annot = string.Empty;

            switch ((FSPRLCType)_scpiCompat.Value)
            {
                case FSPRLCType.ESU1:
                    annot = "R&S ESU";
                    break;
                case FSPRLCType.FSE:
                    annot = "R&S FSE";
                    break;
                case FSPRLCType.FSP:
                    annot = "R&S FSP";
                    break;
                case FSPRLCType.FSU:
                    annot = "R&S FSU";
                    break;
                case FSPRLCType.FSL:
                    annot = "R&S FSL";
                    break;
                default:
                    annot = "Unsupported";
                    break;
            }

            return annot;
        }

        #endregion
        #region OptPhaseNoise

        /// <summary>
        /// Holds the phase noise annotation. UpdatePhaseNoiseOpt changes its label, so it must be
        /// set before that method runs with _phNoiseAuto present.
        /// </summary>
        protected internal ComputedValue<string> PhaseAnnotation { get; set; }

        /// <summary>
        /// Adds the phase noise optimization annotation, the option value and the optional auto
        /// toggle. It returns early if the key is excluded, and adds nothing unless phase is
        /// allowed and _phNoiseOpt exists.
        /// </summary>
        protected void AddPhaseNoiseOpt()
        {
            if (this.ValuesInfo.ExcludeKeys.Contains(PhaseAnnotationKey))
                return;

            if (_phaseAllowed && _phNoiseOpt != null)
            {
                // The annotation is built over both the auto flag and the option setting, so
                // either one may affect its text.
                PhaseAnnotation = new ComputedValue<string>(this.Data, PhaseAnnotationKey, true, _phNoiseAuto, _phNoiseOpt);
                PhaseAnnotation.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_PNO();
                PhaseAnnotation.GetFunction = UpdatePhaseNoiseOpt;
                this.AddValue(PhaseAnnotation);
                this.AddValue(PhaseNoiseOptimizationUtils.GetPhaseNoiseOptValue(Data));

                if (this._phNoiseAuto != null)
                {
                    this.AddValue(new BooleanParamValue(_phNoiseAuto, BoolLabelType.Expanded));
                }
            }
        }

        /// <summary>
        /// Returns a single space when phase is not allowed. Otherwise it sets the annotation label
        /// as a side effect and returns the text for the current option. _inputPort.Value is cast
        /// without a null check, so _inputPort must exist whenever phase is allowed.
        /// </summary>
        protected virtual string UpdatePhaseNoiseOpt()
        {
            string phaseOptText = " ";

            if (true == this._phaseAllowed)
            {
                SignalInput inputPort = (SignalInput)this._inputPort.Value;

                if (_phNoiseAuto != null)
                {
                    if (_phNoiseAuto.Value)
                    {
                        this.PhaseAnnotation.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_PNO();
                    }
                    else
                    {
                        this.PhaseAnnotation.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_PNOHash();
                    }
                }

                // The "LOMapping" entry is cast straight to ILoMapping, so it must exist in the
                // platform database with that type. Its HasSpurAvoidance flag decides the next
                // texts.
                ILoMapping loMapping = (ILoMapping)this._platformDatabase["LOMapping"];
                bool hasSpurAvoidance = loMapping.HasSpurAvoidance;
                switch ((PhNoiseOptSetting)this._phNoiseOpt.Value)
                {
                    case PhNoiseOptSetting.FreqStepScaleUp:
                        phaseOptText = SoftpanelResources.Fast;
                        break;
                    case PhNoiseOptSetting.BalancedPerformance:
                        // The Balanced and BestClose texts trade places with spur avoidance. With
                        // it, BalancedPerformance shows the balanced text and BestClose the
                        // best-close text. Without it, the two are swapped.
                        phaseOptText = hasSpurAvoidance ? SoftpanelResources.PhNoiseOpt_Balanced : SoftpanelResources.AnnotBar_BestClose;
                        break;
                    case PhNoiseOptSetting.BestClose:
                        phaseOptText = hasSpurAvoidance ? SoftpanelResources.AnnotBar_BestClose : SoftpanelResources.PhNoiseOpt_Balanced;
                        break;
                    case PhNoiseOptSetting.BestSpur:
                        phaseOptText = SoftpanelResources.PhNoiseOpt_BestSpurs;
                        break;
                    // BestWide and any unlisted value both show the best-wide text.
                    case (PhNoiseOptSetting.BestWide):
                    default:
                        phaseOptText = SoftpanelResources.AnnotBar_BestWide;
                        break;
                }
            }

            return phaseOptText;
        }

        #endregion

        #region If Gain

        /// <summary>
        /// Holds the IF gain annotation created by AddIfGain. It stays null when the key is
        /// excluded or attenuation is unavailable.
        /// </summary>
        protected internal ComputedValue<string> IfGainAnnotation { get; set; }

        /// <summary>
        /// Adds the IF gain annotation and exactly one IF gain control, plus the auto toggle when
        /// it exists.
        /// </summary>
        protected void AddIfGain()
        {
            if (this.ValuesInfo.ExcludeKeys.Contains(IfGainAnnotationKey))
            {
                return;
            }

            // only add for applications with attenuation
            if (!AmplitudePanelUtils.IsAttenuationAvailable(this.Measurement.DataDictionary))
            {
                return;
            }

            // The annotation is built over all six IF gain and input fields, so a change to any of
            // them can affect the text GetIfGain produces.
            this.IfGainAnnotation = new ComputedValue<string>(this.Data, IfGainAnnotationKey, true, this._ifGainAuto, this._ifGain,
                                                                this._ifGainState, this._ifGainLevel, this._ifGainValue, this._inputPort);
            this.IfGainAnnotation.GetFunction = GetIfGain;
            this.AddValue(this.IfGainAnnotation);

            // The control is chosen by the first non-null field among _ifGain, _ifGainState and
            // _ifGainLevel. GetIfGain follows the same order, so the annotation and the control
            // always describe the same setting.
            if (this._ifGain != null)
            {
                this.AddValue(MeasSetupUtils.GetIFGainValue(Data));
            }
            else if (this._ifGainState != null)
            {
                // The state control offers three fixed choices in the order Auto, Low, High,
                // resolved through KeyMap under "IfGainState".
                EnumParamValue ifgainState = new EnumParamValue(this.Data, "IfGainState", new List<object> { AutoIfGainState.Auto, AutoIfGainState.Low, AutoIfGainState.High }, this.ValuesInfo.KeyMap);
                ifgainState.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_IfGain();
                this.AddValue(ifgainState);
            }
            else if (this._ifGainLevel != null)
            {
                EnumParamValue ifgainLevel = new EnumParamValue(this.Data, "IfGainLevel", null, this.ValuesInfo.KeyMap);
                ifgainLevel.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_IfGain();
                this.AddValue(ifgainLevel);

                // The numeric "Other" gain value is shown only while the level is
                // IfGainState.Other. The modifier is tied to _ifGainLevel so that visibility can
                // follow level changes.
                NumericParamValue otherIfGain = new NumericParamValue(this.Data, "IfGainValue", this.ValuesInfo.KeyMap, true);
                otherIfGain.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.OtherIfGain();
                otherIfGain.Modifier = new ValueModifier<ParamValue>(v => { v.IsVisible = (Agilent.SA.Measurements.WlanEvm.IfGainState)_ifGainLevel.Value == Agilent.SA.Measurements.WlanEvm.IfGainState.Other; }, _ifGainLevel);
                this.AddValue(otherIfGain);
            }


            if (this._ifGainAuto != null)
            {
                this.AddValue(new BooleanParamValue(this._ifGainAuto, BoolLabelType.Expanded));
            }
        }

        /// <summary>
        /// Returns an empty string for external mixing and when RF input power ranging is
        /// available. Only the remaining case builds a "label: value" string. _inputPort must be
        /// non-null, because its value is cast directly.
        /// </summary>
        protected virtual string GetIfGain()
        {
            string annot = string.Empty;
            SignalInput inputPort = (SignalInput)this._inputPort.Value;

            if (inputPort == SignalInput.ExternalMixing)
            {
                annot = string.Empty;
            }
            else if (!Agilent.SA.Utils.IoUtils.RFInputPowerRangingAvailable)
            {
                StringBuilder autoIfGainAnnot = new StringBuilder();

                if (this._ifGainAuto != null)
                {
                    // The hash label marks manual mode, for example "label-hash: High" when auto
                    // is off and _ifGain is true.
                    if (this._ifGainAuto.Value)
                        autoIfGainAnnot.Append(SoftpanelResources.AnnotBar_IfGain);
                    else
                        autoIfGainAnnot.Append(SoftpanelResources.AnnotBar_IfGainHash);
                    autoIfGainAnnot.Append(": ");

                    // If none of the three IF gain fields exists, the text ends right after the
                    // colon and space.
                    if (this._ifGain != null)
                    {
                        autoIfGainAnnot.Append(this.GetIfGainAnnot());
                    }
                    else if (this._ifGainState != null)
                    {
                        autoIfGainAnnot.Append(this.GetIfGainStateAnnot());
                    }
                    else if (this._ifGainLevel != null)
                    {
                        autoIfGainAnnot.Append(this.GetIfGainLevelAnnot());
                    }
                }
                else
                {
                    // With no auto flag at all, the text is always the plain label followed by the
                    // low text.
                    autoIfGainAnnot.Append(SoftpanelResources.AnnotBar_IfGain);
                    autoIfGainAnnot.Append(": ");
                    autoIfGainAnnot.Append(SoftpanelResources.AnnotBar_Low);
                }

                annot = autoIfGainAnnot.ToString();
            }

            return annot;
        }

        /// <summary>
        /// Returns High or Low from the boolean gain. Its only caller checks _ifGain first, because
        /// _ifGain is not checked here.
        /// </summary>
        protected string GetIfGainAnnot()
        {
            if (this._ifGain.Value)
                return SoftpanelResources.AnnotBar_High;
            else
                return SoftpanelResources.AnnotBar_Low;
        }

        /// <summary>
        /// Maps the three-way state to its text. An unexpected value fires a debug assert and
        /// returns an empty string, which is also returned when the state field is null.
        /// </summary>
        protected string GetIfGainStateAnnot()
        {
            string annot = string.Empty;

            if (this._ifGainState == null) return annot;

            switch ((AutoIfGainState)this._ifGainState.Value)
            {
                case AutoIfGainState.Auto:
                    annot = SoftpanelResources.Autorange;
                    break;
                case AutoIfGainState.Low:
                    annot = SoftpanelResources.AnnotBar_Low;
                    break;
                case AutoIfGainState.High:
                    annot = SoftpanelResources.AnnotBar_High;
                    break;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected IF Gain State");
                    break;
            }

            return annot;
        }

        /// <summary>
        /// Maps the WLAN gain level to its text. For Other it shows the formatted value of
        /// _ifGainValue, so that field must be non-null whenever the level can be Other.
        /// </summary>
        private string GetIfGainLevelAnnot()
        {
            string annot = string.Empty;

            if (this._ifGainLevel == null) return annot;

            switch ((Agilent.SA.Measurements.WlanEvm.IfGainState)this._ifGainLevel.Value)
            {
                case Agilent.SA.Measurements.WlanEvm.IfGainState.Other:
                    annot = this._ifGainValue.FormattedValue;
                    break;
                case Agilent.SA.Measurements.WlanEvm.IfGainState.Low:
                    annot = SoftpanelResources.AnnotBar_Low;
                    break;
                case Agilent.SA.Measurements.WlanEvm.IfGainState.High:
                    annot = SoftpanelResources.AnnotBar_High;
                    break;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected IF Gain State");
                    break;
            }

            return annot;
        }
        #endregion

        #region Swept/FFT If Gain

        /// <summary>
        /// Holds the combined swept/FFT IF gain annotation. It stays null unless AddSweptIfGain
        /// finds all five of its fields.
        /// </summary>
        protected internal ComputedValue<string> SweptIfGainAnnotation { get; set; }

        /// <summary>
        /// Requires all five fields: the swept type and both swept and FFT gain with their auto
        /// flags. Without all of them, none of these values are added.
        /// </summary>
        protected void AddSweptIfGain()
        {
            if (this._sweptTypeHw != null && this._sweptIfGain != null && this._sweptIfGainAuto != null && this._fftIfGain != null && this._fftIfGainAuto != null)
            {
                this.SweptIfGainAnnotation = new ComputedValue<string>(this.Data, SweptIfGainAnnotationKey, true, this._sweptTypeHw,
                    this._sweptIfGain, this._sweptIfGainAuto, this._fftIfGain, this._fftIfGainAuto);
                this.SweptIfGainAnnotation.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_IfGain();
                this.SweptIfGainAnnotation.GetFunction = GetSaIfGain;
                this.AddValue(this.SweptIfGainAnnotation);

                // Uses the "Swept IF Gain" label from ValuesInfo when there is one. Otherwise it
                // falls back to the resource label.
                var sweptIfGainLabelFunc = (this.ValuesInfo != null && this.ValuesInfo.LabelFuncs.ContainsKey("Swept IF Gain")) ? this.ValuesInfo.LabelFuncs["Swept IF Gain"] :
                    new Func<string>(() => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SweptIfGain);
                this.AddEnumValue("Swept IF Gain", typeof(LowHigh), sweptIfGainLabelFunc);
                this.AddValue(new BooleanParamValue(this._sweptIfGainAuto, BoolLabelType.Expanded));
            }
        }

        /// <summary>
        /// Adds the FFT IF gain selector with choices in the order Auto, High, Low, plus its auto
        /// toggle. Both are added only when the gain and its auto flag exist.
        /// </summary>
        protected void AddFftIfGain()
        {
            if (this._fftIfGain != null && this._fftIfGainAuto != null)
            {
                EnumParamValue fftIfGain = new EnumParamValue(this._fftIfGain, new List<object> { FftIfGainUI.Auto, FftIfGainUI.High, FftIfGainUI.Low });
                fftIfGain.LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.FftIFGain;
                this.AddValue(fftIfGain);
                this.AddValue(new BooleanParamValue(this._fftIfGainAuto, BoolLabelType.Expanded));
            }
        }
        #endregion
    }
}
