/*
 * Keeps a shaded-region render callback in step with the frequency-mask parameters and computes
 * geometry for dragging limit points. The constructor registers dependency values on the owning
 * view model, but only if a "FmtMaskType" parameter exists. Each of those values pushes geometry,
 * hue, opacity, preview or trigger-mask shading into the callback when its parameter changes.
 * Activated attaches the callback to the graph and pushes all current values; Deactivated detaches
 * it. Each update ends by advancing the display sync root's timestamp to request a repaint. After
 * Dispose the callback is null, and every update becomes a no-op.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Graphs.RenderCallbacks;
using Dispatcher = System.Windows.Threading.Dispatcher;
using DrawingColor = System.Drawing.Color;
using WindowsColor = System.Windows.Media.Color;
using Agilent.SA.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// The mask-specific functionality for the spectrum trace result view model
    /// </summary>
    internal sealed class TraceMaskControl
    {
        #region fields

        private readonly SpectrumTraceResultViewModel _viewModel;
        private readonly IViewDataEx _viewData;
        private readonly IDataDictionary _data;
        /// <summary>
        /// Thread that owns the callback's geometry; UpdateFmtGeometry marshals onto it.
        /// </summary>
        private Dispatcher _dispatcher;
        /// <summary>
        /// Optional; when null, updates change the callback but request no repaint.
        /// </summary>
        private IDisplaySyncRoot _displaySyncRoot;
        /// <summary>
        /// Shared by the graph's after-render list and all Update methods. Dispose sets it to null.
        /// </summary>
        private ShadedRegionCallback _fmt;

        #endregion

        public TraceMaskControl(SpectrumTraceResultViewModel viewModel, IDataDictionary data, IViewDataEx viewData, Dispatcher dispatcher, IDisplaySyncRoot displaySyncRoot)
        {
            _viewModel = viewModel;
            _viewData = viewData;
            _data =data;
            _dispatcher = dispatcher;
            _displaySyncRoot = displaySyncRoot;
            _fmt = new ShadedRegionCallback();
            AddValues();
        }

        public bool ShowSelectedFrequencyMask { get; set; }
        
        #region dispose

        public void Dispose(bool isDisposing)
        {
            if (isDisposing && _fmt != null)
            {
                _fmt.Dispose();
                _fmt = null;
            }
        }

        #endregion

        #region general implementation

        public void Activated(BasicGraph graph)
        {
            if (graph != null)
            {
                // Added before syncing so the first pushed state is already in the render
                // pipeline. The callback is attached even when the mask is unsupported;
                // SyncFmtStates then does nothing and the callback keeps its default state.
                graph.AfterDataRenderCallbacks.Add(_fmt);
                SyncFmtStates();
            }
        }

        public void Deactivated(BasicGraph graph)
        {
            if (graph != null)
            {
                graph.AfterDataRenderCallbacks.Remove(_fmt);
            }
        }
        
        private void AddValues()
        {
            if (!SupportFmt())
            {
                return;
            }
            // The three trigger-related parameters all route to UpdateTriggerMask, because shading
            // depends on their combination.
            _viewModel.AddValue(new DependencyValue(_data, "FmtAbsFreqValues", _data["FmtAbsFreqValues"])
            {
                ChangedAction = UpdateFmtGeometry
            });

            _viewModel.AddValue(new DependencyValue(_data, "FmtAbsAmplValues", _data["FmtAbsAmplValues"])
            {
                ChangedAction = UpdateFmtGeometry
            });

            _viewModel.AddValue(new DependencyValue(_data, "FmtDensityMaskHue", _data["FmtDensityMaskHue"])
            {
                ChangedAction = UpdateFmtHue
            });

            _viewModel.AddValue(new DependencyValue(_data, "FmtDensityMaskOpacity", _data["FmtDensityMaskOpacity"])
            {
                ChangedAction = UpdateFmtOpacity
            });

            _viewModel.AddValue(new DependencyValue(_data, "FmtMaskOpacityPreview", _data["FmtMaskOpacityPreview"])
            {
                ChangedAction = UpdateFmtOpacityPreview
            });

            _viewModel.AddValue(new DependencyValue(_data, "FmtMaskType", _data["FmtMaskType"])
            {
                ChangedAction = UpdateTriggerMask
            });

            _viewModel.AddValue(new DependencyValue(_data, "FmtTriggerMask", _data["FmtTriggerMask"])
            {
                ChangedAction = UpdateTriggerMask
            });

            _viewModel.AddValue(new DependencyValue(_data, "TriggerSource", _data["TriggerSource"])
            {
                ChangedAction = UpdateTriggerMask
            });
        }

        private bool SupportFmt()
        {
            return _viewData.TrySafeGetParameter("FmtMaskType", out IEnumParameter param);
        }

        public DrawCircleInfo UpdateDrawCircleInfo(TouchableCircleHandler limitCircleHandler)
        {
            // Returns null when either limit array is missing. Otherwise it returns the selected
            // limit's points with each X shifted by the view model's frequency offset, plus
            // overall X and Y offsets. The handler's manual offsets are set only when the matching
            // reference value exists. For example, LimitXOffset 1e6 with Axis frequency reference
            // and a 2e9 center gives offsetX 2.001e9 and ManualXOffset 2e9.
            var selectedIndex = (int)_viewData["SelectedLimitIndex"].Value;
            var xParam = (IListParameter)_viewData["SelectedLimitXArray"].Value;
            var yParam = (IListParameter)_viewData["SelectedLimitYArray"].Value;
            if (xParam == null || yParam == null)
            {
                return null;
            }

            // A missing offset value counts as 0.
            double offsetX = _viewData.TrySafeGetValue("LimitXOffset", out IViewValue xOffsetValue) ? (double)xOffsetValue.Value : 0;
            double offsetY = _viewData.TrySafeGetValue("LimitYOffset", out IViewValue yOffsetValue) ? (double)yOffsetValue.Value : 0;

            // A copy is shifted, so the limit parameter's own list is not modified by the loop.
            double[] xs = (double[])xParam.Value.ToArray();
            for (int i = 0; i < xs.Length; i++)
            {
                xs[i] = _viewModel.AddFrequencyOffset(xs[i]);
            }

            // The frequency reference is applied only if the center-frequency entry is an
            // IFrequencyParameter. Otherwise ManualXOffset keeps its previous value.
            if (_data["Center Frequency UI"] is IFrequencyParameter centorFreqUI)
            {
                if (_viewData.TrySafeGetValue("LimitFreqReference", out LocalEnumValue<LimitControlMode> xRefState))
                {
                    if (xRefState.Value == LimitControlMode.Axis)
                    {
                        offsetX += centorFreqUI.Value;
                        limitCircleHandler.ManualXOffset = centorFreqUI.Value;
                    }
                    else
                    {
                        limitCircleHandler.ManualXOffset = 0;
                    }
                }
            }

            double[] ys = (double[])yParam.Value.ToArray();
            if (_viewData.TrySafeGetValue("LimitAmptdReference", out LocalEnumValue<LimitControlMode> yRefState))
            {
                if (yRefState.Value == LimitControlMode.Axis)
                {
                    // In Axis mode the Y offset gains the reference level, and the handler gets
                    // the reference level alone.
                    offsetY = _viewModel.AddReferenceLevel(offsetY);
                    limitCircleHandler.ManualYOffset = _viewModel.AddReferenceLevel(0);
                }
                else
                {
                    limitCircleHandler.ManualYOffset = 0;
                }
            }

            return new DrawCircleInfo(xs, ys, selectedIndex, offsetX, offsetY);
        }

        private void RepaintResults()
        {
            if (_displaySyncRoot != null)
            {
                _displaySyncRoot.UpdateTimeStamp();
            }
        }

        public void UpdateTriggerMask()
        {
            // Without a callback (after Dispose) there is nothing to shade or repaint.
            if (_fmt == null)
            {
                return;
            }
            // Showing the selected mask overrides the trigger settings. A Zone mask shades outside
            // the mask; any other type shades inside. It is always active.
            if (ShowSelectedFrequencyMask)
            {
                var mode = (FmtMaskType)_viewData["FmtMaskType"].Value;
                if (mode == FmtMaskType.Zone)
                {
                    _fmt.ShadingRegion = FmtTriggerMask.Outside;
                }
                else
                {
                    _fmt.ShadingRegion = FmtTriggerMask.Inside;
                }

                _fmt.Active = true;
            }
            else
            {
                var source = (TriggerSource)_viewData["TriggerSource"].Value;
                // Otherwise shading appears only while the trigger source is the frequency mask,
                // using the configured inside/outside mask.
                if (source == TriggerSource.Fmt)
                {
                    var triggerMask = (FmtTriggerMask)_viewData["FmtTriggerMask"].Value;
                    _fmt.ShadingRegion = triggerMask;
                    _fmt.Active = true;
                }
                else
                {
                    _fmt.Active = false;
                }
            }

            RepaintResults();
        }

        /// <summary>
        /// Dependency values react to changes, so activation pushes every current value at once.
        /// Trigger mask goes last, after geometry and appearance are set.
        /// </summary>
        private void SyncFmtStates()
        {
            if (!SupportFmt())
            {
                return;
            }
            UpdateFmtGeometry();
            UpdateFmtHue();
            UpdateFmtOpacity();
            UpdateFmtOpacityPreview();
            UpdateTriggerMask();
        }

        private void UpdateFmtGeometry()
        {
            if (_fmt == null)
            {
                return;
            }

            // Called off the dispatcher thread, the update re-queues itself asynchronously and
            // returns. The geometry is then applied later on the dispatcher thread.
            if (!_dispatcher.CheckAccess())
            {
                _dispatcher.BeginInvoke((Action)UpdateFmtGeometry);
                return;
            }

            var xParamArray = _data.SafeGet<IListParameterArray>("FmtAbsFreqValues");
            var yParamArray = _data.SafeGet<IListParameterArray>("FmtAbsAmplValues");
            // Element 1 supplies the values passed first, and element 0 those passed as originals.
            // Each array needs at least two elements.
            var xValues = xParamArray[1].Value;
            var yValues = yParamArray[1].Value;
            var xOriginalValues = xParamArray[0].Value;
            var yOriginalValues = yParamArray[0].Value;

            _fmt.UpdateGeometry((double[])xValues.ToArray(), (double[])yValues.ToArray(), (double[])xOriginalValues.ToArray(), (double[])yOriginalValues.ToArray());
            RepaintResults();
        }
        
        private void UpdateFmtOpacity()
        {
            if (_fmt == null) return;
            _fmt.Opacity = (double)(_viewData["FmtDensityMaskOpacity"].Value);
            RepaintResults();
        }

        private void UpdateFmtOpacityPreview()
        {
            if (_fmt == null) return;
            _fmt.OpacityPreview = (bool)_viewData["FmtMaskOpacityPreview"].Value;
            RepaintResults();
        }

        private void UpdateFmtHue()
        {
            if (_fmt == null) return;
            _fmt.Hue = (double)_viewData["FmtDensityMaskHue"].Value;
            RepaintResults();
        }

        #endregion
    }
}
