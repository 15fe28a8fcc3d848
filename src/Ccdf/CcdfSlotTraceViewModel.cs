/*
 * View model for the CCDF slot trace window. It plots one trace of the RF envelope against time,
 * with default axes of 0 to 0.02 s and -120 to 30. `Initialize` creates the trace and the
 * sub-block annotation info, and registers a `DependencyValue` for the slot view state whose
 * change handler copies that state into the annotation info and notifies the view. Each `Refresh`
 * reloads trace 0 from the envelope samples and the slot view sample time.
 */
using Agilent.SA.Measurements.Ccdf;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Ccdf
{
    [View(typeof(CcdfSlotTraceView))]
    public class CcdfSlotTraceViewModel : GeneralTraceResultViewModel
    {
        #region Private Members

        /// <summary>
        /// Used only to derive the X axis maximum, which is 2 × 0.01 = 0.02 s.
        /// </summary>
        private const double X_AXIS_DELTA = 0.01;            //In Seconds
        private const double X_AXIS_START = 0;
        /// <summary>
        /// The Y axis runs from -120 up to 30, a span of 150.
        /// </summary>
        private const double Y_AXIS_MAX = 30;
        private const double Y_AXIS_MIN = -120;

        private const int NUMBER_OF_X_AXIS_DIVISIONS = 10;

        /// <summary>
        /// Cached in `Initialize` and read by `SetSubBlockAnnotationsInfo`. It stays null until
        /// `Initialize` runs.
        /// </summary>
        private IBooleanParameter _slotViewState;

        #endregion

        #region Public Members

        /// <summary>
        /// Assigned once in `Initialize`. The view is told to re-read it whenever the slot view
        /// state changes.
        /// </summary>
        public SubBlockAnnotationsInfo SubBlockAnnotationsInfo { get; private set; }

        #endregion

        #region Public Constructors

        /// <summary>
        /// `ResultName` is set before `Initialize` runs.
        /// </summary>
        public CcdfSlotTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
                : base(viewData, info, parent, locator, serviceContext)
        {
            //modification of WindowTitle.Label is done in the Initialize below
            this.ResultName = "SlotTrace";

            // only do intialization, when not derived class is instantiated
            if (this.GetType() == typeof(CcdfSlotTraceViewModel))
            {
                // Unlike `CcdfMeasBarBlockFViewModel`, this `Initialize` is protected, so a
                // subclass can call it itself after its own construction.
                Initialize(info);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The base `Initialize` runs first. The order after it matters: `_slotViewState` must be
        /// cached before the `DependencyValue` is added, because that value's change handler reads
        /// it.
        /// </summary>
        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            SubBlockAnnotationsInfo = new SubBlockAnnotationsInfo(2);
            SubBlockAnnotationsInfo.DisplaySubBlockName = false;

            // CCDF Slot Trace
            _slotViewState = Data.SafeGet<IBooleanParameter>(NameStrings.SlotViewState);
            // `UpdateTraces` writes to `Traces[0]`, so this single trace must exist at index 0.
            Traces.Add(new DisplayTrace(0));
            // A lambda is used so the title is recomputed each time the label is read.
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.SlotView);
            Name.GetFunction = SoftpanelResources.Methods.SlotView;

            // Registered under `NameStrings.SlotViewState`, the key that the `SlotViewState`
            // property reads back.
            this.AddValue(new DependencyValue(Data, NameStrings.SlotViewState, true, _slotViewState) { ChangedAction = OnSubBlockAttributeChanged });
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The cast holds because `Initialize` stores a `DependencyValue` under this key.
        /// </summary>
        public DependencyValue SlotViewState
        {
            get
            {
                return (DependencyValue)Values[NameStrings.SlotViewState];
            }
        }

        #endregion

        #region Protected Methods

        protected override double GetXAxisMin()
        {
            return X_AXIS_START;
        }

        protected override double GetXAxisMax()
        {
            // 2 × 0.01 = 0.02 s.
            return 2 * X_AXIS_DELTA;
        }

        protected override double GetYAxisMin()
        {
            return Y_AXIS_MIN;
        }

        protected override double GetYAxisMax()
        {
            return Y_AXIS_MAX;
        }

        protected override void UpdateYRangeOverride(double yStart, double yStop)
        {
            base.UpdateYRangeOverride(yStart, yStop);
        }

        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
            base.UpdateXRangeOverride(xStart, xStop);
        }

        /// <summary>
        /// The base refresh runs first, then trace 0 is reloaded from the current data.
        /// </summary>
        protected override void Refresh()
        {
            base.Refresh();
            UpdateTraces();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The annotation state is updated before the notification, so a bound view reads the new
        /// values.
        /// </summary>
        private void OnSubBlockAttributeChanged()
        {
            SetSubBlockAnnotationsInfo();
            this.NotifyOfPropertyChange(() => SubBlockAnnotationsInfo);
        }

        /// <summary>
        /// `Enabled` always follows the slot view state. `Visible` is set to true only when it is
        /// enabled; when disabled, `Visible` is left as it was.
        /// </summary>
        private void SetSubBlockAnnotationsInfo()
        {
            SubBlockAnnotationsInfo.Enabled = _slotViewState.Value;
            if (!SubBlockAnnotationsInfo.Enabled)
            {
                return;
            }
            SubBlockAnnotationsInfo.Visible = true;
        }

        /// <summary>
        /// The sample time is read before the length check. With fewer than two samples, the method
        /// returns and trace 0 keeps its earlier data and visibility.
        /// </summary>
        private void UpdateTraces()
        {
            var rfEnvelopeTrace = Data.SafeGet<SAListParameter<float>>(NameStrings.RfEnvelopeTrace);
            double traceDeltaX = Data.SafeGet<ITimeParameter>(NameStrings.SlotViewSampleTime).Value;
            if (rfEnvelopeTrace.Value.Length < 2)
            {
                return;
            }

            // The X axis starts at 0 and steps by the sample time. For example, 1000 samples at 10
            // µs span 0 to 999 × 10 µs = 9.99 ms.
            Traces[0].Update(rfEnvelopeTrace.Value, X_AXIS_START, traceDeltaX, rfEnvelopeTrace.Value.Length);
            Traces[0].IsVisible = true;
            this.NotifyOfPropertyChange(() => Traces);
        }

        #endregion
    }
}
