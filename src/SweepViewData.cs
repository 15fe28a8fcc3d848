/*
 * Builds the list of sweep-panel controls (numeric fields, on/off switches, enum pickers and
 * buttons) from a measurement's data parameters and a ValuesInfo description of which keys apply.
 * The constructor fills three groups in a fixed order: sweep control, sweep configuration, then
 * X-axis scale. Each group builds one MappedParameter from the shared Data and ValuesInfo, and
 * each helper adds a control only when its key is present. Many controls carry a ValueModifier
 * that recomputes visibility or read-only state from other parameters, mostly trace zoom and zero
 * span. GetCommonValuesInfo supplies a starting ValuesInfo whose KeyMap holds the common sweep
 * keys.
 */
using Agilent.SA.Measurements;
using Keysight.XFramework;
// ====================
// SweepViewData.cs
// ====================
namespace Xsa.Presentation
{
    using Agilent.SA.Application;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Application.ResourceCatalog.files.Common;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;
    using System.Collections.Generic;
    using Xsa.Presentation.Utils;
    using Colors3d = Agilent.SA.Types.Colors3d;

    /// <summary>
    ///   Holds ViewData for the Sweep panel.
    /// </summary>
    public class SweepViewData : ViewData
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SweepViewData" /> class.
        /// </summary>
        /// <param name="meas">The measurement.</param>
        /// <param name="info">The info.</param>
        /// <param name="serviceContext">The service context.</param>
        public SweepViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // The three groups are added in this order, so control values land in the list in the
            // same order. These methods are virtual, so a derived override runs here, before that
            // derived class's own constructor body.
            this.AddSweepControlParameters();
            this.AddSweepConfigParameters();
            this.AddSweepXScaleParameters();
        }

        #endregion

        #region Sweep control parameters

        /// <summary>
        /// Creates ViewData for parameters in the Sweep control group.
        /// </summary>
        protected virtual void AddSweepControlParameters()
        {
            this.AddCommonSweepControlParameters();
            // Pause/resume is added even when the common group returns early; it is checked only
            // against KeyMap and the pausing data parameter.
            this.AddPauseResume(this.ValuesInfo);
        }

        /// <summary>
        /// Adds ViewData for the common parameters in the sweep control group in the Sweep panel.
        /// </summary>
        protected void AddCommonSweepControlParameters()
        {
            // return if common parameters do not exist
            if (this.ValuesInfo.KeyMap == null || this.ValuesInfo.KeyMap.Count == 0)
            {
                // A missing or empty KeyMap means no common sweep keys are mapped, so the whole
                // common group is skipped.
                return;
            }

            // One MappedParameter is shared by every helper below; each asks it whether its key
            // exists before adding anything.
            var mappedParameter = new MappedParameter(this.Data, this.ValuesInfo);

            // Call order sets the order of the added values; restart is last and is gated on
            // KeyMap alone, not on the MappedParameter.
            this.AddDemodWfmSweepTime(this.ValuesInfo, mappedParameter);
            this.AddSweepTime(this.ValuesInfo, mappedParameter);
            this.AddSweepTimeAuto(this.ValuesInfo, mappedParameter);
            this.AddSweepTimeAnnot(this.ValuesInfo, mappedParameter);
            this.AddSweepMeasure(this.ValuesInfo, mappedParameter);
            this.AddDwellTime(this.ValuesInfo, mappedParameter);
            this.AddDwellTimeAuto(this.ValuesInfo, mappedParameter);
            this.AddRestart(this.ValuesInfo);
        }

        /// <summary>
        /// Adds the demodulated-waveform sweep time as a time-valued numeric field with a fixed
        /// label, and nothing else.
        /// </summary>
        private void AddDemodWfmSweepTime(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.DemodWfmSweepTime))
            {
                var value = new NumericParamValue(this.Data, SweepKeys.DemodWfmSweepTime, info.KeyMap, true);
                value.LabelFunc = SoftpanelResources.Methods.DemodWaveformTime;
                value.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                this.AddValue(value);
            }
        }

        /// <summary>
        /// Adds sweep time, an optional displayed sweep time, and, independently of both, the trace
        /// zoom time and zoom center fields.
        /// </summary>
        private void AddSweepTime(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.SweepTime))
            {
                // A per-measurement label in info.LabelFuncs replaces the default label; the
                // chosen label is shared with the displayed sweep time below.
                Func<string> labelFunc = SoftpanelResources.Methods.SweepTime;
                if (info.LabelFuncs.ContainsKey(SweepKeys.SweepTime))
                {
                    labelFunc = info.LabelFuncs[SweepKeys.SweepTime];
                }

                // An optional modifier comes from MiscItems; the cast throws if that entry is not
                // a ValueModifier<ParamValue>. When absent, the value has no modifier.
                var modifier = (ValueModifier<ParamValue>)null;
                if (this.ValuesInfo.MiscItems.ContainsKey(SweepKeys.SweepTime))
                {
                    modifier = (ValueModifier<ParamValue>)this.ValuesInfo.MiscItems[SweepKeys.SweepTime];
                }

                // The disabled message reports that the value cannot be changed because of RBW; it
                // is used when the value is disabled.
                this.AddValue(
                    new NumericParamValue(this.Data, SweepKeys.SweepTime, info.KeyMap, true)
                    {
                        LabelFunc = labelFunc,
                        Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations),
                        DisabledMessageFunc = () => ApplicationResourceHelper.GetMessage(
                          CommonResources.CommonCannotBeChangedRBW),
                        Modifier = modifier
                    });

                // Add sweep time displayed if exists so that it is always refreshed
                if (mappedParameter.ItemExists(SweepKeys.SweepTimeDisplayed))
                {
                    // The displayed sweep time is looked up with a null key map, so
                    // SweepTimeDisplayed is read from Data directly, while reusing the label,
                    // units and modifier of sweep time.
                    var pv = new NumericParamValue(this.Data, SweepKeys.SweepTimeDisplayed, null, true)
                    {
                        LabelFunc = labelFunc,
                        Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations),
                        DisabledMessageFunc = () => ApplicationResourceHelper.GetMessage(
                          CommonResources.CommonCannotBeChangedRBW),
                        Modifier = modifier
                    };
                    this.AddValue(pv);
                }
            }

            // This runs whether or not SweepTime was mapped; SafeGetIfExists yields null when the
            // trace zoom time parameter is absent, which skips the block.
            var traceZoomTime = this.Data.SafeGetIfExists<ITimeParameter>(SweepKeys.TraceZoomTime);
            if (traceZoomTime != null)
            {
                // The zoom state and zero span flags are fetched once and captured by the modifier
                // lambdas below, so later visibility checks read their current Value.
                IBooleanParameter traceZoom = this.Data.SafeGet<IBooleanParameter>(SweepKeys.TraceZoomState);
                IBooleanParameter zeroSpan = this.Data.SafeGet<IBooleanParameter>(CommonKeys.ZeroSpanState);

                var pv = new NumericParamValue(this.Data, SweepKeys.TraceZoomTime, null, true);
                pv.LabelFunc = SoftpanelResources.Methods.ZoomSweepTime;
                pv.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                // The initial visibility is set directly, and the modifier repeats the same rule
                // with traceZoom passed as the parameter it depends on.
                pv.IsVisible = traceZoom.Value;
                pv.Modifier = new ValueModifier<ParamValue>(c => c.IsVisible = traceZoom.Value, traceZoom);
                this.AddValue(pv);

                pv = new NumericParamValue(this.Data, SweepKeys.TraceZoomCenterTime, null, true);
                pv.LabelFunc = SoftpanelResources.Methods.ZoomCenter;
                pv.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                // Zoom center shows only when both flags are true; for example, trace zoom on with
                // zero span off leaves it hidden.
                pv.IsVisible = traceZoom.Value && zeroSpan.Value;
                pv.Modifier = new ValueModifier<ParamValue>(c => c.IsVisible = traceZoom.Value && zeroSpan.Value, traceZoom, zeroSpan);
                this.AddValue(pv);
            }
        }

        /// <summary>
        /// Adds the sweep time auto switch, hidden while zero span is on; when no zero span
        /// parameter exists (null), it stays visible.
        /// </summary>
        private void AddSweepTimeAuto(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.SweepTimeAuto))
            {
                var modifier = (ValueModifier<ParamValue>)null;
                if (this.ValuesInfo.MiscItems.ContainsKey(SweepKeys.SweepTimeAuto))
                {
                    modifier = (ValueModifier<ParamValue>)this.ValuesInfo.MiscItems[SweepKeys.SweepTimeAuto];
                }

                // SafeGetIfExists may return null here, and both the initial visibility and the
                // default modifier treat null as zero span off.
                var zeroSpanOn = this.Data.SafeGetIfExists<IBooleanParameter>(CommonKeys.ZeroSpanState);

                // A modifier supplied through MiscItems replaces the default zero-span visibility
                // modifier entirely, but the initial IsVisible is still set from zero span.
                this.AddValue(
                    new BooleanParamValue(this.Data, SweepKeys.SweepTimeAuto, info.KeyMap, BoolLabelType.Custom)
                    {
                        InitLabelType = BoolLabelType.SwitchState,
                        IsVisible = zeroSpanOn == null || !zeroSpanOn.Value,
                        Modifier = modifier ?? new ValueModifier<ParamValue>(pv => pv.IsVisible = zeroSpanOn == null || !zeroSpanOn.Value, zeroSpanOn)
                    });
            }
        }

        /// <summary>
        /// Adds the sweep time annotation picker over NormalEstimated, and separately an
        /// auto/manual control for the annotation when that parameter is boolean.
        /// </summary>
        private void AddSweepTimeAnnot(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.SweepTimeAnnot))
            {
                // Normal gets both a long label and a short one, while Estimated gets only its
                // long label.
                var labels = new Dictionary<object, LabelProvider>
                {
                    {
                        NormalEstimated.Normal, 
                        new LabelProvider
                        { 
                            EnumToLabelFunc = (en) => SoftpanelResources.Methods.SweepTimeNormal(), 
                            ShortLabelFunc = SoftpanelResources.Methods.Normal 
                        }
                    },
                    {
                        NormalEstimated.Estimated,
                        new LabelProvider
                        {
                            EnumToLabelFunc = EnumDisplayNames.Methods.CommonEstimated
                        }
                    },
                };

                // The enum type and its labels are also recorded in info, so other code reading
                // this ValuesInfo sees the same mapping as the picker.
                info.EnumTypes.Add(SweepKeys.SweepTimeAnnot, typeof(NormalEstimated));
                info.EnumTypeDictionary.Add(SweepKeys.SweepTimeAnnot, labels);
                var sweepTimeMode = new EnumParamValue(this.Data, SweepKeys.SweepTimeAnnot, labels, info.KeyMap) { LabelFunc = SoftpanelResources.Methods.SweepTimeAnnotation };
                this.AddValue(sweepTimeMode);
            }

            // The is test is false both when the entry is missing (null) and when it holds another
            // parameter type, so no auto/manual control is added then.
            if (this.Data[SweepKeys.SweepTimeAnnotAuto] is IBooleanParameter)
            {
                this.AddAutoManualValue(SweepKeys.SweepTimeAnnotAuto);
            }
        }

        /// <summary>
        /// Adds single/continuous measure mode as a switch whose true label is Continuous and false
        /// label is Single.
        /// </summary>
        private void AddSweepMeasure(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.SweepMeasure))
            {
                this.AddValue(new BooleanParamValue(
                    this.Data, 
                    SweepKeys.SweepMeasure, 
                    info.KeyMap, 
                    BoolLabelType.Custom) 
                { 
                    LabelFunc = SoftpanelResources.Methods.SweepMeasure,
                    TrueLabelFunc = SoftpanelResources.Methods.Continuous,
                    FalseLabelFunc = SoftpanelResources.Methods.Single
                });
            }
        }

        /// <summary>
        /// Adds dwell time as a time-valued numeric field when mapped.
        /// </summary>
        private void AddDwellTime(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.DwellTime))
            {
                this.AddValue(
                    new NumericParamValue(
                        this.Data, 
                        SweepKeys.DwellTime, 
                        info.KeyMap, 
                        true) 
                    { 
                        LabelFunc = SoftpanelResources.Methods.DwellTime,
                        Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)
                    });
            }
        }

        /// <summary>
        /// Adds the dwell time auto switch with switch-state labels; it has no modifier.
        /// </summary>
        private void AddDwellTimeAuto(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.DwellTimeAuto))
            {
                this.AddValue(
                    new BooleanParamValue(
                        this.Data, 
                        SweepKeys.DwellTimeAuto, 
                        info.KeyMap, 
                        BoolLabelType.SwitchState));
            }
        }

        /// <summary>
        /// Adds a Restart button whose action is OnRestart; it is gated on the KeyMap key alone, so
        /// a null-valued entry such as the one in SweepKeyMap still enables it.
        /// </summary>
        private void AddRestart(ValuesInfo info)
        {
            if (info.KeyMap.ContainsKey(SweepKeys.Restart))
            {
                // The null second argument means the action value carries no extra data beyond its
                // key.
                var actionValue = new ActionValue(SweepKeys.Restart, null);
                actionValue.Action = this.OnRestart;
                actionValue.LabelFunc = SoftpanelResources.Methods.Restart;
                this.AddValue(actionValue);
            }
        }

        /// <summary>
        /// Adds the pause resume.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="actionMethod">The action method.</param>
        protected virtual void AddPauseResume(ValuesInfo info, Action actionMethod = null)
        {
            // Both conditions must hold: Pause is in KeyMap and the pausing data parameter is
            // boolean; the as cast yields null for a missing or non-boolean parameter.
            if (info.KeyMap.ContainsKey(SweepKeys.Pause))
            {
                var pausing = this.Data.SafeGet(MeasurementDataKeys.PausingKey) as IBooleanParameter;
                if (pausing != null)
                {
                    // The optional actionMethod is passed through unchanged; with the default
                    // null, SweepPanelUtils receives null for it.
                    this.AddValue(SweepPanelUtils.AddPauseResume(this.Data, info, actionMethod));
                }
            }
        }

        /// Call back function of clicking restart button.
        public void OnRestart()
        {
            // Restart is delegated to SweepPanelUtils, which resumes and restarts the measurement.
            SweepPanelUtils.ResumeAndRestartMeasurement();
        }

        /// Call back function of clicking pause button.
        public virtual void OnPause()
        {
            // The as cast yields null when the pausing parameter is missing or not boolean, making
            // the click a no-op.
            var pausing = this.Data[MeasurementDataKeys.PausingKey] as IBooleanParameter;
            if (pausing != null)
            {
                // Each click flips the pause flag, so true becomes false and false becomes true.
                pausing.Value = !pausing.Value;
            }
        }

        #endregion

        #region Sweep configuration

        /// <summary>
        /// Creates ViewData for parameters in the Sweep configuration group.
        /// </summary>
        protected virtual void AddSweepConfigParameters()
        {
            // Same guard as the control group: with a missing or empty KeyMap no configuration
            // controls are added.
            if (this.ValuesInfo.KeyMap == null || this.ValuesInfo.KeyMap.Count == 0)
            {
                return;
            }

            MappedParameter mappedParameter = new MappedParameter(this.Data, this.ValuesInfo);

            // Every sweep type, rule and FFT width control below except sweep points, image
            // protection and IF dithering gets the ReadOnlyInZeroSpan modifier.
            this.AddSweepType(this.ValuesInfo, mappedParameter);
            this.AddSweepTypeAuto(this.ValuesInfo, mappedParameter);
            this.AddSweepTypeWithoutAuto(this.ValuesInfo, mappedParameter);
            this.AddSweepTypeRule(this.ValuesInfo, mappedParameter);
            this.AddSweepTypeRuleAuto(this.ValuesInfo, mappedParameter);
            this.AddSweepTimeRule(this.ValuesInfo, mappedParameter);
            this.AddSweepTimeRuleAuto(this.ValuesInfo, mappedParameter);
            this.AddSweepTimeRuleWithoutAuto(this.ValuesInfo, mappedParameter);
            this.AddFftWidth(this.ValuesInfo, mappedParameter);
            this.AddFftWidthAuto(this.ValuesInfo, mappedParameter);
            this.AddSweepPoints(this.ValuesInfo, mappedParameter);
            // Image protection is added before IF dithering; both are gated on instrument support
            // rather than on the MappedParameter.
            this.AddImageProtection(this.ValuesInfo, mappedParameter);
            this.AddIfDithering(this.ValuesInfo, mappedParameter);
        }

        /// <summary>
        /// Sweep type takes its choices from EnumTypeLists, so it is checked with
        /// ItemExistsEnumTypeList rather than ItemExists.
        /// </summary>
        private void AddSweepType(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExistsEnumTypeList(SweepKeys.SweepType))
            {
                // The modifier is keyed on the ZeroSpanState data parameter so the picker becomes
                // read-only while zero span is on.
                this.AddValue(new EnumParamValue(
                      this.Data, 
                      SweepKeys.SweepType, 
                      info.EnumTypeLists[SweepKeys.SweepType], 
                      info.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.SweepTypeTitle,
                    Modifier = new ValueModifier<ParamValue>(this.ReadOnlyInZeroSpan, this.Data[CommonKeys.ZeroSpanState])
                });
            }
        }

        /// <summary>
        /// Adds the sweep type auto switch, read-only in zero span like the sweep type picker.
        /// </summary>
        private void AddSweepTypeAuto(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.SweepTypeAuto))
            {
                this.AddValue(new BooleanParamValue(this.Data, SweepKeys.SweepTypeAuto, info.KeyMap, BoolLabelType.Custom)
                {
                    InitLabelType = BoolLabelType.SwitchState,
                    Modifier = new ValueModifier<ParamValue>(this.ReadOnlyInZeroSpan, this.Data[CommonKeys.ZeroSpanState])
                });
            }
        }

        /// <summary>
        /// Adds a two-way sweep type picker keyed on booleans: true shows Auto and false shows
        /// Swept.
        /// </summary>
        private void AddSweepTypeWithoutAuto(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.SweepTypeWithoutAuto))
            {
                var labels = new Dictionary<object, LabelProvider>
                {
                    { true, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Auto } },
                    { false, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Swept } },
                };
                var valueModifier = new EnumParamValue(this.Data, SweepKeys.SweepTypeWithoutAuto, labels, info.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.SweepType,
                    Modifier = new ValueModifier<ParamValue>(this.ReadOnlyInZeroSpan, this.Data[CommonKeys.ZeroSpanState])
                };
                this.AddValue(valueModifier);
            }
        }

        /// <summary>
        /// Sweep type rule choices come from EnumTypeDictionary, hence the dictionary-specific
        /// existence check.
        /// </summary>
        private void AddSweepTypeRule(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExistsEnumTypeDictionary(SweepKeys.SweepTypeRule))
            {
                this.AddValue(new EnumParamValue(
                      this.Data, 
                      SweepKeys.SweepTypeRule, 
                      info.EnumTypeDictionary[SweepKeys.SweepTypeRule], 
                      info.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.SweepTypeRulesTitleUxa,
                    Modifier = new ValueModifier<ParamValue>(this.ReadOnlyInZeroSpan, this.Data[CommonKeys.ZeroSpanState])
                });
            }
        }

        /// <summary>
        /// Adds the sweep type rule auto switch, read-only in zero span.
        /// </summary>
        private void AddSweepTypeRuleAuto(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.SweepTypeRuleAuto))
            {
                this.AddValue(new BooleanParamValue(this.Data, SweepKeys.SweepTypeRuleAuto, info.KeyMap, BoolLabelType.Custom)
                {
                    InitLabelType = BoolLabelType.SwitchState,
                    Modifier = new ValueModifier<ParamValue>(this.ReadOnlyInZeroSpan, this.Data[CommonKeys.ZeroSpanState])
                });
            }
        }

        /// <summary>
        /// Sweep time rule is built straight from the data parameter, which must be an enum
        /// parameter; otherwise nothing is added.
        /// </summary>
        private void AddSweepTimeRule(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.SweepTimeRule))
            {
                // The KeyMap value is the data key, so the mapped name, not SweepTimeRule itself,
                // is looked up in Data.
                var dataParam = this.Data[info.KeyMap[SweepKeys.SweepTimeRule]] as IEnumParameter;
                if (dataParam != null)
                {
                    // This constructor takes the enum parameter itself plus a fixed string id
                    // instead of Data, a key and a KeyMap.
                    this.AddValue(new EnumParamValue(dataParam, null, "SweepTimeRule")
                    {
                        LabelFunc = SoftpanelResources.Methods.SweepTimeRulesTitleUxa,
                        Modifier = new ValueModifier<ParamValue>(this.ReadOnlyInZeroSpan, this.Data[CommonKeys.ZeroSpanState])
                    });
                }
            }
        }

        /// <summary>
        /// Adds the sweep time rule auto switch, read-only in zero span.
        /// </summary>
        private void AddSweepTimeRuleAuto(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.SweepTimeRuleAuto))
            {
                this.AddValue(new BooleanParamValue(this.Data, SweepKeys.SweepTimeRuleAuto, info.KeyMap, BoolLabelType.Custom)
                {
                    InitLabelType = BoolLabelType.SwitchState,
                    Modifier = new ValueModifier<ParamValue>(this.ReadOnlyInZeroSpan, this.Data[CommonKeys.ZeroSpanState])
                });
            }
        }

        /// <summary>
        /// Same as the sweep time rule, using its own key and id; it shares the same title label.
        /// </summary>
        private void AddSweepTimeRuleWithoutAuto(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.SweepTimeRuleWithoutAuto))
            {
                var dataParam = this.Data[info.KeyMap[SweepKeys.SweepTimeRuleWithoutAuto]] as IEnumParameter;
                if (dataParam != null)
                {
                    this.AddValue(new EnumParamValue(dataParam, null, "SweepTimeRuleWithoutAuto")
                    {
                        LabelFunc = SoftpanelResources.Methods.SweepTimeRulesTitleUxa,
                        Modifier = new ValueModifier<ParamValue>(this.ReadOnlyInZeroSpan, this.Data[CommonKeys.ZeroSpanState])
                    });
                }
            }
        }

        /// <summary>
        /// FFT width choices come from EnumTypeDictionary, read-only in zero span.
        /// </summary>
        private void AddFftWidth(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExistsEnumTypeDictionary(SweepKeys.FftWidth))
            {
                this.AddValue(new EnumParamValue(
                      this.Data, 
                      SweepKeys.FftWidth, 
                      info.EnumTypeDictionary[SweepKeys.FftWidth], 
                      info.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.FFTWidthTitle,
                    Modifier = new ValueModifier<ParamValue>(this.ReadOnlyInZeroSpan, this.Data[CommonKeys.ZeroSpanState])
                });
            }
        }

        /// <summary>
        /// Adds the FFT width auto switch, read-only in zero span.
        /// </summary>
        private void AddFftWidthAuto(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.FftWidthAuto))
            {
                this.AddValue(new BooleanParamValue(this.Data, SweepKeys.FftWidthAuto, info.KeyMap, BoolLabelType.Custom)
                {
                    InitLabelType = BoolLabelType.SwitchState,
                    Modifier = new ValueModifier<ParamValue>(this.ReadOnlyInZeroSpan, this.Data[CommonKeys.ZeroSpanState])
                });
            }
        }

        /// <summary>
        /// Adds sweep points as a unitless number, and, independently, the trace zoom points field.
        /// </summary>
        private void AddSweepPoints(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.SweepPoints))
            {
                var pv = new NumericParamValue(this.Data, SweepKeys.SweepPoints, info.KeyMap, true);
                pv.LabelFunc = SoftpanelResources.Methods.Points;
                pv.Units = Units.NoUnits;
                this.AddValue(pv);
            }

            // SafeGetIfExists returns null when there are no trace zoom points, which skips the
            // zoom field.
            var traceZoomPoints = this.Data.SafeGetIfExists<IIntParameter>(SweepKeys.TraceZoomPoints);
            if (traceZoomPoints != null)
            {
                IBooleanParameter traceZoom = this.Data.SafeGet<IBooleanParameter>(SweepKeys.TraceZoomState);

                var pv = new NumericParamValue(this.Data, SweepKeys.TraceZoomPoints, null, true);
                pv.LabelFunc = SoftpanelResources.Methods.ZoomPoints;
                pv.Units = Units.NoUnits;
                // Zoom points are visible only while trace zoom is on, and the modifier repeats
                // that rule with traceZoom as its dependency.
                pv.IsVisible = traceZoom.Value;
                pv.Modifier = new ValueModifier<ParamValue>(c => c.IsVisible = traceZoom.Value, traceZoom);
                this.AddValue(pv);
            }
        }

        /// <summary>
        /// Adds the IF dithering toggle when the instrument supports it; info and mappedParameter
        /// are not consulted for that decision.
        /// </summary>
        private void AddIfDithering(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (Agilent.SA.Measurements.InputOutputUtility.IsIfDitheringSupported(this.Data))
            {
                // Stays null unless MiscItems holds a modifier for this key, in which case the
                // cast throws if that entry has another type.
                ValueModifier<ParamValue> modifier = null;
                if (this.ValuesInfo.MiscItems.ContainsKey(SweepKeys.IfDithering))
                {
                    modifier = (ValueModifier<ParamValue>)this.ValuesInfo.MiscItems[SweepKeys.IfDithering];
                }

                // A null key map means IfDithering is read from Data directly.
                var boolValue = new BooleanParamValue(this.Data, SweepKeys.IfDithering, null, BoolLabelType.Custom);
                boolValue.InitLabelType = BoolLabelType.ToggleButton;
                boolValue.LabelFunc = SoftpanelResources.Methods.IfDithering;
                boolValue.Modifier = modifier;
                this.AddValue(boolValue);
            }
        }

        /// <summary>
        /// Same pattern as IF dithering, gated on image protection support and using its own
        /// optional modifier.
        /// </summary>
        private void AddImageProtection(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (Agilent.SA.Measurements.InputOutputUtility.IsImageProtectionSupported(this.Data))
            {
                ValueModifier<ParamValue> modifier = null;
                if (this.ValuesInfo.MiscItems.ContainsKey(SweepKeys.ImageProtection))
                {
                    modifier = (ValueModifier<ParamValue>)this.ValuesInfo.MiscItems[SweepKeys.ImageProtection];
                }

                var boolValue = new BooleanParamValue(this.Data, SweepKeys.ImageProtection, null, BoolLabelType.Custom);
                boolValue.InitLabelType = BoolLabelType.ToggleButton;
                boolValue.LabelFunc = SoftpanelResources.Methods.ImageProtection;
                boolValue.Modifier = modifier;
                this.AddValue(boolValue);
            }
        }

        #endregion

        #region Sweep X-Scale

        /// <summary>
        /// Creates ViewData for parameters in the Sweep X-Scale group.
        /// </summary>
        protected virtual void AddSweepXScaleParameters()
        {
            // return if common parameters do not exist
            if (this.ValuesInfo.KeyMap == null || this.ValuesInfo.KeyMap.Count == 0)
            {
                // A missing or empty KeyMap skips every X-scale control.
                return;
            }

            MappedParameter mappedParameter = new MappedParameter(this.Data, this.ValuesInfo);

            // The first four are scale controls; the next four cover X-axis coupling, start/stop
            // code numbers and expand.
            this.AddXScaleRef(this.ValuesInfo, mappedParameter);
            this.AddXScalePerDiv(this.ValuesInfo, mappedParameter);
            this.AddXScaleRefPos(this.ValuesInfo, mappedParameter);
            this.AddXScaleAuto(this.ValuesInfo, mappedParameter);

            this.AddXAxisCoupled(this.ValuesInfo, mappedParameter);
            this.AddStartCodeNumber(this.ValuesInfo, mappedParameter);
            this.AddStopCodeNumber(this.ValuesInfo, mappedParameter);
            this.AddExpand(this.ValuesInfo, mappedParameter);
        }

        /// <summary>
        /// Adds the X-scale reference value with units taken from MiscItems.
        /// </summary>
        private void AddXScaleRef(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.XScaleRef))
            {
                var pv = new NumericParamValue(this.Data, SweepKeys.XScaleRef, info.KeyMap, true);
                pv.LabelFunc = SoftpanelResources.Methods.RefValue;
                // When XScaleRef is mapped, MiscItems must hold a string[] of unit terminations
                // for it; a missing entry or another type fails here.
                pv.Units = Units.ParseWithoutSemantics((string[])info.MiscItems[SweepKeys.XScaleRef]);
                this.AddValue(pv);
            }
        }

        /// <summary>
        /// Adds the X-scale per-division value, with the same MiscItems unit requirement as the
        /// reference value.
        /// </summary>
        private void AddXScalePerDiv(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.XScalePerDiv))
            {
                var pv = new NumericParamValue(this.Data, SweepKeys.XScalePerDiv, info.KeyMap, true);
                pv.LabelFunc = SoftpanelResources.Methods.ScalePerDiv;
                pv.Units = Units.ParseWithoutSemantics((string[])info.MiscItems[SweepKeys.XScalePerDiv]);
                this.AddValue(pv);
            }
        }

        /// <summary>
        /// Adds the reference position picker from the mapped enum data parameter, skipping it when
        /// the parameter is not an enum.
        /// </summary>
        private void AddXScaleRefPos(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(Agilent.SA.Measurements.SweepKeys.XScaleRefPos))
            {
                // The mapped name from KeyMap is the key looked up in Data.
                var dataParam = this.Data[info.KeyMap[Agilent.SA.Measurements.SweepKeys.XScaleRefPos]] as IEnumParameter;
                if (dataParam != null)
                {
                    this.AddValue(new EnumParamValue(dataParam, null, Agilent.SA.Measurements.SweepKeys.XScaleRefPos)
                    {
                        LabelFunc = SoftpanelResources.Methods.ReferencePosition
                    });
                }
            }
        }

        /// <summary>
        /// Adds auto scaling as a toggle button.
        /// </summary>
        private void AddXScaleAuto(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.XScaleAuto))
            {
                var pv = new BooleanParamValue(this.Data, SweepKeys.XScaleAuto, info.KeyMap, BoolLabelType.Custom);
                pv.InitLabelType = BoolLabelType.ToggleButton;
                pv.LabelFunc = SoftpanelResources.Methods.AutoScaling;
                this.AddValue(pv);
            }
        }

        /// <summary>
        /// Adds the X-axis coupled toggle button.
        /// </summary>
        private void AddXAxisCoupled(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(CommonKeys.XAxisCoupled))
            {
                var pv = new BooleanParamValue(this.Data, CommonKeys.XAxisCoupled, info.KeyMap, BoolLabelType.Custom);
                pv.InitLabelType = BoolLabelType.ToggleButton;
                pv.LabelFunc = SoftpanelResources.Methods.XAxisCoupled;
                this.AddValue(pv);
            }
        }

        /// <summary>
        /// Adds the start code number as a numeric field with no units set here.
        /// </summary>
        private void AddStartCodeNumber(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.StartCodeNumber))
            {
                var pv = new NumericParamValue(this.Data, SweepKeys.StartCodeNumber, info.KeyMap, true);
                pv.LabelFunc = SoftpanelResources.Methods.StartCodeNumberOneLine;
                this.AddValue(pv);
            }
        }

        /// <summary>
        /// Adds the stop code number, matching the start code number field.
        /// </summary>
        private void AddStopCodeNumber(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(SweepKeys.StopCodeNumber))
            {
                var pv = new NumericParamValue(this.Data, SweepKeys.StopCodeNumber, info.KeyMap, true);
                pv.LabelFunc = SoftpanelResources.Methods.StopCodeNumberOneLine;
                this.AddValue(pv);
            }
        }

        /// <summary>
        /// Adds the expand toggle button.
        /// </summary>
        private void AddExpand(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(CommonKeys.Expand))
            {
                var pv = new BooleanParamValue(this.Data, CommonKeys.Expand, info.KeyMap, BoolLabelType.Custom);
                pv.InitLabelType = BoolLabelType.ToggleButton;
                pv.LabelFunc = SoftpanelResources.Methods.Expand;
                this.AddValue(pv);
            }
        }

        #endregion

        #region Misc functions

        /// <summary>
        /// Modifier callback for the configuration controls: it sets read-only from the current
        /// zero span state each time it runs.
        /// </summary>
        private void ReadOnlyInZeroSpan(ParamValue pv)
        {
            // Zero span is re-read from Data on each call; a missing or non-boolean entry counts
            // as off.
            var zeroSpanOn = this.Data[CommonKeys.ZeroSpanState] as IBooleanParameter;
            pv.IsReadOnly = zeroSpanOn != null && zeroSpanOn.Value;
            // The zero-span message is assigned only when read-only; this method never clears it
            // when zero span turns off.
            if (pv.IsReadOnly)
            {
                pv.DisabledMessageFunc = () =>
                    ApplicationResourceHelper.GetMessage(CommonResources.CommonNotSupportedInTheZeroSpan);
            }
        }

        #endregion

        /// <summary>
        /// The SortedList keeps the common keys ordered by key string. Values are the data keys
        /// used to look parameters up; Restart and Pause map to null because only their presence as
        /// keys is checked.
        /// </summary>
        private static readonly IDictionary<string, string> SweepKeyMap = new SortedList<string, string>()
        {
            { SweepKeys.SweepTime, "Sweep Time" },
            { SweepKeys.SweepTimeAuto, "Sweep Time Auto" },
            { SweepKeys.SweepMeasure, "Continuous Mode" },
            { SweepKeys.Restart, null },
            { SweepKeys.Pause, null },
            { SweepKeys.SweepPoints, "Sweep Points"},
        };

        /// <summary>
        /// Method to populate the Values Info for Sweep Panel.
        /// </summary>
        /// <returns>ValuesInfo is a DataStructure. Returns ValuesInfo for SweepInfo.</returns>
        public static ValuesInfo GetCommonValuesInfo()
        {
            // Each call builds a fresh ValuesInfo, so callers can add to its KeyMap without
            // touching the shared static map.
            var info = new ValuesInfo();

            // add key maps
            SweepKeyMap.ForEach(x => info.KeyMap[x.Key] = x.Value);

            // The returned info holds only the six KeyMap entries; LabelFuncs, MiscItems and enum
            // tables are left as the ValuesInfo constructor makes them.
            return info;
        }
    }
}
