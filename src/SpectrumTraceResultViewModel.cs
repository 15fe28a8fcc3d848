/*
 * Builds the view model for a spectrum trace: Initialize checks which parameters the key map
 * provides and, for each one present, adds a parameter value and often a text annotation to the
 * shared Values dictionary under fixed keys. The typed properties cast entries read back from
 * Values by those same keys, so each one depends on its Initialize block having run. Annotations
 * are ComputedValue<string> objects that recompute their text when the data objects passed to them
 * update. Their labels take a "#" prefix when a related boolean parameter is false. The X-axis
 * bounds come from center and span, or from sweep and zoom time when the span is zero. Range
 * gestures write a new center and span back.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.GPSA;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Units = Keysight.XFramework.Common.Units;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// Adds center, span, bandwidth, sweep-time and sweep-point values and their annotations to the
    /// base trace view model.
    /// </summary>
    public class SpectrumTraceResultViewModel : TraceResultViewModelBase
    {


        #region Overrides of TraceResultViewModelBase

        /// <summary>
        /// Keys under which the left and right frequency annotations are stored in Values; they are
        /// also passed as the ComputedValue names.
        /// </summary>
        protected const string LeftFrequencyAnnotationName = "LeftFrequencyAnnotation";
        protected const string RightFrequencyAnnotationName = "RightFrequencyAnnotation";
        /// <summary>
        /// Label text for the sweep annotation, set in AddSweepAnnotationViewValue and read by that
        /// annotation's label function each time it runs.
        /// </summary>
        protected string _sweepAnnot;

        /// <summary>
        /// Prefixes placed before the RBW value text in the RBW annotation, so each is padded with
        /// spaces; for example " (CISPR) " followed by the value string of a 120 kHz RBW.
        /// </summary>
        public const string RbwFlattop = " (Flattop) ";
        public const string Rbw6db = " (-6dB) ";
        public const string RbwImpulse = " (Impulse) ";
        public const string RbwNoise = " (Noise) ";
        public const string RbwCispr = " (CISPR) ";
        public const string RbwMil = " (MIL) ";

        /// <summary>
        /// Set only through SetLeftFrequencyAnnotation and SetRightFrequencyAnnotation, which keep
        /// these properties and their Values entries pointing at the same object.
        /// </summary>
        public IViewValue LeftFrequencyAnnotation { get; private set; }
        public IViewValue RightFrequencyAnnotation { get; private set; }

        public SpectrumTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // The exact-type check means Initialize does not run from this constructor for a
            // derived type, so a derived class that wants these values must call Initialize
            // itself.
            if (GetType() == typeof (SpectrumTraceResultViewModel))
                Initialize(info);
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            // map translates UI names into data keys; mappedParameter is used only to test which
            // UI names are available, so every block below is optional and is skipped when its
            // name is not mapped.
            var map = info.KeyMap;
            var mappedParameter = new MappedParameter(Data, info);
            //create left and right frequency annotations
            var unit = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            // The default center label is replaced when ValuesInfo.LabelFuncs supplies one for
            // "ViewCenterFreq".
            Func<string> centerLabel = SoftpanelResources.Methods.CenterFrequency;
            if (mappedParameter.ItemExists("ViewCenterFreq"))
            { 
                if (ValuesInfo.LabelFuncs.ContainsKey("ViewCenterFreq"))
                    centerLabel = ValuesInfo.LabelFuncs["ViewCenterFreq"];
                // This must come before the annotation below, because the ViewCenterFreq property
                // it reads looks the value up in Values by this key.
                AddValue("ViewCenterFreq", new NumericParamValue(Data, "ViewCenterFreq", map) { LabelFunc = centerLabel, Units = unit});
                var centerFreqAnnotation = new ComputedValue<string>(Data, LeftFrequencyAnnotationName, true, ViewCenterFreq)
                {
                    LabelFunc = SoftpanelResources.Methods.CenterLong,
                    GetFunction = () => FormatFrequency(ViewCenterFreq.Value, "G4")
                };
                // The center annotation text keeps four significant digits; a center of 1.5e9 is
                // shown as the coefficient 1.5 followed by the unit string that
                // NumericStringFormatter chooses.
                SetLeftFrequencyAnnotation(centerFreqAnnotation);
            }
            if (mappedParameter.ItemExists("ViewSpan"))
            {
                //adding the Span control
                var span = new NumericParamValue(Data, "ViewSpan", map)
                {
                    LabelFunc = SoftpanelResources.Methods.Span,
                    Units = unit,
                };
                // Added without an explicit key; the ViewSpan property used a few lines down finds
                // it by the key "ViewSpan".
                AddValue(span);
                // Zero span is only looked for when a span is mapped, so a model without ViewSpan
                // never gets a ZeroSpanBoolean value here.
                if (mappedParameter.ItemExists("ZeroSpanBoolean"))
                {
                    var zeroSpan = new BooleanParamValue(Data, "ZeroSpanBoolean", map)
                    {
                        LabelFunc = SoftpanelResources.Methods.ZeroSpan,
                        TrueLabelFunc = SoftpanelResources.Methods.ZeroSpan,
                        FalseLabelFunc = SoftpanelResources.Methods.SweptSpan
                    };
                    AddValue(zeroSpan);
                }
            
                //span annotation
                var spanAnnotation =
                    new ComputedValue<string>(Data, RightFrequencyAnnotationName, true, ViewSpan)
                    {
                        LabelFunc = ViewSpan.LabelFunc,
                        GetFunction = () => FormatFrequency(ViewSpan.Value, "G4")
                    };
                // The right annotation is set only inside this block, so without a mapped span
                // this method sets no right annotation.
                SetRightFrequencyAnnotation(spanAnnotation);
            }

            //video bandwidth
            if (mappedParameter.ItemExists("Vbw"))
            {
              
                // Allow ValuesInfo.MiscItems to configure the value's Modifier.
                var vbwModifier = default(ValueModifier<ParamValue>);
                // A MiscItems entry must hold a ValueModifier<ParamValue>; an entry of any other
                // type makes this cast throw InvalidCastException.
                if (ValuesInfo.MiscItems.ContainsKey("Vbw"))
                {
                    vbwModifier = (ValueModifier<ParamValue>)ValuesInfo.MiscItems["Vbw"];
                }
                var vbw = new NumericParamValue(Data, "Vbw", map)
                {
                    LabelFunc = SoftpanelResources.Methods.VideoBw,
                    Units = unit,
                    Modifier = vbwModifier,
                };
                AddValue(vbw);
            
                // Allow ValuesInfo.MiscItems to configure the annotation's Modifier.
                var vbwMode_modifier = default(ValueModifier<ComputedValue<string>>);
                if (ValuesInfo.MiscItems.ContainsKey("VbwMode"))
                {
                    // The annotation modifier has a different generic type from the value
                    // modifier, so the "VbwMode" entry must be a
                    // ValueModifier<ComputedValue<string>>.
                    vbwMode_modifier = (ValueModifier<ComputedValue<string>>)ValuesInfo.MiscItems["VbwMode"];
                }

                // Passes the Vbw property, which reads back the value added just above.
                AddVbwAnnotationViewValue(Vbw, "VbwMode", map, "VbwAnnotation", vbwMode_modifier);
            }

            //resolution bandwidth
            if (mappedParameter.ItemExists("Rbw"))
            {
                // Allow ValuesInfo.MiscItems to configure the value's Modifier.
                var rbwModifier = default(ValueModifier<ParamValue>);
                if (ValuesInfo.MiscItems.ContainsKey("Rbw"))
                {
                    rbwModifier = (ValueModifier<ParamValue>)ValuesInfo.MiscItems["Rbw"];
                }

                var rbw = new NumericParamValue(Data, "Rbw", map)
                {
                    LabelFunc = SoftpanelResources.Methods.ResBw,
                    Units = unit,
                    Modifier = rbwModifier,
                };
                AddValue(rbw);

                // Allow ValuesInfo.MiscItems to configure the annotation's Modifier.
                var rbwMode_modifier = default(ValueModifier<ComputedValue<string>>);
                if (ValuesInfo.MiscItems.ContainsKey("RbwMode"))
                {
                    rbwMode_modifier = (ValueModifier<ComputedValue<string>>)ValuesInfo.MiscItems["RbwMode"];
                }

                // The filter-type prefix is used only when filter type, filter bandwidth and EMC
                // standard are all mapped; otherwise the RBW annotation is the bare value string.
                if (mappedParameter.ItemExists("RbwFilterType") && mappedParameter.ItemExists("RbwFilterBw") && mappedParameter.ItemExists(Agilent.SA.Names.EmcStandard))
                    AddRbwTypeAnnotationViewValue(Rbw, "RbwMode", map["RbwFilterType"], map["RbwFilterBw"], map[Agilent.SA.Names.EmcStandard], "RbwAnnotation", rbwMode_modifier);
                else
                    AddAnnotationViewValue(Rbw, "RbwMode", "RbwAnnotation", rbwMode_modifier);
            }

            //sweep time
            if (mappedParameter.ItemExists("SweepTime"))
            {
                var sweepTimeLabel = SoftpanelResources.Methods.SweepTime;
                // The label comes from info.LabelFuncs when it has a "SweepTime" entry; it is
                // shared by SweepTime and SweepTimeDisplayed.
                if (info.LabelFuncs.ContainsKey("SweepTime"))
                    sweepTimeLabel = info.LabelFuncs["SweepTime"];
                AddValue("SweepTime", new NumericParamValue(Data, "SweepTime", map) { LabelFunc = sweepTimeLabel, Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations) });
                // This tests Data directly rather than the key map, though the value is still
                // built through map.
                if (Data.Contains("SweepTimeDisplayed"))
                    AddValue("SweepTimeDisplayed", new NumericParamValue(Data, "SweepTimeDisplayed", map) { LabelFunc = sweepTimeLabel, Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations) });
                if (mappedParameter.ItemExists("SweepType"))
                {
                    // map["SweepType"] is the data key for the sweep type, passed on as
                    // sweepTypeKey.
                    AddSweepAnnotationViewValue(SweepTime, "SweepTimeAuto", map["SweepType"],
                                                "SweepTimeAnnotation", info);
                }
                else
                {
                    AddAnnotationViewValue(SweepTime, "SweepTimeAuto", "SweepTimeAnnotation");
                }

                // Allow ValuesInfo.MiscItems to configure the values' Modifier.
                if (info.MiscItems.ContainsKey("SweepTime"))
                {
                    // These modifiers are applied after the annotation is built. The SweepTimeAuto
                    // entry exists only if the BAF parameter was found when the annotation was
                    // added above.
                    SweepTime.Modifier = (ValueModifier<ParamValue>)ValuesInfo.MiscItems["SweepTime"];
                }

                if (info.MiscItems.ContainsKey("SweepTimeAuto"))
                {
                    SweepTimeAuto.Modifier = (ValueModifier<ParamValue>)ValuesInfo.MiscItems["SweepTimeAuto"];
                }
            }

            //sweep points
            if (mappedParameter.ItemExists("SweepPoints"))
            {
                // The data key is passed rather than the UI name; AddSweepPointViewValue reads
                // Data with it directly.
                AddSweepPointViewValue(map["SweepPoints"]);
            }
        }

        #region Deserialization / Propeties

        /// <summary>
        /// Each getter casts the entry stored under its key, so it relies on Initialize having
        /// added that key with the matching value type.
        /// </summary>
        public NumericParamValue ViewCenterFreq { get { return (NumericParamValue)this.Values["ViewCenterFreq"]; } }
        public NumericParamValue ViewSpan { get { return (NumericParamValue)this.Values["ViewSpan"]; } }
        public BooleanParamValue ZeroSpanBoolean { get { return (BooleanParamValue)this.Values["ZeroSpanBoolean"]; } }
        public NumericParamValue Vbw { get { return (NumericParamValue)this.Values["Vbw"]; } }
        public NumericParamValue Rbw { get { return (NumericParamValue)this.Values["Rbw"]; } }
        public NumericParamValue SweepTime { get { return (NumericParamValue)this.Values["SweepTime"]; } }
        public BooleanParamValue SweepTimeAuto { get { return (BooleanParamValue)this.Values["SweepTimeAuto"]; } }
        public NumericParamValue SweepPoints { get { return (NumericParamValue)this.Values["SweepPoints"]; } }
        public ComputedValue<string> SweepPointsAnnotation { get { return (ComputedValue<string>)this.Values["SweepPointsAnnotation"]; } }

        public bool DrawOffscreenCirclesAsArrows { get; set; }

        #endregion Deserialization

        #endregion Overrides of TraceResultViewModelBase

        /// <summary>
        /// In zero span the axis is time. When the mapped point count equals the instrument's
        /// "Sweep Points", the axis runs from 0 to the full sweep time; otherwise it is the zoom
        /// window. For example, a zoom center of 5 ms and a zoom time of 2 ms give 6 ms here and 4
        /// ms from GetXAxisMin. With a span, a center of 1 GHz and a span of 100 MHz give 1.05 GHz.
        /// </summary>
        protected override double GetXAxisMax()
        {
            // if ViewSpan is zero, the X axis shows time and we want to use the sweep or zoom time
            var map = new MappedParameter(Data, ValuesInfo);
            var freq = (IFrequencyParameter)map.GetParameter("ViewCenterFreq");
            var span = (IFrequencyParameter)map.GetParameter("ViewSpan");
            // The test is exact equality with 0.0, so only a span of exactly zero switches the
            // axis to time.
            if (span.Value == 0.0)
            {
                var points = (IIntParameter)map.GetParameter("SweepPoints");
                var pointsSA = Data.SafeGet<IIntParameter>("Sweep Points");
                var timeSA = Data.SafeGet<ITimeParameter>("Sweep Time");
                var geDeltaSASA = Data.SafeGet<ITimeParameter>("TraceZoomTime");
                var timeMeasCenter = Data.SafeGet<ITimeParameter>("TraceZoomCenterTime");
                // A mismatch between the mapped point count and the instrument's point count
                // selects the zoom window instead of the full sweep.
                return (points.Value == pointsSA.Value) ? timeSA.Value : timeMeasCenter.Value + (geDeltaSASA.Value / 2);
            }
            return freq.Value + (span.Value / 2);
        }

        protected override double GetXAxisMin()
        {
            // if ViewSpan is zero, the X axis shows time and we want to use the sweep or zoom time
            var map = new MappedParameter(Data, ValuesInfo);
            var freq = (IFrequencyParameter)map.GetParameter("ViewCenterFreq");
            var span = (IFrequencyParameter)map.GetParameter("ViewSpan");
            if (span.Value == 0.0)
            {
                var points = (IIntParameter)map.GetParameter("SweepPoints");
                var pointsSA = Data.SafeGet<IIntParameter>("Sweep Points");
                var timeSA = Data.SafeGet<ITimeParameter>("Sweep Time");
                var geDeltaSASA = Data.SafeGet<ITimeParameter>("TraceZoomTime");
                var timeMeasCenter = Data.SafeGet<ITimeParameter>("TraceZoomCenterTime");
                // The full-sweep case starts at 0; the zoom case subtracts half the zoom time from
                // its center.
                return (points.Value == pointsSA.Value) ? 0.0 : timeMeasCenter.Value - (geDeltaSASA.Value / 2);
            }
            return freq.Value - (span.Value / 2);
        }

        /// <summary>
        /// The indicator is shown only when the sweep time is strictly greater than the
        /// FastestSweepTimeNeedsSweepIndicator threshold, and never when the SweepTime property
        /// yields null.
        /// </summary>
        protected override bool GetSweepIndicatorVisible()
        {
            if (SweepTime == null)
                return false;
            return SweepTime.Value > FastestSweepTimeNeedsSweepIndicator;
        }

        #region Annotations

        /// <summary>
        /// Builds an annotation whose text is the value's ValueAsString. The update list defaults
        /// to the parameter itself, so the text refreshes when that parameter changes. Any entry
        /// already stored under annotationKey is replaced.
        /// </summary>
        public void AddAnnotationViewValue(NumericParamValue paramValue, string bafUIKey, string annotationKey, ValueModifier<ComputedValue<string>> modifier = null, params object[] updateList)
        {
            object[] updateArgs;
            // Calling with no extra arguments gives an empty params array, so this default path is
            // the usual one.
            if (updateList == null || updateList.Length == 0)
                updateArgs = new[] {paramValue.Parameter};
            else
                updateArgs = updateList;

            // We want to generate the annotation based on the parameter value we're adding, so right off, we'll register it against the data updates for the viewValue to be refreshed periodically
          
            ComputedValue<string> annotationViewValue = new ComputedValue<string>(Data,annotationKey , true, updateArgs)
            {
                GetFunction = () => paramValue.ValueAsString,
                Modifier = modifier
               
            };
            // The label and modifier are set before the value is stored, so the stored annotation
            // already carries them.
            SetupBafAnnotationProperties(paramValue, bafUIKey, annotationViewValue);
            if (Values.ContainsKey(annotationKey))
            {
                Values.Remove(annotationKey);
            }
            AddValue(annotationKey, annotationViewValue);
        }

        /// <summary>
        /// Finds the BAF boolean through the key map and stores it under bafUIKey, replacing any
        /// entry there. The annotation label then reads the parameter label, with "#" in front
        /// while the boolean is false; for example, a label of "Res BW" becomes "#Res BW".
        /// </summary>
        private void SetupBafAnnotationProperties(NumericParamValue paramValue, string bafUIKey, ComputedValue<string> annotationViewValue)
        {
            IBooleanParameter bafParameter = null;
            if (ValuesInfo.KeyMap.ContainsKey(bafUIKey))
                bafParameter = Data[ValuesInfo.KeyMap[bafUIKey]] as IBooleanParameter;
            if (bafParameter != null)
            {
                if (Values.ContainsKey(bafUIKey))
                {
                    Values.Remove(bafUIKey);
                }
                var bafParmVal = new BooleanParamValue(bafParameter, BoolLabelType.None);
                AddValue(bafUIKey, bafParmVal);
                annotationViewValue.LabelFunc = () =>
                     {
                         return !bafParmVal.Value ? "#" + paramValue.Label : paramValue.Label;
                     }; // Add the "#" (for extrapolated) if the bafParameter is false
                // A refresh modifier is installed only when the caller gave none, so a modifier
                // taken from MiscItems replaces the metadata refresh that follows the BAF value.
                if (annotationViewValue.Modifier == null)
                    annotationViewValue.Modifier =
                        new ValueModifier<ComputedValue<string>>((value) => value.RefreshMetadata(), bafParameter);
                    // When the baf value changes, we want to refresh the annotation's metadata
            }
            else
            {
                annotationViewValue.LabelFunc = paramValue.LabelFunc; // Don't add the "#" if there's no BAF parameter
            }
        }

        /// <summary>
        /// Resolves the sweep-type, detector, trace-update and VBW-mode data keys, using null for
        /// any name that is not mapped. The annotation appends "*" under the conditions in
        /// GetVbwAnnotation. Unlike AddAnnotationViewValue, it does not first remove an existing
        /// entry under annotationKey.
        /// </summary>
        private void AddVbwAnnotationViewValue(NumericParamValue paramValue, string bafUiKey, IDictionary<string, string> mapKeys, string annotationKey, ValueModifier<ComputedValue<string>> modifier)
        {
          string sweepTypeKey=TryGetSweepTypeKey(mapKeys);
          string detectorKey=TryGetDetectorKey(mapKeys);
          string traceUpdateKey=TryGetTraceUpdateKey(mapKeys);
          string bafKey= TryGetKey(mapKeys,"VbwMode");
          object[] updateArgs = CreateVbwAssociatedParametersArray(paramValue, bafKey, sweepTypeKey, detectorKey, traceUpdateKey);

          ComputedValue<string> annotationViewValue = new ComputedValue<string>(Data, annotationKey, true, updateArgs)
          {
              GetFunction = () => GetVbwAnnotation(paramValue, sweepTypeKey,detectorKey,traceUpdateKey,"ZeroSpanBoolean","WideBandwidth"),
              Modifier = modifier
             
          };
     
          SetupBafAnnotationProperties(paramValue, "VbwMode", annotationViewValue);
          AddValue(annotationKey, annotationViewValue);
        }

        private object[] CreateVbwAssociatedParametersArray(NumericParamValue  paramValue, string bafKey, string sweepTypeKey, string detectorKey, string traceUpdateKey)
        {
            // The detector key is tried both as a per-trace array and as a single enum, so
            // whichever form the data holds is in the update list; the form that does not match is
            // a null entry.
            var requiredParms = new List<object>{  paramValue.Parameter,TryGetDataObject<IBooleanParameter>(bafKey), TryGetSweepType(sweepTypeKey),TryGetTraceDetectorArray(detectorKey), TryGetTraceDetector(detectorKey), TryGetTraceUpdateArray(traceUpdateKey) };
            var updateArgs = requiredParms.ToArray();
            return updateArgs;
        }

        /// <summary>
        /// Appends "*" only for a swept acquisition that has either an averaging or EMI-average
        /// detector on an active trace, or zero span with wide bandwidth; for example, "3 MHz"
        /// becomes "3 MHz*". Every other case returns the plain value string.
        /// </summary>
        private string GetVbwAnnotation(NumericParamValue paramValue, string sweepTypeKey, string detectorKey, string traceUpdateKey, string zeroSpanKey, string wideBwKey)
        {
            if (IsSweptAcquisition(sweepTypeKey))
            {
                if (IsAverageOrEmiDetectorActive(detectorKey, traceUpdateKey) ||
                    IsWideBandwidthOn(zeroSpanKey, wideBwKey))
                    return paramValue.ValueAsString + "*";
            }
            return paramValue.ValueAsString;
        }

        private bool IsSweptAcquisition(string sweepTypeKey)
        {
             IEnumParameter sweepType = TryGetSweepType(sweepTypeKey);
             // A missing sweep-type object counts as not swept, which suppresses the "*".
             return sweepType!=null && (sweepType.Value).Equals(AcquisitionTech.Swept);
        }

        private bool IsAverageOrEmiDetectorActive(string detectorKey, string traceUpdateKey)
        {
            // Without a trace-update array this checks one trace, index 0, which IsActiveTrace
            // then treats as active.
            for (int i = 0; i < GetNumberOfTraces(traceUpdateKey); i++)
            {
                if (IsActiveTrace(traceUpdateKey, i))
                {
                    if (IsAverageOrEmiDetector(detectorKey,i))
                        return true;
                }
            }
            return false;
        }

        private bool IsWideBandwidthOn(string zeroSpanKey, string wideBandwidthKey)
        {
            IBooleanParameter zeroSpanOn = Data.SafeGetIfExists<IBooleanParameter>(zeroSpanKey);
            IBooleanParameter wideBwOn = Data.SafeGetIfExists<IBooleanParameter>(wideBandwidthKey);
            // Both booleans must exist and be true; a missing wide-bandwidth parameter counts as
            // off.
            return zeroSpanOn != null && (zeroSpanOn.Value && wideBwOn!=null && wideBwOn.Value);
        }

        private int GetNumberOfTraces(string traceUpdateKey)
        {
            var traceUpdateArray = TryGetTraceUpdateArray(traceUpdateKey);
            return traceUpdateArray != null ? traceUpdateArray.Size : 1; // if can't find trace array, assume 1
        }

        private bool IsActiveTrace(string traceUpdateKey, int traceNumber)
        {
            var traceUpdateArray = TryGetTraceUpdateArray(traceUpdateKey);
            // The trace's entry in the update array decides whether it counts as active; with no
            // array every index counts as active.
            return traceUpdateArray == null || traceUpdateArray[traceNumber].Value; // if can't find arrays, assuming on
        }

        private bool IsAverageOrEmiDetector(string detectorKey,int traceNumber)
        {
            IEnumParameter detectorDataObject = TryGetDetectorDataObject(detectorKey, traceNumber);
            if (detectorDataObject == null) return false;
            // Only the four average-type detectors listed here set the "*"; every other detector
            // leaves the VBW text unmarked.
            var detMode = (Agilent.SA.Types.Detector)detectorDataObject.Value;
            bool isAverageOrEmiDetector = detMode == Agilent.SA.Types.Detector.Average ||
                                detMode == Agilent.SA.Types.Detector.EmiAverage ||
                                detMode == Agilent.SA.Types.Detector.EmiCISPRAverage ||
                                detMode == Agilent.SA.Types.Detector.EmiRMSAverage;
            return isAverageOrEmiDetector;
        }

        private string TryGetSweepTypeKey(IDictionary<string, string> mapKeys)
        {
            return TryGetKey(mapKeys, "SweepTypeHw");
        }

        private string TryGetDetectorKey(IDictionary<string, string> mapKeys)
        {
            return TryGetKey(mapKeys, "Detector");
        }

        private string TryGetTraceUpdateKey(IDictionary<string, string> mapKeys)
        {
            return TryGetKey(mapKeys, "TraceUpdateArray");
        }

        /// <summary>
        /// Returns null for an unmapped name; TryGetDataObject turns a null or empty key into a
        /// null object, so a missing mapping passes through as null.
        /// </summary>
        private string TryGetKey(IDictionary<string, string> mapKeys, string uiName)
        {
            if (!mapKeys.ContainsKey(uiName))
                return null; // couldn't find key

            return mapKeys[uiName];
        }

        private IEnumParameter TryGetSweepType(string sweepTypeKey)
        {
            return TryGetDataObject<IEnumParameter>(sweepTypeKey);
        }

        private IBooleanParameterArray TryGetTraceUpdateArray(string traceUpdateKey)
        {
            return TryGetDataObject<IBooleanParameterArray>(traceUpdateKey);
        }

        private IEnumParameterArray TryGetTraceDetectorArray(string detectorKey)
        {
            return TryGetDataObject<IEnumParameterArray>(detectorKey);
        }

        private IEnumParameter TryGetTraceDetector(string detectorKey)
        {
            return TryGetDataObject<IEnumParameter>(detectorKey);
        }

        /// <summary>
        /// The "as" cast returns null when the stored object is not of type T, so callers cannot
        /// tell a missing object from a mismatched one.
        /// </summary>
        private T TryGetDataObject<T>(string key) where T : class
        {
            if (string.IsNullOrEmpty(key))
                return null;
            return Data[key] as T;
        }

        /// <summary>
        /// The per-trace detector array is used when present; otherwise the same single detector
        /// enum is returned for every trace index.
        /// </summary>
        private IEnumParameter TryGetDetectorDataObject(string detectorKey,int traceNumber)
        {
          IEnumParameterArray enumParameterArray=TryGetTraceDetectorArray(detectorKey);
          if (enumParameterArray != null)
              return enumParameterArray[traceNumber];

          var detectorEnumParam = TryGetTraceDetector(detectorKey);
          return detectorEnumParam;
        }

        /// <summary>
        /// Differs from SetupBafAnnotationProperties in two ways. The BAF value's visibility
        /// follows IsRbwModeVisible and is re-evaluated when zero span or the EMC standard changes.
        /// The "#" is also left off whenever the mode is hidden; for example, zero span on with EMC
        /// off and the BAF false gives the label without "#".
        /// </summary>
        private void SetupRbwAnnotationProperties(NumericParamValue paramValue, string bafUIKey, ComputedValue<string> annotationViewValue)
        {
            IBooleanParameter bafParameter = null;
            if (ValuesInfo.KeyMap.ContainsKey(bafUIKey))
                bafParameter = Data[ValuesInfo.KeyMap[bafUIKey]] as IBooleanParameter;
            if (bafParameter != null)
            {
                // ZeroSpanBoolean is read by its data key directly rather than through the key
                // map.
                var zeroSpanOn = Data["ZeroSpanBoolean"] as IBooleanParameter;
                IEnumParameter emcStandard = Data.SafeGet<IEnumParameter>(Agilent.SA.Names.EmcStandard);
                var bafParmVal = new BooleanParamValue(bafParameter,null,BoolLabelType.OnOff) {InitLabelType = BoolLabelType.None,
                    Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = IsRbwModeVisible(zeroSpanOn, emcStandard), zeroSpanOn, emcStandard)
                };
                AddValue(bafUIKey,bafParmVal);

                annotationViewValue.LabelFunc = () =>
                {
                    // No "#" is added when the BAF is true or when the RBW mode is hidden.
                    return (bafParameter.Value || !IsRbwModeVisible(zeroSpanOn, emcStandard)) ? paramValue.Label : "#" + paramValue.Label;
                }; // Add the "#" (for extrapolated) if the bafParameter is false
                if (annotationViewValue.Modifier == null)
                      annotationViewValue.Modifier =
                       new ValueModifier<ComputedValue<string>>((value) => value.RefreshMetadata(), bafParameter);
                    // When the baf value changes, we want to refresh the annotation's metadata
            }
            else
            { 
                annotationViewValue.LabelFunc = paramValue.LabelFunc; // Don't add the "#" if there's no BAF parameter
            }
        }

        /// <summary>
        /// The annotation shows SweepTimeDisplayed when present, otherwise the given value. Its
        /// text is prefixed with "(FFT) ~" in FFT mode, or with "~" when the time annotation is
        /// Estimated; for example, "(FFT) ~" followed by the sweep-time string. It updates when the
        /// sweep time, sweep type or time annotation changes.
        /// </summary>
        protected virtual void AddSweepAnnotationViewValue(NumericParamValue paramValue,string bafUIKey, string sweepTypeKey, string annotationKey, ValuesInfo info)
        {
         
            IEnumParameter sweepType = Data.SafeGet<IEnumParameter>(sweepTypeKey);
            var timeAnnot = Data["SweepTimeAnnot"] as IEnumParameter;
            NumericParamValue sweepTime = (Values.ContainsKey("SweepTimeDisplayed"))
                ? (NumericParamValue)Values["SweepTimeDisplayed"]
                : paramValue;
    
            var annotationViewValue = new ComputedValue<string>(Data, annotationKey, true, sweepTime.Parameter, sweepType, timeAnnot)
            {
                GetFunction = () =>
                                  {
                                      // We want to generate the annotation based on the parameter value we're adding, so right off, we'll register it against the data updates for the viewValue to be refreshed periodically
                                      string emptyString = string.Empty;
                                      if (IsFftMode(sweepType))
                                      {
                                          emptyString = "(FFT) ~";
                                      }
                                      else if ((timeAnnot != null) && (NormalEstimated)timeAnnot.Value == NormalEstimated.Estimated)
                                      {
                                          emptyString = "~";
                                      }
                                      return string.Concat(emptyString, sweepTime.ValueAsString);
                                  }
            };

            IBooleanParameter bafParameter = null;
            if (ValuesInfo.KeyMap.ContainsKey(bafUIKey))
                bafParameter = Data[ValuesInfo.KeyMap[bafUIKey]] as IBooleanParameter;
          
            if (bafParameter != null)
            {
                var zeroSpanOn = Data["ZeroSpanBoolean"] as IBooleanParameter; // Can be null if only a BAF parameter is mapping directly to the annotation (i.e. FFT mode)
                var bafParmVal = new BooleanParamValue(bafParameter, null, BoolLabelType.OnOff) {InitLabelType = BoolLabelType.None};
                // Visibility is set once here, and the modifier then recomputes it whenever zero
                // span changes; with no zero-span object the value stays visible.
                bafParmVal.IsVisible = zeroSpanOn == null || !zeroSpanOn.Value; // On by default, unless in zero span.  Otherwise visibility will only be on if the BAF is on
                bafParmVal.Modifier =
                    new ValueModifier<ParamValue>(pv => pv.IsVisible = zeroSpanOn == null || !zeroSpanOn.Value,
                                                  zeroSpanOn);
                AddValue(bafUIKey, bafParmVal);
                // The label function is evaluated once here, so the stored text is fixed at setup
                // rather than recomputed on each label refresh.
                if(info.LabelFuncs.ContainsKey("SweepTime"))
                    _sweepAnnot = info.LabelFuncs["SweepTime"]();
                else
                    _sweepAnnot = SoftpanelResources.Sweep;
                annotationViewValue.LabelFunc = () =>
                {
                    // No "#" is added when the BAF is true, in FFT mode, or when zero span is on.
                    return (bafParameter.Value || IsFftMode(sweepType) || IsZeroSpanNotNullAndOn(zeroSpanOn)) ? _sweepAnnot : "#" + _sweepAnnot;
                }; // Add the "#" (for extrapolated) if the bafParameter is false
                // Unlike the VBW and RBW paths, this always installs the refresh modifier; the
                // sweep-time modifiers from MiscItems go to SweepTime and SweepTimeAuto instead.
                annotationViewValue.Modifier =
                    new ValueModifier<ComputedValue<string>>((value) => value.RefreshMetadata(), bafParameter);
                    // When the baf value changes, we want to refresh the sweep annotation's metadata
            }
            AddValue(annotationKey, annotationViewValue);
        }

        protected virtual bool IsZeroSpanNotNullAndOn(IBooleanParameter zeroSpanOn)
        {
            return zeroSpanOn != null && zeroSpanOn.Value;
        }

        /// <summary>
        /// The mode is hidden only in zero span when the EMC standard is OFF or absent. Zero span
        /// with CISPR selected, or any swept span, leaves it visible.
        /// </summary>
        protected virtual bool IsRbwModeVisible(IBooleanParameter zeroSpanOn, IEnumParameter emcStandard)
        {
            bool normMode = true;
            if (IsZeroSpanNotNullAndOn(zeroSpanOn) && (emcStandard != null && emcStandard.Value.Equals(EmcStandard.OFF) || emcStandard == null))
            {
                normMode = false;
            }
            return normMode;
        }
 
        protected virtual bool IsFftMode(IEnumParameter sweepType)
        {
            return sweepType.Value.Equals(SweepTypeUI.FFT);
        }

        /// <summary>
        /// Stores the point count under "SweepPoints" and adds an annotation that refreshes when
        /// that parameter changes.
        /// </summary>
        protected virtual void AddSweepPointViewValue(string sweepPointKey)
        {
            var sweepPoints = Data.SafeGet<IIntParameter>(sweepPointKey);
            var sweepPointValue = new NumericParamValue(sweepPoints, "SweepPoints", true)
                                      {LabelFunc = SoftpanelResources.Methods.Points};
            AddValue(sweepPointValue);
            AddValue(new ComputedValue<string>(Data, "SweepPointsAnnotation", true, sweepPoints) { GetFunction = GetSweepPointsAnnotation });
        }

        /// <summary>
        /// Reads the stored SweepPoints value; a ValueAsString of "1001" gives " (1001 pts)".
        /// </summary>
        private string GetSweepPointsAnnotation()
        {
            return string.Format(" ({0} pts)", SweepPoints.ValueAsString);
        }

        /// <summary>
        /// The annotation text is the filter prefix followed by the RBW value string. It refreshes
        /// when the RBW, normalized flag, filter type, filter bandwidth or EMC standard changes; a
        /// null normalized flag is passed through as it is.
        /// </summary>
        protected virtual void AddRbwTypeAnnotationViewValue(NumericParamValue paramValue, string bafUIKey, string filterTypeKey, string filterBwKey, string emcStandardKey, string annotationKey, ValueModifier<ComputedValue<string>> modifier)
        {
            var rbw = (IFrequencyParameter) paramValue.Parameter;
            var filterType = Data.SafeGet<IEnumParameter>(filterTypeKey);
            var filterBw = Data.SafeGet<IEnumParameter>(filterBwKey);
            var emcStandard = Data.SafeGet<IEnumParameter>(emcStandardKey);
            var normalized = Data.SafeGetIfExists<IBooleanParameter>(bafUIKey); // Not all models will have a normalized baf parameter (FFT, for instance).
            
            var annotationViewValue = new ComputedValue<string>(
                Data,
                annotationKey,
                true,
                rbw,
                normalized,
                filterType,
                filterBw,
                emcStandard)
            {
                GetFunction = () => GetFilterTypeAnnotationText(rbw, filterType, filterBw, emcStandard) + paramValue.ValueAsString,
                Modifier = modifier
            };

            SetupRbwAnnotationProperties(paramValue, bafUIKey, annotationViewValue);
            AddValue(annotationKey, annotationViewValue);
        }

        /// <summary>
        /// Under CISPR, an RBW of exactly 200, 9000, 120000 or 1000000 gives " (CISPR) " and any
        /// other value gives " (-6dB) ". Under MIL, decade values from 10 to 1000000 give " (MIL) "
        /// and others give " (Impulse) ". Any other standard falls back to the filter shape.
        /// </summary>
        protected virtual string GetFilterTypeAnnotationText(IFrequencyParameter rbw, IEnumParameter filterType, IEnumParameter filterBw, IEnumParameter emcStandard)
        {
            switch ((EmcStandard) emcStandard.Value)
            {
                case EmcStandard.Cispr:
                    return IsRbwDefinedByCispr(rbw) ?RbwCispr : Rbw6db;
                case EmcStandard.Mil:
                    return IsRbwDefinedByMil(rbw) ? RbwMil : RbwImpulse;
                default:
                    return RbwAnnotationText(filterType, filterBw);
            }
        }

        /// <summary>
        /// Only exact matches count, so a value that differs slightly from a listed decade is
        /// labeled impulse.
        /// </summary>
        private static bool IsRbwDefinedByMil(IFrequencyParameter  rbw)
        {
            return object.Equals(rbw.Value, 10.0) || object.Equals(rbw.Value, 100.0) ||
                   object.Equals(rbw.Value, 1000.0) || object.Equals(rbw.Value, 10000.0) ||
                   object.Equals(rbw.Value, 100000.0) || object.Equals(rbw.Value, 1000000.0);
        }

        private static bool IsRbwDefinedByCispr(IFrequencyParameter rbw)
        {
            return object.Equals(rbw.Value, 200.0) || object.Equals(rbw.Value, 9000.0) ||
                   object.Equals(rbw.Value, 1000000.0) || object.Equals(rbw.Value, 120000.0);
        }

        /// <summary>
        /// Flattop always gives its prefix, Gaussian depends on the filter bandwidth setting, and
        /// analog FFT gets none.
        /// </summary>
        private static string RbwAnnotationText(IEnumParameter filterType, IEnumParameter filterBw)
        {
            // Annotation depends on the filter type and the bandwidth
            switch ((RbwShape) filterType.Value)
            {
                case RbwShape.Flattop42:
                    // If the filter is flattop, it doesn't matter what the Filter BW is
                    return FlattopRbwAnnotationText();

                case RbwShape.Gaussian:
                    // If the filter is Gaussian, the Filter BW setting matters
                    return GaussianRbwAnnotationText(filterBw);

                case RbwShape.AnalogFft:
                    // The analog FFT filter does not have a shape annotation
                    return string.Empty;

                default:
                    // An unexpected shape triggers a debug assertion and then gives no prefix, so
                    // the annotation shows only the value.
                    AssertUtil.DebugAssert("SpectrumTraceResultViewModel.RbwAnnotationText", false,
                        "unknown filter type" + filterType.Value);
                    return string.Empty;
            }
        }

        private static string FlattopRbwAnnotationText()
        {
            return RbwFlattop;
        }

        private static string GaussianRbwAnnotationText(IEnumParameter filterBw)
        {
            // Normal Gaussian bandwidth gives no prefix; -6 dB, impulse and noise each map to
            // their padded text.
            switch ((RbwFilterBw) filterBw.Value)
            {
                case RbwFilterBw.Normal:
                    return string.Empty;

                case RbwFilterBw.BandwidthPoint6Db:
                    return Rbw6db;

                case RbwFilterBw.Impulse:
                    return RbwImpulse;

                case RbwFilterBw.Noise:
                    return RbwNoise;

                default:
                    AssertUtil.DebugAssert(
                        "SpectrumTraceResultViewModel.GaussianRbwAnnotationText", false,
                        "unknown filter BW" + filterBw.Value);
                    return string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Removes the old entry before adding the new one, because Add on an existing key would
        /// fail; the property and Values then hold the same object.
        /// </summary>
        protected void SetLeftFrequencyAnnotation(IViewValue value)
        {
            if(this.Values.ContainsKey(LeftFrequencyAnnotationName))
                this.Values.Remove(LeftFrequencyAnnotationName);
            LeftFrequencyAnnotation = value;
            this.Values.Add(LeftFrequencyAnnotationName, LeftFrequencyAnnotation);
        }

        protected void SetRightFrequencyAnnotation(IViewValue value)
        {
            if(this.Values.ContainsKey(RightFrequencyAnnotationName))
                this.Values.Remove(RightFrequencyAnnotationName);
            RightFrequencyAnnotation = value;
            this.Values.Add(RightFrequencyAnnotationName, RightFrequencyAnnotation);
        }

        /// <summary>
        /// Scales the value by a power of ten that is a multiple of three. For 1.5e9, log10 is
        /// about 9.18, which divided by 3 and floored gives 3, so the exponent is 9 and the
        /// coefficient is 1.5. Zero skips the logarithm, and negative values use their magnitude.
        /// With G4, a coefficient of 1.23456 prints as "1.235", and the unit string comes from the
        /// unscaled value.
        /// </summary>
        protected virtual string FormatFrequency(double value, string format = "G4")
        {
          double exp = (value==0)?0:(Math.Floor(Math.Log10(Math.Abs(value))/3))*3;
          double coeff = value / Math.Pow(10, exp);
          return coeff.ToString(format) + " " + NumericStringFormatter.FreqUnitString(value);
        }

        #region overrides
        /// <summary>
        /// Converts an axis range into center and span; a range of 0.95e9 to 1.05e9 gives a center
        /// of 1e9 and a span of 1e8. The center is written before the span.
        /// </summary>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            ViewCenterFreq.Value = (xStop + xStart) / 2;
            ViewSpan.Value = (xStop - xStart);
        }

        protected override void ReportInterimGestureResult()
        {
            base.ReportInterimGestureResult();
            // After the base step, a non-null preview range is applied at once, with its undo and
            // redo information; with no preview nothing further happens.
            var preview = PreviewXRange;
            if (preview != null)
                UpdateXRange(preview.Start, preview.Stop,preview.GestureUndoRedoInfo);
        }
        #endregion
    }
}
