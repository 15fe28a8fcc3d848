/*
 * Shows the single FMT spectrum trace and its limit mask. The constructor runs Initialize, which
 * creates the trace mask control and, when view data exists, the touchable limit-circle handler,
 * and then adds trace 0. Activation, deactivation and disposal are forwarded to the mask control.
 * Refresh and UpdateResults both call UpdateTrace. UpdateTrace reads the FmtEditorSpectrumTrace
 * list and spreads its points across the view span around the centre frequency. It then updates or
 * disables the limit circles.
 */
using Agilent.SA.Graph.DrawEngine.Wpf;

using Agilent.SA.Measurements;
using System;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.SA.Hooks;

using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Graphs.RenderCallbacks;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    //====================================================
    // View Model implementation for FMT Spectrum Results
    //====================================================
    [View(typeof(FmtSpectrumTraceView))]
    sealed class FmtSpectrumTraceViewModel : SpectrumTraceResultViewModel
    {
        //----------------
        //  Constructors
        //----------------
#region Constructors
        // Constructor for Presentations (in Main assembly)
        public FmtSpectrumTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(viewData, info, parent, locator, serviceContext)
        {
            // Initialize only runs here when the exact type matches; since the class is sealed,
            // that holds for every instance, and it runs before trace 0 is added.
            if (this.GetType() == typeof(FmtSpectrumTraceViewModel))
                Initialize(info);

            //Supports just one trace on FMT measurement
            Traces.Add(new DisplayTrace(traceNumber: 0) { IsVisible = true });
        }
#endregion
        //------------------
        //  Initialization
        //------------------
#region Initialization
        private void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            // The mask control is only created here, so Dispose, Activated, Deactivated,
            // UpdateTrace and ShowSelectedFrequencyMask all depend on Initialize having run first.
            _traceMaskControl = new TraceMaskControl(this, Data, ViewData, Dispatcher, Measurement.GetInterface<IDisplaySyncRoot>());


            if (ViewData != null)
            {
                // The handler is keyed by the view-data parameter names for the selected limit and
                // its X/Y arrays and offsets. Without view data, LimitCircleHandler stays null,
                // and UpdateTrace checks for that.
                LimitCircleHandler = new TouchableCircleHandler(ViewData, "SelectedLimitIndex", "SelectedLimitXArray", "SelectedLimitYArray", "LimitXOffset", "LimitYOffset")
                {
                    Span = ViewSpan,
                    ScalePerDiv = ScalePerDivision,
                    FrequencyOffset = FrequencyOffset,
                };
            }

        }

#endregion
        //------------
        //  Dispose
        //------------
#region Dispose

        protected override void Dispose(bool isDisposing)
        {
            // The mask control is disposed before the base view model, while the base state it was
            // built from still exists.
            this.TraceMaskControl.Dispose(isDisposing);

            base.Dispose(isDisposing);
        }

        public TraceMaskControl TraceMaskControl { get { return _traceMaskControl; } }

        #endregion
        //------------
        //  Activate
        //------------
        #region Activate
        protected override void Activated(object view)
        {
            base.Activated(view);

            // Only an FmtSpectrumTraceView hands its TraceControl to the mask control; any other
            // view only gets the base activation.
            if (view is FmtSpectrumTraceView tmpView)
                TraceMaskControl.Activated(tmpView.TraceControl);
        }

        #endregion
        //------------
        //  Deactivate
        //------------
        #region Deactivated
        protected override void Deactivated(object view)
        {
            // This runs in reverse order to Activated: the mask control detaches from the trace
            // control before base deactivation.
            if (view is FmtSpectrumTraceView tmpView)
                TraceMaskControl.Deactivated(tmpView.TraceControl);

            base.Deactivated(view);
        }
        #endregion
        //--------------------------
        //  Spectrum Properties
        //--------------------------
#region Spectrum Properties

        protected override double GetXAxisMax()
        {
            // The axis is centred on the view centre frequency; e.g. centre 1000 MHz and span 10
            // MHz give a max of 1005 MHz and, below, a min of 995 MHz.
            return ViewCenterFreq.Value + ViewSpan.Value/2;
        }

        protected override double GetXAxisMin()
        {
            return ViewCenterFreq.Value - ViewSpan.Value / 2;
        }

        #endregion
        //-----------
        //  Updating
        //-----------
#region Updating
        protected override void Refresh()
        {
            base.Refresh();
            // Refresh also runs the base refresh, whereas UpdateResults below only rebuilds the
            // trace.
            UpdateTrace();
        }
        protected override void UpdateResults()
        {
            UpdateTrace();
        }

        private void UpdateTrace()
        {
            var spectrumTrace = Data.SafeGet<SAListParameter<float>>("FmtEditorSpectrumTrace").Value;

            // The start is the left axis edge and the step is span/(points-1), so the last point
            // lands on the right edge; e.g. 501 points over 10 MHz give 20 kHz steps starting 5
            // MHz below centre.
            Traces[0].Update(spectrumTrace,
                             ViewCenterFreq.Value - ViewSpan.Value / 2,
                             ViewSpan.Value / (spectrumTrace.Length - 1),
                             spectrumTrace.Length);

            // Raising the change for Traces lets the view redraw, because the trace object itself
            // was updated in place.
            this.NotifyOfPropertyChange(() => Traces);

            // Circles are only shown when both view data and ShowLimitLineCircle are present;
            // otherwise an existing handler is disabled.
            if (ViewData != null && ShowLimitLineCircle)
            {
                LimitCircleHandler.Enabled = true;
                // The mask control computes the circle positions from the handler's current
                // settings.
                TouchableCirclePositions = _traceMaskControl.UpdateDrawCircleInfo(LimitCircleHandler);
                this.NotifyOfPropertyChange(() => TouchableCirclePositions);
            }
            else if (LimitCircleHandler != null)
            {
                LimitCircleHandler.Enabled = false;
            }
        }


        #endregion

        protected override GraphDrawType GetGraphDrawType() => GraphDrawType.Graph;


        private TraceMaskControl _traceMaskControl;

        public TouchableCircleHandler LimitCircleHandler { get; set; }
        public DrawCircleInfo TouchableCirclePositions { get; private set; }
        public bool ShowLimitLineCircle { get; set; }
        /// <summary>
        /// Reads and writes go through the mask control. Setting the flag also calls
        /// UpdateTriggerMask, so the mask updates at once.
        /// </summary>
        public bool ShowSelectedFrequencyMask
        {
            get { return this._traceMaskControl.ShowSelectedFrequencyMask; }
            set { this._traceMaskControl.ShowSelectedFrequencyMask = value; this._traceMaskControl.UpdateTriggerMask(); }
        }

    }
}
