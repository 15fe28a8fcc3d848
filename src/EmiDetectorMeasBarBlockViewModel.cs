/*
 * Adapts the detector bar block to the frequency scan measurement. The trace count comes from a
 * fixed constant, the pull-down children are EMI trace view models backed by EMI view data, and
 * the grid helpers target the EMI view type. The constructor runs the inherited Initialize once,
 * and Initialize then dispatches to the overrides below.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(EmiDetectorMeasBarBlockView))]
    internal class EmiDetectorMeasBarBlockViewModel : DetectorMeasBarBlockViewModel
    {
        /// <summary>
        /// Trace mode letters for this class; filled by DefineTraceLetter and read by
        /// UpdateTraceModeLetter in place of the base map.
        /// </summary>
        private Dictionary<TraceType, string> _traceModeLetters;

        public EmiDetectorMeasBarBlockViewModel(IViewDataEx viewData,
                                             IViewModel parent,
                                             Locator viewLocator,
                                             ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The base constructor skips Initialize for this subclass, so it is called here, once.
            if (GetType() == typeof(EmiDetectorMeasBarBlockViewModel))
            {
                Initialize();
            }
        }

        protected override int GetTraceNumber()
        {
            // Uses the measurement's fixed trace count rather than the NUM_TRACES data entry.
            return FreqScanMeasurement.TRACE_NUM;
        }

        protected override void DefineTraceLetter()
        {
            _traceModeLetters = new Dictionary<TraceType, string>();
            _traceModeLetters[TraceType.Average] = "A";
            _traceModeLetters[TraceType.Clear] = "W";
            _traceModeLetters[TraceType.MaxHold] = "M";
            _traceModeLetters[TraceType.MinHold] = "m";
        }

        #region Initialize Pull Down
        protected override void InitializePullDown()
        {
            // The EMI view data needs the trace count to build its per-trace slices, and child
            // view model i reads slice i.
            var viewData = new EmiTraceDetMeasBarViewData(Measurement, ServiceContext, NumberOfTraces);
            ValueUtils.AddValuesByName(this, viewData, null, null);

            for (int i = 0; i < NumberOfTraces; i++)
            {
                var v = new ViewModelValue("TraceProperties" + i);
                AddValue(v);
                var traceVM = new EmiTraceDetMeasBarViewModel(viewData, i, this, ViewLocator.CreateChild("Trace Properties " + i), ServiceContext);
                v.Value = traceVM;
                TraceDetMeasBarViewModels.Add(traceVM);
            }
        }
        #endregion
        

        /// <summary>
        /// Overridden because the base helpers cast View to DetectorMeasBarBlockView, which would
        /// find no grid for this view type.
        /// </summary>
        protected override void AddToTraceGrid(System.Windows.UIElement element)
        {
            var view = this.View as EmiDetectorMeasBarBlockView;

            if (view != null)
            {
                view.TraceGrid.Children.Add(element);
            }

        }

        protected override void UpdateTraceGridStyle(int row, int col)
        {
            var view = this.View as EmiDetectorMeasBarBlockView;
            if (view != null)
            {
                _gridContent[row, col].Style = view.TraceGrid.FindResource("TextBlockStyle") as System.Windows.Style;
            }

        }

        protected override void UpdateTraceModeLetter(int row, int col)
        {
            var view = this.View as EmiDetectorMeasBarBlockView;
            if (view != null)
            {
                _gridContent[row, col].Text = _traceModeLetters[(TraceType)_traceTypeArray[col].Value];
            }
        }

    }
}
