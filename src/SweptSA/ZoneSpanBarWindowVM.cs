/*
 * Shows a swept result for a zone span and draws a half-transparent bar at the zone center with
 * the zone span as its width. While the zone span zoom window is on, it freezes result, marker and
 * trace updates. During that time it draws axes and frequency annotations from a shared
 * "ZoneSaveTop" dictionary and from fields copied out of that dictionary. Five boolean parameters
 * act as triggers through DependencyValue handlers. Force update redraws once, disconnect and data
 * update switch the StopUpdate flag on value controls, and display update takes the snapshot or
 * refreshes the values. AttachValues and Activated work together: handlers ignore triggers during
 * a manual attach, and the next activation detaches the manually attached values first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    [ViewAttribute(typeof(SweptResultView))]
    public class ZoneSpanBarWindowVM : SweptResultViewModel
    {
        /// <summary>
        /// Refresh does nothing while this is false.
        /// </summary>
        IBooleanParameter _zoneSpanViewOn;
        /// <summary>
        /// When true, the update overrides block and the axis and annotation overrides switch to
        /// the saved values.
        /// </summary>
        IBooleanParameter _zoneSpanZoomWindowOn;

        /// <summary>
        /// Values are keyed by labels such as "Start Frequency UI" and are stored boxed, so each
        /// read unboxes to the exact type.
        /// </summary>
        Dictionary<string, object> _zoneSavedTop;

        /// <summary>
        /// Copied from _zoneSavedTop by OnZoneSpanDataAdjustments and read only while the zoom
        /// window is on.
        /// </summary>
        double _refLvlUI_Saved;
        double _yScalePerDiv_Saved;
        ScaleType _yScaleType_Saved;
        double _normRefLevel_Saved;
        int _normRefPos_Saved;
        bool _normalizeState_Saved;

        /// <summary>
        /// Set only around the base.Refresh call in the force-update handler, so the blocked update
        /// overrides let that one refresh through.
        /// </summary>
        bool _forceRefresh = false;
        /// <summary>
        /// True only while AttachValues runs Values.Attach; every trigger handler returns at once
        /// while it is set.
        /// </summary>
        bool _isManuallyAttaching = false;
        /// <summary>
        /// Records a manual attach so that the next Activated detaches first; Deactivated clears
        /// it.
        /// </summary>
        bool _isManuallyAttached = false;
        /// <summary>
        /// True during base.Activated so that a force-update trigger fired by activation does not
        /// redraw.
        /// </summary>
        bool _isActivating = false;

        public bool IsViewSwitch { get; set; }

        /// <summary>
        /// Alpha 128 of 255 makes the bar about half transparent.
        /// </summary>
        private readonly Color ZONE_SPAN_BAR_COLOR = Color.FromArgb(128, Color.DarkOrange);

        public ZoneSpanBarWindowVM(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator,
                                   ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            if (GetType() == typeof(ZoneSpanBarWindowVM))
            {
                Initialize(info);
            }
        }

        protected override void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            _zoneSavedTop = Data.SafeGet<Dictionary<string, object>>("ZoneSaveTop");

            // used by Zoom Bar
            var zoneZoneCenter = Data.SafeGet<IFrequencyParameter>("ZoneCenter");
            var zoneZoneSpan = Data.SafeGet<IFrequencyParameter>("ZoneSpan");

            // The zoom bar handler follows the zone center and span parameters.
            this.InitializeZoomBarHandler(zoneZoneCenter, zoneZoneSpan);

            _zoneSpanViewOn = Data.SafeGet<IBooleanParameter>("ZoneSpanViewOn");
            _zoneSpanZoomWindowOn = Data.SafeGet<IBooleanParameter>("ZoneSpanZoomWindowOn");

            AddValue(new DependencyValue(Data, "ZoneSpanZoomWindowOn", _zoneSpanZoomWindowOn)
            {
                ChangedAction = OnZoneSpanZoomWindowOn_ValueChanged
            });

            // External view values adjustments
            var zoneSpanForceUpdate = Data.SafeGet<IBooleanParameter>("ZoneSpanForceUpdate");
            AddValue(new DependencyValue(Data, "ZoneSpanForceUpdate", zoneSpanForceUpdate)
            {
                ChangedAction = OnZoneSpanForceUpdate_ValueChanged
            });

            var zoneSpanDisconnectEvents = Data.SafeGet<IBooleanParameter>("ZoneSpanDisconnectEvents");
            AddValue(new DependencyValue(Data, "ZoneSpanDisconnectEvents", zoneSpanDisconnectEvents)
            {
                ChangedAction = OnZoneSpanConnectDisconnectEvents
            });

            var zoneSpanDataUpdate = Data.SafeGet<IBooleanParameter>("ZoneSpanDataUpdate");
            AddValue(new DependencyValue(Data, "ZoneSpanDataUpdate", zoneSpanDataUpdate)
            {
                ChangedAction = OnZoneSpanDataUpdate_ValueChanged
            });

            var zoneSpanDisplayUpdate = Data.SafeGet<IBooleanParameter>("ZoneSpanDisplayUpdate");
            AddValue(new DependencyValue(Data, "ZoneSpanDisplayUpdate", zoneSpanDisplayUpdate)
            {
                ChangedAction = OnZoneSpanDataAdjustments
            });
        }

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
        {
            // Sets ResultName as a side effect before the adapter is built with that name.
            ResultName = "ZoneSpanBar";
            return new GpsaMarkerAdapter(viewData, ResultName);
        }

        protected override void Refresh()
        {
            // With the view off, neither the zoom bar nor the base refresh runs.
            if (!_zoneSpanViewOn.Value)
            {
                return;
            }

            //update Zoom Bar in place holder for vertical line in swept analysis.
            UpdateZoomBar();

            base.Refresh();
        }

        protected override void UpdateResults()
        {
            // While the zoom window is on, results stay frozen unless _forceRefresh is set.
            if (!_zoneSpanZoomWindowOn.Value || _forceRefresh) base.UpdateResults();
        }

        protected override void UpdateMarkers()
        {
            if (!_zoneSpanZoomWindowOn.Value || _forceRefresh) base.UpdateMarkers();
        }

        protected override void TraceUpdate(int i, bool traceInView, int numToCopy, SpannedArray<double> ySource, double[] xSource,
                                            int tracePoints)
        {
            if (!_zoneSpanZoomWindowOn.Value || _forceRefresh) base.TraceUpdate(i, traceInView, numToCopy, ySource, xSource, tracePoints);
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultChanged(e);
            IViewModel content = NavigationService.GetViewModel(e.Selection);
        }

        protected override double GetXAxisMin()
        {
            // Falls back to the base range when the saved entry is null.
            if (_zoneSpanZoomWindowOn.Value && _zoneSavedTop["Start Frequency UI"] != null)
            {
                return (double) _zoneSavedTop["Start Frequency UI"];
            }

            return base.GetXAxisMin();
        }

        protected override double GetXAxisMax()
        {
            if (_zoneSpanZoomWindowOn.Value && _zoneSavedTop["Stop Frequency UI"] != null)
            {
                return (double) _zoneSavedTop["Stop Frequency UI"];
            }

            return base.GetXAxisMax();
        }

        protected override double GetYAxisMin()
        {
            if (_zoneSpanZoomWindowOn.Value)
            {
                int ydiv = 10; //Number of divisions on Graph
                // With ydiv at 10 the correction term is zero. For example, a saved reference of
                // -10, 10 per division and 10 divisions give -10 - 100 = -110.
                return _refLvlUI_Saved - (_yScalePerDiv_Saved * (GetNumberOfYAxisDivisions() - (10 - ydiv)));
            }

            return base.GetYAxisMin();
        }

        protected override double GetYAxisMax()
        {
            if (_zoneSpanZoomWindowOn.Value)
            {
                // The top of the frozen axis is the saved reference level.
                return _refLvlUI_Saved;
            }

            return base.GetYAxisMax();
        }


        public override void Activate(ViewModelActivationInfo info = null)
        {
            base.Activate(info);
        }

        protected override void Activated(object view)
        {
            // The flag spans only base.Activated; OnZoneSpanForceUpdate_ValueChanged checks it.
            _isActivating = true;
            
            if (_isManuallyAttached)
            {
                // Values attached by AttachValues are detached before base activation, and the
                // flag is cleared so that this happens once per manual attach.
                Values.Detach();
                _isManuallyAttached = false;
            }

            base.Activated(view);

            _isActivating = false;
        }

        protected override void Deactivated(object view)
        {
            base.Deactivated(view);

            // Clearing both flags keeps a later Activated from detaching values that were not
            // manually attached.
            _isManuallyAttaching = false;
            _isManuallyAttached = false;
        }

        protected override void Selected()
        {
            base.Selected();
        }

        protected override void Unselected()
        {
            base.Unselected();
        }

        protected override bool ShouldRefresh()
        {
            if (_forceRefresh)
                return true;
            return base.ShouldRefresh();
        }

        protected override string GetLeftFrequencyAnnotation(double startFrequency, double span)
        {
            // While the zoom window is on, the saved start and span replace the arguments; the
            // unboxing casts require both entries to hold doubles.
            double sf = _zoneSpanZoomWindowOn.Value ? (double)_zoneSavedTop["Start Frequency UI"] : startFrequency;
            double span2 = _zoneSpanZoomWindowOn.Value ? (double)_zoneSavedTop["Span"] : span;
            return base.GetLeftFrequencyAnnotation(sf, span2);
        }

        protected override string GetRightFrequencyAnnotation(double stopFrequency, double span)
        {
            if (_zoneSpanZoomWindowOn.Value)
            {
                span = (double)_zoneSavedTop["Span"];
                stopFrequency = (double)_zoneSavedTop["Stop Frequency UI"];
            }

            return base.GetRightFrequencyAnnotation(stopFrequency, span);
        }

        protected override double CalcYAxisMin(double refValue, double scalePerDiv, ScaleType yScaleType, bool normalizeState,
                                      double normRefLevel, int normRefPos)
        {
            if (_zoneSpanZoomWindowOn.Value)
            {
                // All six y-scale inputs come from the snapshot, so the frozen axis ignores
                // current settings.
                return base.CalcYAxisMin(_refLvlUI_Saved, _yScalePerDiv_Saved, _yScaleType_Saved, _normalizeState_Saved,
                    _normRefLevel_Saved, _normRefPos_Saved);
            }

            return base.CalcYAxisMin(refValue, scalePerDiv, yScaleType, normalizeState, normRefLevel, normRefPos);

        }

        protected override double GetYAxisMaxOffset(double scalePerDiv, IEnumParameter yRefPositionData, int numYDivision)
        {
            if (_zoneSpanZoomWindowOn.Value)
            {
                // Both branches ignore the scalePerDiv and numYDivision arguments; they use the
                // saved or current scale per division field and GetNumberOfYAxisDivisions.
                return base.GetYAxisMaxOffset(_yScalePerDiv_Saved, _yRefPositionData, GetNumberOfYAxisDivisions());
            }

            return base.GetYAxisMaxOffset(_scalePerDivData.Value, _yRefPositionData, GetNumberOfYAxisDivisions());
        }
        
        private void OnZoneSpanForceUpdate_ValueChanged()
        {
            // Prevent reentrancy via attach.
            if (_isManuallyAttaching) return;
            if (_zoneSpanZoomWindowOn.Value && !_isActivating)
            {
                //Redisplay the graph if it's not the activation of the window.
                _forceRefresh = true;
                // Calls base.Refresh directly, which skips this class's view-on check and zoom bar
                // update. _forceRefresh lets the blocked overrides run during this call only.
                base.Refresh();
                _forceRefresh = false;
            }
        }
        
        void OnZoneSpanZoomWindowOn_ValueChanged()
        {
            // Prevent reentrancy via attach.
            if (_isManuallyAttaching) return;
        }

        void OnZoneSpanConnectDisconnectEvents()
        {
            if (_isManuallyAttaching) return;
            
            // This disables the buttons from updating.
            Values.ForEach(val =>
            {
                var ucvalue = val as IUpdateControl;
                if (ucvalue != null)
                {
                    ucvalue.StopUpdate = true;
                }
            });
        }

        void OnZoneSpanDataUpdate_ValueChanged()
        {
            if (_isManuallyAttaching) return;
            
            // StopUpdate mirrors the zoom window: on stops control updates, off resumes them.
            bool stopUpdate = _zoneSpanZoomWindowOn.Value;

            // This disables the buttons from updating.
            Values.ForEach(val =>
            {
                var ucvalue = val as IUpdateControl;
                if (ucvalue != null)
                {
                    ucvalue.StopUpdate = stopUpdate;
                }
            });
        }

        void OnZoneSpanDataAdjustments()
        {
            // Prevent reentrancy via attach.
            if (_isManuallyAttaching) return;

            if (_zoneSpanZoomWindowOn.Value)
            {
                // save parameters here.
                if (_zoneSavedTop["YRefValue"] == null)
                {
                    // A null reference level skips the whole snapshot, so the previously saved
                    // values stay in use.
                    return;
                }

                // Each unboxing needs the exact stored type (double, ScaleType, int or bool); any
                // other type throws InvalidCastException.
                _refLvlUI_Saved = (double)_zoneSavedTop["YRefValue"];
                _yScalePerDiv_Saved = (double)_zoneSavedTop["YScalePerDiv"];
                _yScaleType_Saved = (ScaleType) _zoneSavedTop["Y Scale Type"];
                _normRefLevel_Saved = (double) _zoneSavedTop["NormalizeRefLevel"];
                _normRefPos_Saved = (int) _zoneSavedTop["NormalizeRefPosition"];
                _normalizeState_Saved = (bool) _zoneSavedTop["NormalizeState"];
            }

            // With the zoom window off, string computed values and dependency values reload their
            // metadata, and dependency values re-evaluate so they reflect the live settings.
            if (!_zoneSpanZoomWindowOn.Value)
            {
                Values.ForEach(val =>
                {
                    ComputedValue<string> cvalue = val as ComputedValue<string>;
                    if (cvalue != null)
                    {
                        cvalue.RefreshMetadata();
                    }

                    var dvalue = val as DependencyValue;
                    if (dvalue != null)
                    {
                        dvalue.RefreshMetadata();
                        dvalue.Refresh();
                    }

                });
            }
        }

        /// <summary>
        /// It updates the zoom bar control. It passes start and stop frequencies to the Zoom bar. 
        /// </summary>
        protected override void UpdateZoomBar()
        {
            // The parameters are read fresh on every call instead of being cached from Initialize.
            var zone_center = (double)Data.SafeGet<IFrequencyParameter>("ZoneCenter").Value;
            var zone_span = (double)Data.SafeGet<IFrequencyParameter>("ZoneSpan").Value;
            var refLvlDbm = (double)Data.SafeGet<IAmplitudeParameter>("YRefValue").Value;

            if (!ZoomBarHandler.Enable) ZoomBarHandler.Enable = true;

            if (_zoneSpanZoomWindowOn.Value)
            {
                // While the zoom window is on, the bar uses the saved reference level so it lines
                // up with the frozen y axis.
                refLvlDbm = _refLvlUI_Saved;
            }

            // The list is cleared first, so it holds exactly one bar after each update.
            ZoomBar.Clear();
            ZoomBar.Add(new BarGraphInfo
            {
                HorizontalPosition = zone_center,
                ReferenceBandwidth = zone_span,
                UnitString = "dBm",
                ReadoutValue = 0.0, // Sets all the way at the top.
                ArrowMarginPercent = 0,
                LimitEnabled = false,
                LimitValue = 0,
                Visible = true,
                IsSelected = false,
                PowerLevel = refLvlDbm,
                TextVisible = false,
                ArrowVisible = false,
                LineVisible = false,
                BarColor = ZONE_SPAN_BAR_COLOR


            });

            NotifyOfPropertyChange(() => ZoomBar);
            // Needed to refresh when switching zone span settings
            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// This method is used by the Zone View when it is switching Zone Spans.
        /// </summary>
        public void AttachValues()
        {
            // Attach may fire the trigger parameters, so the flag makes their handlers return
            // until it finishes. Setting _isManuallyAttached afterwards makes the next Activated
            // detach first.
            _isManuallyAttaching = true;
            Values.Attach();
            _isManuallyAttaching = false;
            _isManuallyAttached = true;
        }
    }
}
