/*
 * View model for the zone span zoom window, which is result 2 of the zone span layout. While the
 * zoom-window switch is off, it draws axes from a snapshot rather than live settings. Frequency
 * bounds come from the shared ZoneSaveBottom dictionary, and amplitude settings from fields copied
 * out of it by OnZoneSpanDataAdjustments. Five boolean parameters drive handlers through
 * DependencyValue entries. Each handler returns at once while IsManuallyAttaching is set, which
 * AttachValues holds during Values.Attach so events raised by attaching are ignored. A force
 * update sets _forceRefresh, letting one refresh pass through ShouldRefresh and the marker gate.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using System;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using System.Linq.Expressions;
using Agilent.SA.Dsp;
using Xsa.Presentation;
using System.Collections.Generic;
using Xsa.Presentation.Graph;
using Xsa.Presentation.SweptSA;
using System.Collections.Concurrent;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    [View(typeof(SweptResultView))]
    internal class ZoneSpanZoomWindowVM : SweptResultViewModel
    {
        /// <summary>
        /// One-shot flag: set by the force-update handler and cleared by ShouldRefresh the first
        /// time it is consulted.
        /// </summary>
        bool _forceRefresh = false;

        /// <summary>
        /// True only for the duration of AttachValues. Every parameter handler checks it and
        /// returns early.
        /// </summary>
        public bool IsManuallyAttaching { get; set; }

        /// <summary>
        /// Set after AttachValues and cleared in Activated and Deactivated, so manually attached
        /// values are detached once before normal activation.
        /// </summary>
        public bool IsManuallyAttached { get; set; }

        #region Construction

        public ZoneSpanZoomWindowVM(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext, SoftpanelResources.ZoneSpectrum)
        {
            // Same guard as the parent view model: a subclass must call Initialize itself.
            if (GetType() == typeof(ZoneSpanZoomWindowVM))
            {
                Initialize(info);
            }
        }
        #endregion

        #region Lifecycle Methods

        protected override void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            // Matches ordinal 2, under which the parent looks this window up.
            ResultNumber = 2;

            Data.SafeGet<bool>("AvgRunning");

            Data.SafeGet<int>("AnalysisMode");

            // Keeps a reference to the shared dictionary and reads it on each axis query. Only
            // null values are checked there; a key missing from the dictionary makes its indexer
            // throw KeyNotFoundException.
            _zoneSavedBottom = Data.SafeGet<Dictionary<string, Object>>("ZoneSaveBottom");

            // Log is the default until OnZoneSpanDataAdjustments copies a saved scale type.
            _yScaleType_Saved = ScaleType.Log;

            _zoneSpanViewOn = Data.SafeGet<IBooleanParameter>("ZoneSpanViewOn");
            _zoneSpanZoomWindowOn = Data.SafeGet<IBooleanParameter>("ZoneSpanZoomWindowOn");

            // Events
            AddValue(new DependencyValue(Data, "ZoneSpanZoomWindowOn", _zoneSpanZoomWindowOn) { ChangedAction = OnZoneSpanZoomWindowOn_ValueChanged });


            var zoneSpanForceUpdateEvent = Data.SafeGet<IBooleanParameter>("ZoneSpanForceUpdate");
            AddValue(new DependencyValue(Data, "ZoneSpanForceUpdate", zoneSpanForceUpdateEvent) { ChangedAction = OnZoneSpanForceUpdate_ValueChanged });

            var zoneSpanDisconnectEventsEvent = Data.SafeGet<IBooleanParameter>("ZoneSpanDisconnectEvents");
            // Whatever value this parameter takes, its handler sets StopUpdate to true on every
            // IUpdateControl value.
            AddValue(new DependencyValue(Data, "ZoneSpanDisconnectEvents", zoneSpanDisconnectEventsEvent) { ChangedAction = OnZoneSpanConnectDisconnectEvents });

            var zoneSpanDataUpdateEvent = Data.SafeGet<IBooleanParameter>("ZoneSpanDataUpdate");
            AddValue(new DependencyValue(Data, "ZoneSpanDataUpdate", zoneSpanDataUpdateEvent) { ChangedAction = OnZoneSpanDataUpdate_ValueChanged });

            var zoneSpanDisplayUpdateEvent = Data.SafeGet<IBooleanParameter>("ZoneSpanDisplayUpdate");
            AddValue(new DependencyValue(Data, "ZoneSpanDisplayUpdate", zoneSpanDisplayUpdateEvent) { ChangedAction = OnZoneSpanDataAdjustments });
        }

        #endregion

        #region MarkerAdapter

        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
        {
            // ResultName is assigned here so that it is already set when the adapter is built on
            // the next line.
            ResultName = "ZoneSpanZoom";
            return new GpsaMarkerAdapter(viewData, ResultName);
        }

        #endregion

        #region Refresh

        protected override void Refresh()
        {
            // Normal refreshes are suppressed while the zone span view is off. The force-update
            // handler bypasses this by calling base.Refresh directly.
            if (_zoneSpanViewOn.Value)
                base.Refresh();
        }

        protected override void UpdateResults()
        {
            // Results update only while this window is the selected result.
            if (NavigationService.SelectedResult is ZoneSpanZoomWindowVM)
                base.UpdateResults();
        }

        protected override void UpdateMarkers()
        {
            // Markers update while the zoom window is on, or during a forced refresh.
            if (_zoneSpanZoomWindowOn.Value || _forceRefresh)
                base.UpdateMarkers();
        }
        #endregion

        #region Event Handlers

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultChanged(e);
        }

        protected override void SelectionChange(SelectionChangeInfo info)
        {
            base.SelectionChange(info);
        }

        public override void Activate(ViewModelActivationInfo info = null)
        {
            base.Activate(info);
        }

        protected override void Activated(object view)
        {
            // Values attached by AttachValues are detached first, and the flag is cleared so this
            // happens only once.
            if (IsManuallyAttached)
            {
                Values.Detach();
                IsManuallyAttached = false;
            }

            base.Activated(view);
        }

        protected override void Deactivated(object view)
        {
            base.Deactivated(view);

            IsManuallyAttaching = false;
            IsManuallyAttached = false;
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
            // Consumes the one-shot flag: one forced refresh, then back to the base decision.
            if (_forceRefresh)
            {
                _forceRefresh = false;

                return true;
            }

            return base.ShouldRefresh();
        }

        protected override double GetXAxisMin()
        {
            if (_zoneSpanZoomWindowOn.Value == false)
            {
                // With the zoom window off, the x range comes from the saved start frequency. The
                // unboxing cast requires the stored value to be a boxed double.
                if (_zoneSavedBottom["Start Frequency UI"] != null)
                {
                    return (double)_zoneSavedBottom["Start Frequency UI"];
                }
            }

            return base.GetXAxisMin();
        }

        protected override double GetXAxisMax()
        {
            if (_zoneSpanZoomWindowOn.Value == false)
            {
                if (_zoneSavedBottom["Stop Frequency UI"] != null)
                {
                    return (double)_zoneSavedBottom["Stop Frequency UI"];
                }
            }

            return base.GetXAxisMax();
        }

        protected override double GetYAxisMin()
        {
            if (_zoneSpanZoomWindowOn.Value == false)
            {
                // With diff at 10, the term (10 - diff) is 0, so the minimum is the saved
                // reference minus scale times divisions. For example, a reference of -10, 10 per
                // division and 10 divisions gives -110.
                int diff = 10;

                return _refLvlUI_Saved 
                    - ((_yScalePerDiv_Saved) * (GetNumberOfYAxisDivisions() - (10 - diff)));
            }

            return base.GetYAxisMin();
        }

        protected override double GetYAxisMax()
        {
            if (_zoneSpanZoomWindowOn.Value == false)
            {
                return _refLvlUI_Saved;
            }

            return base.GetYAxisMax();
        }

        protected override double CalcYAxisMin(double refValue, double scalePerDiv, ScaleType yScaleType, bool normalizeState, double normRefLevel, int normRefPos)
        {
            // When the zoom window is off, the caller's arguments are ignored and the saved
            // snapshot is used instead.
            if (_zoneSpanZoomWindowOn.Value == false)
            {
                return base.CalcYAxisMin(_refLvlUI_Saved,
                    _yScalePerDiv_Saved,
                    _yScaleType_Saved,
                    _normalizeState_Saved,
                    _normRefLevel_Saved,
                    _normRefPos_Saved);
            }

            return base.CalcYAxisMin(refValue,
                scalePerDiv,
                yScaleType,
                normalizeState,
                normRefLevel,
                normRefPos);
        }

        protected override double GetYAxisMaxOffset(double scalePerDiv, IEnumParameter yRefPositionData, int numYDivision)
        {
            if (_zoneSpanZoomWindowOn.Value == false)
            {
                return base.GetYAxisMaxOffset(_yScalePerDiv_Saved,
                    _yRefPositionData,
                    GetNumberOfYAxisDivisions());
            }

            {
                // With the zoom window on, the offset uses the live scale-per-division value.
                return base.GetYAxisMaxOffset(_scalePerDivData.Value,
                _yRefPositionData,
                GetNumberOfYAxisDivisions());
            }
        }

        #endregion   

        private void OnZoneSpanForceUpdate_ValueChanged()
        {
            if (IsManuallyAttaching)
                return;

            // Only acts while the zoom window is off. It arms _forceRefresh, raises a Traces
            // change and calls base.Refresh directly, skipping this class's view-on check.
            if (_zoneSpanZoomWindowOn.Value == false)
            {
                _forceRefresh = true;

                NotifyOfPropertyChange(() => (Traces));

                base.Refresh();
            }
        }

        private void OnZoneSpanZoomWindowOn_ValueChanged()
        {
			if (IsManuallyAttaching)
				return;
		}

        private void OnZoneSpanConnectDisconnectEvents()
        {
            if (IsManuallyAttaching)
                return;

            // Freezes updates on every value that supports IUpdateControl; other values are left
            // as they are.
            this.Values.ForEach(val =>
            {
                var ctrl = val as IUpdateControl;
                if (ctrl != null)
                    ctrl.StopUpdate = true;
            });

        }

        private void OnZoneSpanDataUpdate_ValueChanged()
        {
            if (IsManuallyAttaching)
                return;

            // Updates stop while the zoom window is off, when the axes show the snapshot, and
            // resume while it is on.
            bool doStopUpdate = _zoneSpanZoomWindowOn.Value ? false : true;

            this.Values.ForEach(val =>
            {
                var ctrl = val as IUpdateControl;
                if (ctrl != null)
                    ctrl.StopUpdate = doStopUpdate;
            });
        }

        private void OnZoneSpanDataAdjustments()
        {
            if (IsManuallyAttaching)
                return;

            if (_zoneSpanZoomWindowOn.Value == false)
            {
                // A null YRefValue skips the whole copy. Once it is present, the other five keys
                // must exist and hold exactly these boxed types, or the casts throw.
                if (_zoneSavedBottom["YRefValue"] == null)
                {
                    return;
                }

                _refLvlUI_Saved = (double)_zoneSavedBottom["YRefValue"];
                _yScalePerDiv_Saved = (double)_zoneSavedBottom["YScalePerDiv"];
                _yScaleType_Saved = (ScaleType)_zoneSavedBottom["Y Scale Type"];
                _normRefLevel_Saved = (double)_zoneSavedBottom["NormalizeRefLevel"];
                _normRefPos_Saved = (int)_zoneSavedBottom["NormalizeRefPosition"];
                _normalizeState_Saved = (bool)_zoneSavedBottom["NormalizeState"];
            }

            // With the zoom window on, each computed string value refreshes its metadata, and each
            // dependency value refreshes both its metadata and its value.
            if (_zoneSpanZoomWindowOn.Value == true)
            {
                this.Values.ForEach(val =>
                {
                    var computedValue = val as ComputedValue<string>;
                    if (computedValue != null)
                        computedValue.RefreshMetadata();

                    var dep = val as DependencyValue;

                    if (dep != null)
                    {
                        dep.RefreshMetadata();
                        dep.Refresh();
                    }
                });
            }
        }

        #region Data Members

        IBooleanParameter _zoneSpanViewOn;
        IBooleanParameter _zoneSpanZoomWindowOn;

        Dictionary<string, Object> _zoneSavedBottom;
        private double _refLvlUI_Saved;
        private double _yScalePerDiv_Saved;
        private ScaleType _yScaleType_Saved;
        private double _normRefLevel_Saved;
        private int _normRefPos_Saved;
        private bool _normalizeState_Saved;

        #endregion

        /// <summary>
        /// Called by ZoneSpanViewModel.Activated. While Values.Attach runs, IsManuallyAttaching
        /// makes every handler return early. IsManuallyAttached then makes the next Activated
        /// detach these values before base activation.
        /// </summary>
        public void AttachValues()
        {
            IsManuallyAttaching = true;

            this.Values.Attach();

            IsManuallyAttaching = false;

            IsManuallyAttached = true;
        }
    }
}
