/*
 * Backs the LTE capture-time diagram dialog page. It exposes the capture interval and folds the
 * slot and symbol parts of the measurement interval and offset into single totals in symbols.
 * Initialize must run before the page is shown, because it fetches the measurement display
 * interface and registers every value the properties read back by name. On activation the page
 * marks the demod dialog trace active, connects the view's two trace draw engines when they are
 * not yet connected, and processes the measurement. Deactivation clears the flag and releases the
 * demod WPF resources.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.LteAdvEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.Controls;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Evm
{
    [View(typeof(LteCaptureTimeView))]
    public class LteCaptureTimeViewModel : DialogPageViewModelEx
    {
        #region Field
        /// <summary>
        /// Display interface of the current measurement, fetched in Initialize. Activated and
        /// Deactivated both use it, so it must be set before the page is shown.
        /// </summary>
        private ILteaMeasurementDisplay _lteaMeasDisp;
        /// <summary>
        /// Symbols per slot, used to turn a slot count into symbols; it also seeds
        /// MeasIntervalToCaptureIntervalScale.
        /// </summary>
        private const int _symbolPerSlot = 7;
        #endregion Field

        public LteCaptureTimeViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a derived page is left to run its
            // own setup.
            if (this.GetType() == typeof(LteCaptureTimeViewModel))
            {
                this.Initialize();
            }
        }

        #region Value
        public NumericParamValue CaptureInterval
        {
            get
            {
                // Looked up by the parameter name that Initialize includes from the view data; the
                // cast assumes that entry is a numeric parameter.
                return (NumericParamValue)this.Values["ResultLengthCaptureInterval"];
            }
        }

        public ComputedValue<int> MeasIntervalSumInSymbol
        {
            get
            {
                // Total measurement interval in symbols, recomputed from the slot and symbol
                // parameters wired up in Initialize.
                return (ComputedValue<int>)this.Values[nameof(MeasIntervalSumInSymbol)];
            }
        }

        public ComputedValue<int> MeasOffsetSumInSymbol
        {
            get
            {
                // Offset counterpart of MeasIntervalSumInSymbol, built the same way from the
                // offset slot and symbol parameters.
                return (ComputedValue<int>)this.Values[nameof(MeasOffsetSumInSymbol)];
            }
        }

        public LocalStringValueEx AcquisitionPoint
        {
            get
            {
                return (LocalStringValueEx)this.Values[nameof(AcquisitionPoint)];
            }
        }

        public LocalIntValue MeasIntervalToCaptureIntervalScale
        {
            get
            {
                // Fixed in Initialize at the symbols-per-slot value, 7.
                return (LocalIntValue)this.Values[nameof(MeasIntervalToCaptureIntervalScale)];
            }
        }
        #endregion Value

        #region Method

        protected void Initialize()
        {
            // Taken from the measurement first; Activated and Deactivated depend on it.
            this._lteaMeasDisp = this.Measurement.GetInterface<ILteaMeasurementDisplay>();
            base.Initialize();

            var touchSetting = new LocalLabel("TouchSetting") { LabelFunc = () => SoftpanelResources.Methods.TouchSetting() };
            this.AddValue(touchSetting);

            // Pulls these five parameters from the view data so that the SafeGetValue lookups
            // below can find the slot and symbol parts.
            this.IncludeValuesByName(this.ViewData,
                "ResultLengthCaptureInterval",
                DemodLTEParamDefinitions.DemodLTEMeasIntSlot,
                DemodLTEParamDefinitions.DemodLTEMeasIntSym,
                DemodLTEParamDefinitions.DemodLTEMeasOffsetSlot,
                DemodLTEParamDefinitions.DemodLTEMeasOffsetSym);

            this.Name.GetFunction = () => SoftpanelResources.CaptureTimeDiagram;

            var measIntSlot = this.Values.SafeGetValue<NumericParamValue>(DemodLTEParamDefinitions.DemodLTEMeasIntSlot);
            var measIntSym = this.Values.SafeGetValue<NumericParamValue>(DemodLTEParamDefinitions.DemodLTEMeasIntSym);
            // The slot and symbol parameters are passed in as sources of the computed value, and
            // the getter folds slots into symbols. For 2 slots and 3 symbols it yields 3 + 2 × 7 =
            // 17; the cast to int drops any fractional part.
            this.AddValue(new ComputedValue<int>(null, nameof(MeasIntervalSumInSymbol), null, measIntSlot, measIntSym)
            {
                GetFunction = () => { return (int)(measIntSym.Value + (measIntSlot.Value * _symbolPerSlot)); }
            });

            var measOffsetSlot = this.Values.SafeGetValue<NumericParamValue>(DemodLTEParamDefinitions.DemodLTEMeasOffsetSlot);
            var measOffsetSym = this.Values.SafeGetValue<NumericParamValue>(DemodLTEParamDefinitions.DemodLTEMeasOffsetSym);
            // Same folding for the offset: 1 slot and 4 symbols give 4 + 1 × 7 = 11.
            this.AddValue(new ComputedValue<int>(null, nameof(MeasOffsetSumInSymbol), null, measOffsetSlot, measOffsetSym)
            {
                GetFunction = () => { return (int)(measOffsetSym.Value + (measOffsetSlot.Value * _symbolPerSlot)); },
            });

            this.AddValue(new LocalStringValueEx(nameof(AcquisitionPoint))
            {
                Value = SoftpanelResources.AcquisitionPoint, 
            });

            this.AddValue(new LocalIntValue(nameof(MeasIntervalToCaptureIntervalScale))
            {
                Value = _symbolPerSlot, 
            });
            
        }

        protected override void Activated(object view)
        {
            base.Activated(view);
            // Set before connecting and processing so the display treats the demod dialog trace as
            // active while this page is shown; Deactivated clears it again.
            this._lteaMeasDisp.ActiveDemodDialogTrace = true;
            // When the demod draw engine state is NotCreated, both trace controls are connected as
            // long as a view exists. Otherwise the existing connection is checked through the
            // first trace control only, at index 0, and both controls are reconnected if it is
            // missing.
            if (this._lteaMeasDisp.DrawEngineStateDemod == DrawEngineStatus.NotCreated)
            {
                // DrawEngine controls are new instance.
                if (this.IsEveryDrawEngineConnected())
                {
                    var captureView = (LteCaptureTimeView)this.View;
                    // The list holds the first trace control, then the second, and is passed to
                    // the display in that order. Event wiring follows the display connection.
                    this._lteaMeasDisp.ConnectDisplayOnlyDemod(new List<DrawEngineCtl> { captureView.TraceControl1.DrawEngine, captureView.TraceControl2.DrawEngine });
                    this._lteaMeasDisp.ConnectDemodDrawEngineCtlEvents();
                }
            }
            else
            {
                var captureView = (LteCaptureTimeView)this.View;
                // DrawEngine controls are not new instance.
                if (!this._lteaMeasDisp.CheckConnectionDemod(captureView.TraceControl1.DrawEngine, 0))
                {
                    // DrawEngine control is not connected yet.
                    this._lteaMeasDisp.ConnectDisplayOnlyDemod(new List<DrawEngineCtl> { captureView.TraceControl1.DrawEngine, captureView.TraceControl2.DrawEngine });
                    this._lteaMeasDisp.ConnectDemodDrawEngineCtlEvents();
                }
            }

            // Processing runs on every activation, whether or not a connection was made above.
            this._lteaMeasDisp.ProcessMeasurement();
        }

        protected override void Deactivated(object view)
        {
            base.Deactivated(view);
            this._lteaMeasDisp.ActiveDemodDialogTrace = false;
            // Clears the active flag and then frees the demod WPF resources, undoing what
            // Activated set up.
            this._lteaMeasDisp.ReleaseDemodWpfResources();
        }

        private bool IsEveryDrawEngineConnected()
        {
            // Checks only that a view is attached; the draw engine controls themselves are not
            // inspected.
            if (this.View == null)
            {
                return false;
            }
            return true;
        }
        #endregion Method
    }
}
