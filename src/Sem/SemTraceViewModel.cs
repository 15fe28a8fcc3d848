/*
 * Drives the SEM spectrum graph, which shows up to four traces taken from the "ResultTraceArray"
 * parameter: the spectrum and the absolute, relative and combined limit lines. Initialize creates
 * those four display traces and reads the combined-limit flag from the view info. It then builds
 * the channel and offset detector annotation values, the limit-line change handler, the marker
 * mode value and the context menu, and it subscribes to skin changes. OnSetBrushes recolors the
 * annotation text on skin changes and on activation, and Dispose removes the subscription.
 * UpdateXRangeOverride turns a new frequency range into scale-per-division and reference-frequency
 * settings.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MAC.PhysicsEnums;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Measurements.Sem;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using MeasCore;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    [View(typeof(SemTraceView))]
    public class SemTraceViewModel : SpectrumTraceResultViewModel
    {
        #region fields

        /// <summary>
        /// ChanDetector combined label provider value.
        /// </summary>
        public const string ChanDetector = "ChanDetector";

        /// <summary>
        /// OffsetDetector combined label provider value.
        /// </summary>
        public const string OffsetDetector = "OffsetDetector";

        /// <summary>
        /// Comma divider between fields.
        /// </summary>
        public const string CommaDivider = "CommaDivider";

        /// <summary>
        /// Flag set when the measurement reports a combined limit response.
        /// </summary>
        private bool _combinedLimitTraceAvailable;

        /// <summary>
        /// Handler called when the skin brushes change
        /// </summary>
        private EventHandler _skinsChanged;

        /// <summary>
        /// Boolean indicating whether continuous mode is active.
        /// </summary>
        private IBooleanParameter _continuousMode;

        #endregion

        #region Construct

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="viewData"> viewdata instance</param>
        /// <param name="parent">parent viewModel</param>
        /// <param name="serviceContext">service context</param>
        /// <param name="info">info about the Value on view</param>
        public SemTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(viewData, info, parent, locator, serviceContext)
        {
            // These three assignments run for every instance, including derived types, before any
            // Initialize call.
            this.ResultName = "Trace";
            MarkerAdapter.Keys.ZeroDelta = string.Empty;
            MarkerAdapter.Keys.SettingsDiagram = string.Empty;

            // Only the exact type initializes here, so a derived type can call Initialize itself
            // once its own constructor has finished.
            if (this.GetType() == typeof(SemTraceViewModel))
            {
                this.Initialize(info);
            }
        }

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        /// <param name="info">The view information</param>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            // the constructor of the base class always creates a spectrum view
            // substitute view title because this is a sem measurement
            ((ValueMetadataBase)this.WindowTitle).LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Graph);
            this.Name.GetFunction = SoftpanelResources.Methods.Graph;
            // A direct cast, so it throws if the base registered this entry as anything other than
            // a ComputedValue<string>; its label becomes the display-center text.
            ComputedValue<string> leftFrequencyAnnotation = (ComputedValue<string>)this.Values[LeftFrequencyAnnotationName];
            ((ValueMetadataBase)leftFrequencyAnnotation).LabelFunc = SoftpanelResources.Methods.DispCenter;

            // remember some data, they'll be used when the limit line changes.
            _continuousMode = this.Data.SafeGet<IBooleanParameter>("Continuous Mode");

            // prepare traces
            for (int i = 0; i < 4; ++i)
            {
                // This creates exactly four traces, indices 0 to 3. UpdateResults and the
                // limit-line handler index Traces[0] to Traces[3] directly, so they rely on this
                // count.
                this.Traces.Add(new DisplayTrace(i));
            }

            if (info.MiscItems != null && info.MiscItems.ContainsKey("CombinedLimitTraceAvailable"))
            {
                // The flag stays false unless MiscItems has the key. The stored object is unboxed
                // straight to bool, so a non-bool value throws here.
                _combinedLimitTraceAvailable = (bool)info.MiscItems["CombinedLimitTraceAvailable"];
            }

            // The values built here capture _continuousMode and Traces, so both must be set before
            // this call.
            InitializeContextMenus();
            // The delegate is kept in a field so that Dispose removes the same handler that is
            // added below.
            _skinsChanged = OnSetBrushes;
            // The handler is added only when the skin service is a SkinManager; otherwise the
            // brushes are refreshed only in Activated.
            SkinManager skinManager = this.ServiceContext.Get<ISkinService>() as SkinManager;
            if (skinManager != null)
            {
                skinManager.SkinsChanged += _skinsChanged;
            }
        }

        /// <summary>
        /// The channel detector mode.
        /// </summary>
        public BooleanParamValue ChannelDetectorState
        {
            get
            {
                // Reads the entry that InitializeContextMenus registers under this name.
                return (BooleanParamValue)this.Values["ChannelDetectorState"];
            }
        }

        /// <summary>
        /// The offset channel detector mode.
        /// </summary>
        public BooleanParamValue OffsetDetectorState
        {
            get
            {
                // Reads the entry that InitializeContextMenus registers under
                // "OffsetDetectorState".
                return (BooleanParamValue)this.Values["OffsetDetectorState"];
            }
        }

        /// <summary>
        /// Fire when limitline flag is changed.
        /// </summary>
        public DependencyValue limitLineChanged
        {
            get
            {
                // Reads the DependencyValue that InitializeContextMenus registers for the
                // "LimitLine" parameter.
                return (DependencyValue)this.Values["limitLineChanged"];
            }
        }
        #endregion

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="isDisposing">If set to <c>true</c> the dispose is initiated externally, otherwise it was initiated by the garbage collector.</param>
        protected override void Dispose(bool isDisposing)
        {
            // The handler is removed only on an explicit dispose, so that the skin manager's event
            // no longer holds a reference to this view model.
            if (isDisposing)
            {
                SkinManager skinManager = this.ServiceContext.Get<ISkinService>() as SkinManager;
                if (skinManager != null)
                {
                    skinManager.SkinsChanged -= _skinsChanged;
                }
            }
            base.Dispose(isDisposing);
        }
        
        /// <summary>
        /// Initializes the drop downs.
        /// </summary>
        private void InitializeContextMenus()
        {
            // The false variant of the label table is used for the two drop-downs; the true
            // variant, built below, formats the annotation text.
            Dictionary<object, LabelProvider> enumLabels = SemMeasSetupViewData.GenerateDetectorEnumEntries(false);

            IEnumParameter channelDetector = this.Data.SafeGet<IEnumParameter>("ChannelDetector");
            EnumParamValue chanDetectorDropDown = new EnumParamValue(channelDetector, enumLabels, null)
            {
                LabelFunc = SoftpanelResources.Methods.ChannelDetector
            };

            // Registered under an explicit name, separate from the "ChanDetector" annotation
            // value.
            this.AddValue("SemChanDetectorDropDown", chanDetectorDropDown);

            IBooleanParameter channelDetectorAuto = this.Data.SafeGet<IBooleanParameter>("ChannelDetectorState");
            // Registered as "ChannelDetectorState", the key that the ChannelDetectorState property
            // reads back.
            this.AddValue(new BooleanParamValue(channelDetectorAuto, "ChannelDetectorState", BoolLabelType.ONOFF));

            Dictionary<object, LabelProvider> toggleLabels = SemMeasSetupViewData.GenerateDetectorEnumEntries(true);
            // The color of trace 0 is captured once here for all three annotation values;
            // OnSetBrushes later replaces it with a freshly computed brush.
            Brush annotationBrush = TraceDetectorUtils.GetTraceColor(0, this.View);

            // Lists both the detector mode and the auto flag as dependencies, under the
            // ChanDetector key that OnSetBrushes looks up.
            ComputedValue<string> chanDetectorValue = new ComputedValue<string>(this.Data, ChanDetector, true, new object[] { channelDetector, channelDetectorAuto });
            chanDetectorValue.GetFunction = delegate()
            {
                // The current mode is looked up in the toggle label table, so a mode that is
                // missing from that table throws KeyNotFoundException.
                DetectorMode enumValue = (DetectorMode)channelDetector.Value;
                LabelProvider labelProvider = toggleLabels[enumValue];
                return labelProvider.EnumToLabelFunc.Invoke(enumValue);
            };
            // Tied to the auto flag: true picks the AnnotBar_ChanDet label and false picks
            // AnnotBar_ChanDetHash.
            chanDetectorValue.Modifier = new ValueModifier<ComputedValue<string>>(delegate(ComputedValue<string> cv)
            {
                if (channelDetectorAuto.Value)
                {
                    cv.LabelFunc = SoftpanelResources.Methods.AnnotBar_ChanDet;
                }
                else
                {
                    cv.LabelFunc = SoftpanelResources.Methods.AnnotBar_ChanDetHash;
                }
            }, channelDetectorAuto);
            // Captures the same brush for the channel detector annotation text.
            chanDetectorValue.StyleFunc = () => annotationBrush;
            this.AddValue(chanDetectorValue);

            // The parameter key is the OffsetDetector constant, the same string that later names
            // the offset annotation value.
            IEnumParameter offsetDetector = this.Data.SafeGet<IEnumParameter>(OffsetDetector);
            EnumParamValue offsDetectorDropDown = new EnumParamValue(offsetDetector, enumLabels, null)
            {
                LabelFunc = SoftpanelResources.Methods.OffsetDetector
            };

            // Registered under an explicit name, separate from the "OffsetDetector" annotation
            // value.
            this.AddValue("SemOffsDetectorDropDown", offsDetectorDropDown);

            IBooleanParameter offsetDetectorAuto = this.Data.SafeGet<IBooleanParameter>("OffsetDetectorState");
            // Registered as "OffsetDetectorState", the key that the OffsetDetectorState property
            // reads back.
            this.AddValue(new BooleanParamValue(offsetDetectorAuto, "OffsetDetectorState", BoolLabelType.ONOFF));

            // "Offs Det" toggle button
            ComputedValue<string> offsDetectorValue = new ComputedValue<string>(this.Data, OffsetDetector, true, new object[] { offsetDetector, offsetDetectorAuto });
            // Same lookup as for the channel detector: the offset mode indexes the toggle label
            // table.
            offsDetectorValue.GetFunction = delegate()
            {
                DetectorMode enumValue = (DetectorMode)offsetDetector.Value;
                LabelProvider labelProvider = toggleLabels[enumValue];
                return labelProvider.EnumToLabelFunc.Invoke(enumValue);
            };
            // True picks AnnotBar_OffsDet and false picks AnnotBar_OffsDetHash.
            offsDetectorValue.Modifier = new ValueModifier<ComputedValue<string>>(delegate(ComputedValue<string> cv)
            {
                if (offsetDetectorAuto.Value)
                {
                    cv.LabelFunc = SoftpanelResources.Methods.AnnotBar_OffsDet;
                }
                else
                {
                    cv.LabelFunc = SoftpanelResources.Methods.AnnotBar_OffsDetHash;
                }
            }, offsetDetectorAuto);
            // Captures the same brush for the offset detector annotation text.
            offsDetectorValue.StyleFunc = () => annotationBrush;
            this.AddValue(offsDetectorValue);

            // "," text
            this.AddValue(new LocalValue<string>(CommaDivider) 
            { 
                LabelFunc = () => ", ",
                StyleFunc = () => annotationBrush
            });

            // The limit-line flag on which the dependency value below is built.
            IBooleanParameter limitLine = this.Data.SafeGet<IBooleanParameter>("LimitLine");
            // Registered as "limitLineChanged", the name that the limitLineChanged property reads.
            this.AddValue(new DependencyValue(this.Data, "limitLineChanged", true, new object[] { limitLine })
            {
                ChangedAction = delegate()
                {
                    // When the limit line is off, only the legend text of traces 1 to 3 is
                    // cleared; the spectrum label stays, and UpdateResults hides those traces.
                    if (!limitLine.Value)
                    {
                        // clear the legend strings
                        this.Traces[1].LabelText = String.Empty;
                        // Index 2 is the relative limit trace.
                        this.Traces[2].LabelText = String.Empty;
                        // Index 3 is the combined limit trace.
                        this.Traces[3].LabelText = String.Empty;

                        // Notifies once after all three labels are cleared.
                        this.NotifyOfPropertyChange(() => this.Traces);
                    }

                    // refresh if not continuous mode because no refresh limit setup will be quicker than continuous mode.
                    if (!this._continuousMode.Value)
                    {
                        // Results are rebuilt at once only when continuous mode is off; when it is
                        // on, this handler leaves the traces as they are.
                        this.UpdateResults();
                    }
                }
            });

            // The marker mode array and the selected-marker index together drive the marker mode
            // value.
            IParameterArray markerModeParameterArray = this.Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            // This parameter triggers the modifier below whenever the selected marker changes.
            IIntParameter selectedMarkerParameter = this.Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // Starts on element 0 of the mode array and maps it to MarkerType values.
            EnumParamValue markerMode = new EnumParamValue(markerModeParameterArray, 0, typeof(MarkerType), null);
            markerMode.Modifier = new ValueModifier<ParamValue>(delegate(ParamValue paramValue)
            {
                // Marker numbers start at 1 and array indices at 0, so selected marker 1 maps to
                // ActiveIndex 0 and marker 3 maps to ActiveIndex 2.
                paramValue.ActiveIndex = ((int)selectedMarkerParameter.Value) - 1;
            },
            selectedMarkerParameter);
            this.AddValue(markerMode);

            // Create the context menu
            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            // Each Register call adds one entry; the menu items themselves are built by
            // CreateItems.
            ContextMenuViewModel.RegisterTracePropertiesItem();
            // Adds the Y-axis properties entry to the context menu.
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            // Both marker mode entries share markerMode, so choosing one sets the mode of the
            // selected marker.
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.SPECTRUM, null), markerMode, MarkerType.SPECTRUM);
            // Adds the FUNCTION marker mode entry, bound to the same markerMode value.
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.FUNCTION, null), markerMode, MarkerType.FUNCTION);

            // Runs only after every item is registered, so all of them appear in the menu.
            ContextMenuViewModel.CreateItems();            
        }

        /// <summary>
        /// GetTraceColor takes the View, so the brushes are recomputed each time the view is
        /// activated.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);
            // Reuses the skin-change handler with empty event arguments.
            OnSetBrushes(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called on skin changes and on activation; it replaces the brush captured by each of the
        /// three annotation values.
        /// </summary>
        private void OnSetBrushes(object sender, EventArgs e)
        {
            Brush annotationBrush = TraceDetectorUtils.GetTraceColor(0, this.View);

            // Looked up with an as-cast, so a missing or differently typed entry is skipped.
            ComputedValue<string> chanDetector = this.Values[ChanDetector] as ComputedValue<string>;
            if (chanDetector != null)
            {
                chanDetector.StyleFunc = () => annotationBrush;
            }

            // The offset annotation value is recolored only if it is a ComputedValue<string>.
            ComputedValue<string> offsDetector = this.Values[OffsetDetector] as ComputedValue<string>;
            if (offsDetector != null)
            {
                offsDetector.StyleFunc = () => annotationBrush;
            }

            // The comma divider is a LocalValue, so it gets its own as-cast and check.
            LocalValue<string> commaDelimiter = this.Values[CommaDivider] as LocalValue<string>;
            if (commaDelimiter != null)
            {
                // Gets the same brush as both detector annotations.
                commaDelimiter.StyleFunc = () => annotationBrush;
            }
        }

        /// <summary>
        /// Updates the frequency axis and span.
        /// </summary>
        /// <param name="xStart">the start frequency</param>
        /// <param name="xStop">the stop frequency</param>
        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            // The span fills ten divisions: a range of 1 GHz to 2 GHz gives a 1 GHz span and 100
            // MHz per division.
            double span = xStop - xStart;
            IFrequencyParameter xScalePerDiv = this.Data.SafeGet<IFrequencyParameter>("XScalePerDiv");
            xScalePerDiv.Value = span / 10;

            IFrequencyParameter xScaleRefFreq = this.Data.SafeGet<IFrequencyParameter>("XScaleRefFreq");
            IEnumParameter xScaleRefPos = this.Data.SafeGet<IEnumParameter>("XScaleRefPos");
            // The reference starts at the center, 1.5 GHz in the example.
            double refFreq = (xStart + xStop) * 0.5;
            // Five divisions move the reference to the left edge (1.0 GHz) or the right edge (2.0
            // GHz); any other position keeps the center.
            switch ((XScaleRefPosEnum)xScaleRefPos.Value)
            {
                case XScaleRefPosEnum.LEFT:
                    // Reads back the per-division value that was just set, so the shift uses that
                    // parameter's stored value.
                    refFreq -= (xScalePerDiv.Value * 5);
                    break;

                case XScaleRefPosEnum.RIGHT:
                    refFreq += (xScalePerDiv.Value * 5);
                    break;
            }
            // The reference frequency is written after the scale, because it depends on the
            // scale's stored value.
            xScaleRefFreq.Value = refFreq;
        }

        protected override void UpdateResults()
        {
            SAListParameterArray<float> traceArray = this.Data.SafeGet<SAListParameterArray<float>>("ResultTraceArray");
            SemMeasurement semMeasurement = this.Measurement as SemMeasurement;
            IBooleanParameter limitLine = this.Data.SafeGet<IBooleanParameter>("LimitLine");

            // Requires at least four trace arrays and more than one valid point; otherwise all
            // four traces are hidden.
            if (traceArray != null && traceArray.Size >= 4 && semMeasurement.ResultTraceHolder.ValidNumberOfPoints > 1)
            {
                // indices:
                // 0 - (unadjusted) spectrum
                // 1 - absolute limit line trace
                // 2 - relative limit line trace
                // 3 - combined limit line trace

                // Update the first trace with the Spectrum Emission Trace Data
                if (traceArray[0].Value != null && traceArray[0].Value.Length >= semMeasurement.ResultTraceHolder.ValidNumberOfPoints)
                {
                    // Each trace is drawn only when its array has at least ValidNumberOfPoints
                    // entries, and Update gets that point count.
                    this.Traces[0].IsVisible = true;
                    this.Traces[0].LabelText = SoftpanelResources.Spectrum;
                    this.Traces[0].Update(traceArray[0].Value, semMeasurement.ResultTraceHolder.ValidNumberOfPoints);
                    // ZIndex goes down 3, 2, 1, 0 from the spectrum to the combined limit.
                    this.Traces[0].ZIndex = 3;
                }
                else
                {
                    this.Traces[0].IsVisible = false;
                }

                // Stays NaN unless the absolute limit trace is drawn, so the later label
                // comparisons skip it.
                float absLimit = float.NaN;
                // Update the second trace with the Spectrum Emission Mask Trace Data
                if (limitLine.Value && traceArray[1].Value != null && traceArray[1].Value.Length >= semMeasurement.ResultTraceHolder.ValidNumberOfPoints)
                {
                    this.Traces[1].IsVisible = true;
                    this.Traces[1].LabelText = SoftpanelResources.AbsoluteLimit;
                    this.Traces[1].Update(traceArray[1].Value, semMeasurement.ResultTraceHolder.ValidNumberOfPoints);
                    this.Traces[1].ZIndex = 2;
                    // Takes the last element of the full array, not the element at
                    // ValidNumberOfPoints - 1.
                    absLimit = traceArray[1].Value[traceArray[1].Value.Length - 1];
                }
                else
                {
                    this.Traces[1].IsVisible = false;
                }

                // Stays NaN unless the relative limit trace is drawn.
                float relLimit = float.NaN;
                // Update the third trace with the Spectrum Emission Mask Trace Data
                if (limitLine.Value && traceArray[2].Value != null && traceArray[2].Value.Length >= semMeasurement.ResultTraceHolder.ValidNumberOfPoints)
                {
                    string preLabel = string.Empty;
                    // The last element of the relative array is compared with the absolute one.
                    relLimit = traceArray[2].Value[traceArray[2].Value.Length - 1];
                    if (!float.IsNaN(absLimit) && !float.IsNaN(relLimit))
                    {
                        if (absLimit == relLimit)
                        {
                            // Equal final values add a newline before the relative label: for -30
                            // and -30 the label becomes "\n" plus the relative limit text.
                            preLabel = "\n";
                        }
                    }

                    this.Traces[2].IsVisible = true;
                    this.Traces[2].LabelText = preLabel + SoftpanelResources.RelativeLimit;
                    this.Traces[2].Update(traceArray[2].Value, semMeasurement.ResultTraceHolder.ValidNumberOfPoints);
                    this.Traces[2].ZIndex = 1;
                }
                else
                {
                    this.Traces[2].IsVisible = false;
                }

                // The combined trace also needs the flag that was read from MiscItems in
                // Initialize.
                if (_combinedLimitTraceAvailable && limitLine.Value && traceArray[3].Value != null && traceArray[3].Value.Length >= semMeasurement.ResultTraceHolder.ValidNumberOfPoints)
                {
                    string preLabel = string.Empty;
                    float combinedLimit = traceArray[3].Value[traceArray[3].Value.Length - 1];
                    if (!float.IsNaN(combinedLimit))
                    {
                        if (!float.IsNaN(absLimit) && (absLimit == combinedLimit))
                        {
                            // One newline is added for each earlier limit whose final value
                            // matches: if all three end at -30, the combined label gets "\n\n".
                            preLabel = "\n";
                        }

                        if (!float.IsNaN(relLimit) && (relLimit == combinedLimit))
                        {
                            preLabel += "\n";
                        }
                    }

                    this.Traces[3].IsVisible = true;
                    this.Traces[3].LabelText = preLabel + SoftpanelResources.CombinedLimit;
                    this.Traces[3].Update(traceArray[3].Value, semMeasurement.ResultTraceHolder.ValidNumberOfPoints);
                    this.Traces[3].ZIndex = 0;
                }
                else
                {
                    this.Traces[3].IsVisible = false;
                }
            }
            else
            {
                // The guard failed, so all four traces are hidden.
                this.Traces[0].IsVisible = false;
                this.Traces[1].IsVisible = false;
                this.Traces[2].IsVisible = false;
                this.Traces[3].IsVisible = false;
            }

            // Reset to false after every update, whichever branch ran.
            IBooleanParameter partialUpdateNeeded = this.Data.SafeGet<IBooleanParameter>("PartialUpdateNeeded");
            partialUpdateNeeded.Value = false;

            // One notification covers all the trace changes made above.
            this.NotifyOfPropertyChange(() => this.Traces);
        }
    }
}
