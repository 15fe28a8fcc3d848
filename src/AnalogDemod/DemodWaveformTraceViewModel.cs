/*
 * Drives a graph of a demodulated waveform, built from five display traces that are filled from
 * list parameters in the shared Data store. The constructor reads the demod type from the
 * measurement and sets up a marker adapter. It then runs Initialize, which picks Y-axis units,
 * wires X-axis offset, duration and point-count controls with their annotations, adds visibility
 * toggles and builds the marker context menu. When new results arrive, UpdateResults repaints the
 * traces; toggle and unit changes repaint only the part they affect. The Y-axis limits are derived
 * from reference level, scale per division and reference position.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.AnalogDemod
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.SA.Data;
    using Agilent.SA.Dsp;
    using Agilent.SA.Measurements.ADemod;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;
    using System.Collections.Generic;
    using Xsa.Presentation.Graph;
    using MarkerMode = Agilent.SA.Types.MarkerMode;

    /// <summary>
    /// Trace indices used throughout: 0 is the demod trace, 1 max, 2 min, 3 average and 4 the
    /// reference trace.
    /// </summary>
    [View(typeof(DemodWaveformTraceView))]
    public class DemodWaveformTraceViewModel : GeneralTraceResultViewModel
    {
        /// <summary>
        /// Display converters for the Y scale: percent for AmAccuracy, frequency for FmAccuracy and
        /// FelDeviation, radian for PmAccuracy, and degree for PmAccuracy once the degree unit is
        /// chosen.
        /// </summary>
        NumericConverter percentConverter = new NumericConverter(new Units("%"), 3);
        NumericConverter freqConverter = new NumericConverter(new Units("Hz, GHz, MHz, kHz"), 3);
        NumericConverter radianConverter = new NumericConverter(new Units("rad"), 3);
        NumericConverter degreeConverter = new NumericConverter(new Units("deg"), 3);

        /// <summary>
        /// Parameters looked up from Data in Initialize. Several stay null when the demod type or
        /// data store does not provide them.
        /// </summary>
        private ITimeParameter _xStartOffset;
        private ITimeParameter _xDuration;
        private IIntParameter _tracePoints;
        private IBooleanParameter _demodRefTraceVisible;
        private IBooleanParameter _demodTraceVisible;
        private IBooleanParameter _demodAvgTraceVisible;
        private IBooleanParameter _demodMaxTraceVisible;
        private IBooleanParameter _demodMinTraceVisible;
        private IEnumParameter _yAxisUnit;        //Phase measurement only
        /// <summary>
        /// Read once in the constructor; it selects units, which controls exist and how traces are
        /// shown.
        /// </summary>
        private DemodType _demodType;
        private string _windowTitle;

        /// <summary>
        /// Held until Initialize copies them onto the base view model. Null arguments leave these
        /// defaults in place.
        /// </summary>
        private string _resultName = null;
        private Func<string> _resultNameFunc = null;
        private int _resultNumber = 1;

        /// <summary>
        /// markerTrace is the marker trace number that maps to display trace 0; see the converter
        /// below.
        /// </summary>
        public DemodWaveformTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, string windowTitle, string resultName, Func<string> resultNameFunc, int resultNumber, int markerTrace)
            : 
            base(viewData, InitValuesInfo(), parent, locator, serviceContext)
        {
            
            // Fields are stored before Initialize runs because Initialize reads them. A null
            // windowTitle leaves _windowTitle null when it reaches GetWindowTitle.
            if (windowTitle != null)
                this._windowTitle = windowTitle;
            if (resultName != null)
                this._resultName = resultName;
            if (resultNameFunc != null)
                this._resultNameFunc = resultNameFunc;
            this._resultNumber = resultNumber;
            // Assumes the measurement exposes IDemodMeasInfoProvider. Its DemodType fixes the
            // layout for the life of this view model.
            IDemodMeasInfoProvider demodInfo = base.Measurement.GetInterface<IDemodMeasInfoProvider>();
            this._demodType = demodInfo.DemodType;
            
            this.MarkerAdapter = new ADemodMarkerAdapter(viewData);
            // Maps marker trace numbers to display trace indices. With markerTrace = 1: 1→0, 2→1,
            // 3→2, 4→3, 8→4, and any other number such as 5 gives -1.
            MarkerAdapter.TraceNumberConverter = n =>
            {
                if (n == markerTrace) return 0;
                if (n == markerTrace+1) return 1;
                if (n == markerTrace+2) return 2;
                if (n == markerTrace+3) return 3;
                if (n == markerTrace+7) return 4;
                return -1;
            };

            // Runs only for this exact type, so a derived class has to call Initialize itself,
            // after its own fields are set.
            if (this.GetType() == typeof(DemodWaveformTraceViewModel))
                this.Initialize(this.ValuesInfo);

            // Added after Initialize, so it exists on every path, including derived types that
            // initialize later.
            var demwType = new LocalEnumValue<DemodType>("CDemodType");
            demwType.Value = _demodType;
            this.AddValue(demwType);
        }

        /// <summary>
        /// Relies on the constructor having set _windowTitle, _resultName, _resultNameFunc,
        /// _resultNumber and _demodType. Any reordering of the constructor must keep that.
        /// </summary>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            WindowTitle.LabelFunc =  () => GetWindowTitle(this._windowTitle);
            this.ResultName = this._resultName;
            this.Name.GetFunction = this._resultNameFunc;
            this.ResultNumber = this._resultNumber;

            // Demod types not listed keep the base units and converters. PmAccuracy starts in
            // radians; UpdateYScaleAnnotations may later switch it to degrees.
            switch (this._demodType)
            {
                case DemodType.AmAccuracy:
                    this.ReferenceLevel.Units = Units.ParseWithoutSemantics(UnitTerminations.PercentTerminations);
                    this.ReferenceLevel.Converter = this.percentConverter;
                    this.ScalePerDivision.Units = Units.ParseWithoutSemantics(UnitTerminations.PercentTerminations);
                    this.ScalePerDivision.Converter = this.percentConverter;
                    break;
                case DemodType.FmAccuracy:
                case DemodType.FelDeviation:
                    this.ReferenceLevel.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                    this.ReferenceLevel.Converter = this.freqConverter;
                    this.ScalePerDivision.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                    this.ScalePerDivision.Converter = this.freqConverter;
                    break;
                case DemodType.PmAccuracy:
                    this.ReferenceLevel.Units = Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
                    this.ReferenceLevel.Converter = this.radianConverter;
                    this.ScalePerDivision.Units = Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
                    this.ScalePerDivision.Converter = this.radianConverter;
                    break;
            }

            // The KeyMap entries come from InitValuesInfo, so the parameter names
            // "DemodWaveformOffsetTime" and "Sweep Time" must stay in step with those keys.
            this._xStartOffset = this.Data.SafeGet<ITimeParameter>(info.KeyMap["XLeftPopup1"]);
            this._xDuration = this.Data.SafeGet<ITimeParameter>(info.KeyMap["XRightPopup1"]);
            this._tracePoints = this.Data.SafeGet<IIntParameter>("DemodWaveformPoints");

            // The start annotation shows the X-axis minimum, which is just the offset, so only
            // _xStartOffset is passed.
            this.AddValue(new ComputedValue<string>(this.Data, "XStartAnnotation", true, _xStartOffset)
            {
                GetFunction = () => GetBottomLeftAnnotation(GetXAxisMin())
            });

            // The stop annotation shows offset plus duration, so both parameters are passed.
            this.AddValue(new ComputedValue<string>(this.Data, "XStopAnnotation", true, _xStartOffset, _xDuration)
            {
                GetFunction = () => GetBottomRightAnnotation(GetXAxisMax())
            });

            // Point count, offset control and trace toggles exist only for these three types. For
            // FelDeviation the visibility fields stay null, which UpdateTraces relies on.
            if (this._demodType == DemodType.AmAccuracy 
                || this._demodType == DemodType.FmAccuracy
                || this._demodType == DemodType.PmAccuracy)
            {
                // The point-count annotation is tied to _tracePoints and formats its raw value,
                // for example "1001" after the resource prefix.
                this.AddValue(new ComputedValue<string>(this.Data, "XCenterRow1Value", true, this._tracePoints)
                {
                    GetFunction = () => GetBottomCenterAnnotation(this._tracePoints.Value)
                });

                // Replaces the "XLeftPopup1" value with an offset control that has its own label
                // and time units.
                var newStartKey = new NumericParamValue(this._xStartOffset, null, true)
                {
                    LabelFunc = SoftpanelResources.Methods.DemodWaveformOffset,
                    Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)
                };

                this.AddValue("XLeftPopup1", newStartKey);

                var newPointsKey = new NumericParamValue(this._tracePoints, null, true)
                {
                    LabelFunc = SoftpanelResources.Methods.DemodWaveformPoints,
                    Units = Units.NoUnits
                };
                this.AddValue("XCenterPopup1", newPointsKey);

                // Each of the four toggles calls UpdateDemodTracesVisible, which reads all four
                // flags. A change to one therefore reapplies visibility to traces 0 to 3.
                this._demodTraceVisible = this.Data.SafeGet<IBooleanParameter>("DemodTraceVisible");
                if (this._demodTraceVisible != null)
                {
                    var demodTraceKey = new BooleanParamValue(this._demodTraceVisible, "DemodTraceVisible");
                    demodTraceKey.OnChange = () =>
                    {
                        this.UpdateDemodTracesVisible();
                    };
                    this.AddValue(demodTraceKey);
                }

                this._demodAvgTraceVisible = this.Data.SafeGet<IBooleanParameter>("DemodAvgTraceVisible");
                if (this._demodAvgTraceVisible != null)
                {
                    var demodAvgTraceKey = new BooleanParamValue(this._demodAvgTraceVisible, "DemodAvgTraceVisible");
                    demodAvgTraceKey.OnChange = () =>
                    {
                        this.UpdateDemodTracesVisible();
                    };
                    this.AddValue(demodAvgTraceKey);
                }

                this._demodMaxTraceVisible = this.Data.SafeGet<IBooleanParameter>("DemodMaxTraceVisible");
                if (this._demodMaxTraceVisible != null)
                {
                    var demodMaxTraceKey = new BooleanParamValue(this._demodMaxTraceVisible, "DemodMaxTraceVisible");
                    demodMaxTraceKey.OnChange = () =>
                    {
                        this.UpdateDemodTracesVisible();
                    };
                    this.AddValue(demodMaxTraceKey);

                }

                this._demodMinTraceVisible = this.Data.SafeGet<IBooleanParameter>("DemodMinTraceVisible");
                if (this._demodMinTraceVisible != null)
                {
                    var demodMinTraceKey = new BooleanParamValue(this._demodMinTraceVisible, "DemodMinTraceVisible");
                    demodMinTraceKey.OnChange = () =>
                    {
                        this.UpdateDemodTracesVisible();
                    };
                    this.AddValue(demodMinTraceKey);
                }

                // The data parameter is "RefTraceVisible", but the view value is registered as
                // "DemodRefTraceVisible".
                this._demodRefTraceVisible = this.Data.SafeGet<IBooleanParameter>("RefTraceVisible");
                if (this._demodRefTraceVisible != null)
                {
                    var demodRefTraceKey = new BooleanParamValue(this._demodRefTraceVisible, "DemodRefTraceVisible");
                    demodRefTraceKey.OnChange = () =>
                    {
                        this.UpdateDemodRefTraceVisible();
                    };
                    this.AddValue(demodRefTraceKey);
                }
            }

            // The duration control is added for every demod type, unlike the offset and point
            // controls above.
            var newDurKey = new NumericParamValue(this._xDuration, null, true)
            {
                LabelFunc = SoftpanelResources.Methods.DemodWaveformTime,
                Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations)
            };
            this.AddValue("XRightPopup1", newDurKey);

            // The Y-unit choice is offered only for PmAccuracy, so _yAxisUnit stays null for every
            // other type.
            if (this._demodType == DemodType.PmAccuracy)
            {
                this._yAxisUnit = this.Data.SafeGet<IEnumParameter>("DemodWaveformUnitPM");  //Phase measurement only
                if (this._yAxisUnit != null)
                {
                    var yUnit = new EnumParamValue<DemodWfmUnitPM>(this._yAxisUnit, "YUnitPM");
                    yUnit.LabelFunc = SoftpanelResources.Methods.YAxisUnit;

                    yUnit.OnChange = () =>
                    {
                        this.UpdateYAxisUnit();
                    };

                    this.AddValue(yUnit);
                }
            }
           
            // Five traces, indices 0 to 4, matching the indices used in UpdateTraces and the
            // marker converter.
            for (int i = 0; i < 5; i++)
                this.Traces.Add(new DisplayTrace(i));

            this.InitializeContextMenus();

        }

        /// <summary>
        /// These accessors cast entries from Values by key. YUnitPM exists only when the PM unit
        /// parameter was found in Initialize.
        /// </summary>
        public LocalEnumValue<DemodType> CDemodType => (LocalEnumValue<DemodType>) Values["CDemodType"];

        public ComputedValue<string> XStartAnnotation => (ComputedValue<string>)Values["XStartAnnotation"];

        public ComputedValue<string> XStopAnnotation => (ComputedValue<string>)Values["XStopAnnotation"];

        public EnumParamValue<DemodWfmUnitPM> YUnitPM => (EnumParamValue<DemodWfmUnitPM>)Values["YUnitPM"];

        /// <summary>
        /// Reapplies the Y units on activation, so a degree setting chosen for PM takes effect over
        /// the radians set in Initialize.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);
            this.UpdateYScaleAnnotations();
        }

        /// <summary>
        /// Maps each flag to its fixed index: demod 0, max 1, min 2, average 3. It assumes all four
        /// parameters were found.
        /// </summary>
        private void UpdateDemodTracesVisible()
        {
            this.Traces[0].IsVisible = this._demodTraceVisible.Value;
            this.Traces[1].IsVisible = this._demodMaxTraceVisible.Value;
            this.Traces[2].IsVisible = this._demodMinTraceVisible.Value;
            this.Traces[3].IsVisible = this._demodAvgTraceVisible.Value;
            this.NotifyOfPropertyChange(() => this.Traces);
        }

        /// <summary>
        /// Reads the reference trace data afresh, because the stored list may have changed since
        /// the last repaint.
        /// </summary>
        private void UpdateDemodRefTraceVisible()
        {
            IBooleanParameter isRefTraceEmptyFlag = this.Data.SafeGet<IBooleanParameter>("IsRefTraceEmpty");
            SAListParameter<float> refDataList = this.Data.SafeGet<SAListParameter<float>>("RefDemodTraceY");

            // At least two points are needed. A one-point list hides trace 4 even when the toggle
            // is on and the empty flag is false.
            if (this._demodRefTraceVisible.Value  && (refDataList.Value.Length>1) && !isRefTraceEmptyFlag.Value)
            {
                this.Traces[4].Update(refDataList.Value, refDataList.Value.Length);
                this.Traces[4].IsVisible = true;
            }
            else
                this.Traces[4].IsVisible = false;

            this.NotifyOfPropertyChange(() => this.Traces);
        }

        /// <summary>
        /// Units change first, then the traces are repainted so their values match the new scale.
        /// </summary>
        private void UpdateYAxisUnit()
        {
            this.UpdateYScaleAnnotations();
            this.UpdateTraces();
        }

        /// <summary>
        /// Units change only when the PM unit parameter exists, but the change is notified every
        /// time so the annotations refresh.
        /// </summary>
        private void UpdateYScaleAnnotations()
        {
            if (this._yAxisUnit != null)
            {
                if ((DemodWfmUnitPM)this._yAxisUnit.Value == DemodWfmUnitPM.Degree)
                {
                    this.ReferenceLevel.Units = Units.ParseWithoutSemantics(UnitTerminations.DegreeTerminations);
                    this.ReferenceLevel.Converter = this.degreeConverter;
                    this.ScalePerDivision.Units = Units.ParseWithoutSemantics(UnitTerminations.DegreeTerminations);
                    this.ScalePerDivision.Converter = this.degreeConverter;
                }
                else
                {
                    this.ReferenceLevel.Units = Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
                    this.ReferenceLevel.Converter = this.radianConverter;
                    this.ScalePerDivision.Units = Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
                    this.ScalePerDivision.Converter = this.radianConverter;
                }
            }
            this.ReferenceLevel.NotifyChange();
            this.ScalePerDivision.NotifyChange();
        }

        /// <summary>
        /// Builds the marker-mode value and registers the context menu entries.
        /// </summary>
        private void InitializeContextMenus()
        {
            // marker mode and context menu
            IParameterArray modeList = base.Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            // The selected marker number is 1-based; the modifier turns it into a 0-based array
            // index, so marker 1 uses index 0 of modeList.
            IIntParameter selectedMarkerParameter = base.Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            int index = 0;
            EnumParamValue enumParamValueMode = new EnumParamValue(modeList, index, typeof(MarkerMode), null)
            {
                Modifier = new ValueModifier<ParamValue>(paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, selectedMarkerParameter),
            };
            base.AddValue(enumParamValueMode);

            // All items are registered before CreateItems, which runs once at the end.
            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            // The same mode value backs all four mode items, each with a different MarkerMode to
            // set.
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Normal), enumParamValueMode, MarkerMode.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Delta), enumParamValueMode, MarkerMode.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.FixedDelta), enumParamValueMode, MarkerMode.FixedDelta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerMode.Off), enumParamValueMode, MarkerMode.Off);

            // Each peak-search item passes a marker action name to ExecuteMarkerAction.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecuteMarkerAction("m_maxPeakSearch"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeak, () => ExecuteMarkerAction("m_nextPeakSearch"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => ExecuteMarkerAction("m_minPeakSearch"));

            ContextMenuViewModel.CreateItems();
        }

        /// <summary>
        /// Static, because it runs inside the base constructor call before this instance exists.
        /// </summary>
        protected static ValuesInfo InitValuesInfo()
        {
            ValuesInfo info = new ValuesInfo();
            // Maps view keys to data parameter names. The X popups share time units, and the Y
            // keys point at the "2" variants of the scale parameters.
            info.KeyMap.Add ("XLeftPopup1",  "DemodWaveformOffsetTime");
            info.KeyMap.Add ("XRightPopup1",  "Sweep Time");
            info.KeyMap.Add ("XCenterPopup1",  "DemodWaveformPoints");

            Units units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            info.Units.Add("XLeftPopup1", units);
            info.Units.Add("XRightPopup1", units);

            info.KeyMap.Add("ReferenceLevel", "ReferenceLevel2");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv2");

            info.KeyMap.Add("YRefPosition", "YReferencePosition2");
            // Only Top, Center and Bottom are offered, which are the three positions GetYAxisMax
            // and GetYAxisMin handle without throwing.
            List<object> byrList = new List<object>() { YRefPosition.Top, YRefPosition.Center, YRefPosition.Bottom };
            info.EnumTypes.Add("YRefPosition", typeof(YRefPosition));
            info.EnumTypeLists["YRefPosition"] = byrList;

            return info;
        }

        protected override void UpdateResults()
        {
            this.UpdateTraces();
        }

        /// <summary>
        /// Paints traces 0 to 4 from the four demod lists plus the reference list. Nothing changes,
        /// and no notification is sent, when the demod list is null or empty.
        /// </summary>
        private void UpdateTraces() 
        {
            SAListParameter<float>  demodDataY = this.Data.SafeGet<SAListParameter<float>>("DemodTraceY"),
                                demodAvgDataY = this.Data.SafeGet<SAListParameter<float>>("DemodAvgTraceY"),
                                demodMaxDataY = this.Data.SafeGet<SAListParameter<float>>("DemodMaxTraceY"),
                                demodMinDataY = this.Data.SafeGet<SAListParameter<float>>("DemodMinTraceY");

            // The lists are passed by ref, so the helper can replace any of them with other lists
            // for this demod type before painting.
            ADemodResultUtils.GetDemodWaveformTraceToDisplay(this._demodType, this.Data, ref demodDataY, ref demodMaxDataY, ref demodMinDataY, ref demodAvgDataY);

           // Paint the trace
            var averageIsOn = Data.SafeGet<IBooleanParameter>( "Average State");
            if (demodDataY.Value != null && demodDataY.Value.Length > 0)
            {
                this.Traces[0].Update(demodDataY.Value, demodDataY.Value.Length);
                // For FelDeviation the short-circuit OR makes the trace visible without reading
                // the toggle field, which is null for that type.
                this.Traces[0].IsVisible = this._demodType == DemodType.FelDeviation ||  this._demodTraceVisible.Value;

                // With averaging on, max, min and average are painted. With it off, they are
                // hidden, whatever their toggles say.
                if (averageIsOn.Value)
                {
                    // Only the max list is checked. If it is empty, traces 1 to 3 keep their
                    // previous data and visibility.
                    if ( demodMaxDataY.Value !=null && demodMaxDataY.Value.Length>0 ) 
                    {
                        this.Traces[1].Update(demodMaxDataY.Value, demodMaxDataY.Value.Length);
                        this.Traces[1].IsVisible = this._demodType == DemodType.FelDeviation || this._demodMaxTraceVisible.Value;

                        this.Traces[2].Update(demodMinDataY.Value, demodMinDataY.Value.Length);
                        this.Traces[2].IsVisible = this._demodType == DemodType.FelDeviation || this._demodMinTraceVisible.Value;

                        this.Traces[3].Update(demodAvgDataY.Value, demodAvgDataY.Value.Length);
                        this.Traces[3].IsVisible = this._demodType == DemodType.FelDeviation || this._demodAvgTraceVisible.Value;
                    }
                }
                else
                {
                    this.Traces[1].IsVisible = false;
                    this.Traces[2].IsVisible = false;
                    this.Traces[3].IsVisible = false;
                }
                
                // The reference trace is handled only for the types that have a reference toggle.
                // Its rule matches UpdateDemodRefTraceVisible, including the two-point minimum.
                if (this._demodType == DemodType.AmAccuracy 
                    || this._demodType == DemodType.FmAccuracy
                    || this._demodType == DemodType.PmAccuracy) 
                {
                    IBooleanParameter refTraceIsOn = this.Data.SafeGet<IBooleanParameter>("RefTraceVisible");
                    IBooleanParameter isRefTraceEmptyFlag = this.Data.SafeGet<IBooleanParameter>("IsRefTraceEmpty");
                    SAListParameter<float> refDataList = this.Data.SafeGet<SAListParameter<float>>("RefDemodTraceY");
                    if (refTraceIsOn.Value  && (refDataList.Value.Length>1) && !isRefTraceEmptyFlag.Value)
                    {
                        this.Traces[4].Update(refDataList.Value, refDataList.Value.Length);
                        this.Traces[4].IsVisible = true;
                    }
                    else
                        this.Traces[4].IsVisible = false;
                }

                this.NotifyOfPropertyChange(() => this.Traces);
            }
        }

        /// <summary>
        /// Example: offset 1 ms and duration 10 ms give an X span from 1 ms to 11 ms.
        /// </summary>
        protected override double GetXAxisMin()
        {
            return this._xStartOffset.Value;
        }

        protected override double GetXAxisMax()
        {
            return this._xStartOffset.Value + this._xDuration.Value;
        }

        /// <summary>
        /// ADemodResultUtils.AdjustTimeUnit formats the time value after the localized "Start"
        /// prefix; the stop annotation below does the same with "Stop".
        /// </summary>
        private string GetBottomLeftAnnotation(double value)
        {
            return SoftpanelResources.Start + " " + ADemodResultUtils.AdjustTimeUnit(value);
        }

        private string GetBottomRightAnnotation(double value)
        {
            return SoftpanelResources.Stop + " " + ADemodResultUtils.AdjustTimeUnit(value);
        }

        private string GetBottomCenterAnnotation(double value)
        {
            return SoftpanelResources.Points + " " + value.ToString();
        }

        /// <summary>
        /// Example with reference level 50, scale 10 and 10 divisions: Top gives a maximum of 50,
        /// Center 100 and Bottom 150. A null position parameter is treated as Top.
        /// </summary>
        protected override double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double uppY = 0.0;
            double referenceLevel = refLevelData.Value;
            double scalePerDiv = scalePerDivData.Value;
            YRefPosition yRefPosition = yRefPositionData == null ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;
            switch (yRefPosition)
            {
                case YRefPosition.Center:
                    // numYDivision / 2 is integer division, so 9 divisions give 4 above the
                    // reference, not 4.5.
                    uppY = referenceLevel + scalePerDiv * (numYDivision / 2);
                    break;
                case YRefPosition.Top:
                    uppY = referenceLevel;
                    break;
                case YRefPosition.Bottom:
                    uppY = referenceLevel + scalePerDiv * numYDivision;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Max");
            }
            return uppY;
        }

        /// <summary>
        /// Mirror of GetYAxisMax. With reference level 50, scale 10 and 10 divisions: Top gives a
        /// minimum of -50, Center 0 and Bottom 50. The span is always scale times divisions, except
        /// for odd division counts at Center.
        /// </summary>
        protected override double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double lowY = 0.0;
            double referenceLevel = refLevelData.Value;
            double scalePerDiv = scalePerDivData.Value;
            YRefPosition yRefPosition = yRefPositionData == null ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;
            switch (yRefPosition)
            {
                case YRefPosition.Center:
                    // Integer division again: with 9 divisions only 4 fall below the reference, so
                    // a Center span covers 8 divisions.
                    lowY = referenceLevel - scalePerDiv * (numYDivision / 2);
                    break;
                case YRefPosition.Top:
                    lowY = referenceLevel - scalePerDiv * numYDivision;
                    break;
                case YRefPosition.Bottom:
                    lowY = referenceLevel;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Min");
            }
            return lowY;
        }
    }
}
