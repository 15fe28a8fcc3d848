/*
 * Keeps a playback slider and the playback parameters in step by mapping times in seconds to pixel
 * offsets along a slider of width Width. The factor is Width divided by the recording length,
 * which is the "GateEndTIme" value when gate state is on and the record length otherwise.
 * UpdateSize writes parameter times into the pixel properties, and it runs whenever one of the
 * dependency keys changes. When the view moves a handle, the position setters convert pixels back
 * to seconds and write the matching parameter. The dialog also hosts a trace child and a summary
 * table child, and it restarts the measurement when closed.
 */
using System;

using System.Windows.Media;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using System.Windows.Threading;

namespace Xsa.Presentation.Pulse
{
    [View(typeof(PulsePlaybackDialogView))]
    sealed class PulsePlaybackDialogViewModel : DialogPageViewModelEx
    {
        #region Data members

        /// <summary>
        /// Slider width in pixels, set by the view. It is the numerator of the time-to-pixel
        /// factor, so every pixel property below scales with it.
        /// </summary>
        private double _width;
        private double _playbackWidth;
        private double _currentPosition;
        private double _currentWidth;
        private double _playbackStartPosition;
        private double _playbackStopPosition;
        private double _displayRangePosition;
        private double _displayRangeWidth;
        /// <summary>
        /// True only while UpdateSize is writing the pixel properties. The position setters check
        /// it so that values just derived from parameters are not converted back and written to
        /// those same parameters.
        /// </summary>
        private bool _isUpdatingSize;

        private PulseNumericConverter _timeConverter;

        #endregion

        #region Internal properties

        public IViewModel TraceResult { get; private set; }
        public IViewModel TableResult { get; private set; }

        #endregion

        #region Private properties

        /// <summary>
        /// Time span the whole slider stands for. Conversion in both directions, from pixels to
        /// time and from time to pixels, multiplies or divides by this value.
        /// </summary>
        private double RecordingTimeLength
        {
            get
            {
                return Data.SafeGetValue<bool>(PulseViewData.GateState) ?
                    Data.SafeGetValue<double>("GateEndTIme") :
                    Data.SafeGetValue<double>(PulseViewData.RecordLength);
            }
        }

        private double PlaybackStartTime
        {
            get { return Data.SafeGetValue<double>(PulseViewData.PlaybackStart); }
            set { Data.SafeGet<IDoubleParameter>(PulseViewData.PlaybackStart).Value = value; }
        }

        private double PlaybackStopTime
        {
            get { return Data.SafeGetValue<double>(PulseViewData.PlaybackStop); }
            set { Data.SafeGet<IDoubleParameter>(PulseViewData.PlaybackStop).Value = value; }
        }

        private double WindowTimeLength
        {
            get { return Data.SafeGetValue<double>(PulseViewData.WindowLength); }
        }

        private double CurrentTime
        {
            get { return Data.SafeGetValue<double>(PulseViewData.CurrentPosition); }
            set { Data.SafeGet<IDoubleParameter>(PulseViewData.CurrentPosition).Value = value; }
        }

        #endregion

        #region Display properties

        /// <summary>
        /// A new width rescales every slider position at once through UpdateSize. Setting the same
        /// width again does nothing.
        /// </summary>
        public double Width
        {
            get { return _width; }
            set
            {
                if (_width != value)
                {
                    _width = value;
                    NotifyOfPropertyChange(() => Width);
                    UpdateSize();
                }
            }
        }

        public double PlaybackWidth
        {
            get { return _playbackWidth; }
            set
            {
                if (_playbackWidth != value)
                {
                    _playbackWidth = value;
                    NotifyOfPropertyChange(() => PlaybackWidth);
                }
            }
        }

        /// <summary>
        /// Pixel offset of the current-window marker. When the view moves it, the offset is
        /// converted to time. For example, with Width 500 and a 10 ms recording, 250 px gives 10 ms
        /// * 250 / 500 = 5 ms.
        /// </summary>
        public double CurrentPosition
        {
            get { return _currentPosition; }
            set
            {
                if (_currentPosition != value)
                {
                    _currentPosition = value;
                    NotifyOfPropertyChange(() => CurrentPosition);
                    if (!_isUpdatingSize)
                    {
                        UpdateParameter(PulseViewData.CurrentPosition, RecordingTimeLength * _currentPosition / Width);
                    }
                }
            }
        }

        public double CurrentWidth
        {
            get { return _currentWidth; }
            set
            {
                if (_currentWidth != value)
                {
                    _currentWidth = value;
                    NotifyOfPropertyChange(() => CurrentWidth);
                }
            }
        }

        /// <summary>
        /// Pixel offset of the playback start handle. A change made by the view is converted to
        /// time in the same way as CurrentPosition.
        /// </summary>
        public double PlaybackStartPosition
        {
            get { return _playbackStartPosition; }
            set
            {
                if (_playbackStartPosition != value)
                {
                    _playbackStartPosition = value;
                    NotifyOfPropertyChange(() => PlaybackStartPosition);
                    if (!_isUpdatingSize)
                    {
                        UpdateParameter(PulseViewData.PlaybackStart, RecordingTimeLength * _playbackStartPosition / Width);
                    }
                }
            }
        }

        /// <summary>
        /// Pixel offset of the playback stop handle. A change made by the view is converted in the
        /// same way as CurrentPosition.
        /// </summary>
        public double PlaybackStopPosition
        {
            get { return _playbackStopPosition; }
            set
            {
                if (_playbackStopPosition != value)
                {
                    _playbackStopPosition = value;
                    NotifyOfPropertyChange(() => PlaybackStopPosition);
                    if (!_isUpdatingSize)
                    {
                        UpdateParameter(PulseViewData.PlaybackStop, RecordingTimeLength * _playbackStopPosition / Width);
                    }
                }
            }
        }

        /// <summary>
        /// Pixel offset and width of the band that marks the trace's visible x range. Only
        /// UpdateSize sets them, so they never write parameters.
        /// </summary>
        public double DisplayRangePosition
        {
            get { return _displayRangePosition; }
            set
            {
                if (_displayRangePosition != value)
                {
                    _displayRangePosition = value;
                    NotifyOfPropertyChange(() => DisplayRangePosition);
                }
            }
        }

        public double DisplayRangeWidth
        {
            get { return _displayRangeWidth; }
            set
            {
                if (_displayRangeWidth != value)
                {
                    _displayRangeWidth = value;
                    NotifyOfPropertyChange(() => DisplayRangeWidth);
                }
            }
        }

        /// <summary>
        /// Builds a new WPF brush on every read. It copies the alpha and RGB values of the density
        /// plot's lowest-density color, so the band matches that color.
        /// </summary>
        public Brush DisplayRangeBrush
        {
            get
            {
                // use color from the PulseDensityRenderCallback.LowestDensityColor
                System.Drawing.Color lowestDensityColor = PulseDensityRenderCallback.LowestDensityColor;
                return new SolidColorBrush(System.Windows.Media.Color.FromArgb(lowestDensityColor.A, lowestDensityColor.R, lowestDensityColor.G, lowestDensityColor.B));
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Both child view models get the same view data as the dialog, so a parameter changed
        /// through the dialog is seen by the trace and the table too.
        /// </summary>
        public PulsePlaybackDialogViewModel(IViewDataEx viewData, ViewModelBase parent)
            : base(viewData, parent, parent.ViewLocator.CreateChild("PulsePlaybackDialog"), ((Screen)parent).ServiceContext)
        {
            Initialize();

            var traceResult = new PulsePlaybackTraceViewModel(viewData, this, ViewLocator.CreateChild("TraceResult"), ServiceContext);
            AddChild(TraceResult = traceResult);

            var tableResult = new PulseTableViewModel(viewData, this, ViewLocator.CreateChild("SummaryTable"), ServiceContext, -1);
            AddChild(TableResult = tableResult);

            // A change to any record, playback, current-position, window or trace x-axis key
            // reruns UpdateSize. This keeps the slider correct when those parameters are changed
            // elsewhere.
            AddValue(new DependencyValue(Data, "SliderDependency",
                PulseViewData.RecordLength, PulseViewData.PlaybackStart, PulseViewData.PlaybackStop, PulseViewData.CurrentPosition, // trigger adjusting the slider
                PulseViewData.WindowLength, PulseViewData.PlaybackXRefValue, PulseViewData.PlaybackXScalePerDiv) { ChangedAction = UpdateSize } // trigger getting actual position and width
            );

            var sliderLeftAnnotation = new LocalStringValue("SliderLeftAnnotation") { Value = "0 s" };
            AddValue(sliderLeftAnnotation);

            // The right-hand label depends on record length, gate state and gate end time, which
            // are the same inputs RecordingTimeLength reads.
            var sliderRightAnnotation = new ComputedValue<string>(Data, "SliderRightAnnotation", false, PulseViewData.RecordLength, PulseViewData.GateState, "GateEndTIme")
            {
                GetFunction = () => _timeConverter.ConvertToString(RecordingTimeLength)
            };
            AddValue(sliderRightAnnotation);

            Name.GetFunction = SoftpanelResources.Methods.PlaybackConfig;

        }
        #endregion

        /// <summary>
        /// Converts the current parameter times into pixel values using the factor Width /
        /// RecordingTimeLength. For example, with Width 500 and a 10 ms recording the factor is
        /// 50,000 px/s, so a playback start of 2 ms lands at 100 px. The playback width is capped
        /// at the full recording length. A Width of 0 gives a factor of 0, which puts every handle
        /// at 0.
        /// </summary>
        private void UpdateSize()
        {
            _isUpdatingSize = true;

            double unitWidthMultiplierFactor = Width/RecordingTimeLength;

            PlaybackWidth = Math.Min(PlaybackStopTime - PlaybackStartTime, RecordingTimeLength)*unitWidthMultiplierFactor;
            CurrentWidth = WindowTimeLength*unitWidthMultiplierFactor;
            CurrentPosition = CurrentTime*unitWidthMultiplierFactor;
            PlaybackStartPosition = PlaybackStartTime*unitWidthMultiplierFactor;
            PlaybackStopPosition = PlaybackStopTime*unitWidthMultiplierFactor;

            // The right edge of the display range is the x reference plus ten scale divisions, and
            // it is taken before the reference is clamped at 0. For example, a reference of -1 ms
            // with 0.5 ms per division gives a band from 0 to 4 ms.
            double playbackXRefValue = Data.SafeGetValue<double>(PulseViewData.PlaybackXRefValue);
            double playbackXAxisMax = playbackXRefValue + Data.SafeGetValue<double>(PulseViewData.PlaybackXScalePerDiv) * 10.0;

            playbackXRefValue = Math.Max(playbackXRefValue, 0.0);

            DisplayRangePosition = playbackXRefValue * unitWidthMultiplierFactor;
            DisplayRangeWidth = (playbackXAxisMax - playbackXRefValue) * unitWidthMultiplierFactor;

            _isUpdatingSize = false;
        }


        /// <summary>
        /// Restarts the measurement after the base closing logic has run, whichever button closed
        /// the dialog.
        /// </summary>
        public override void Closing(DialogButtons result)
        {
            base.Closing(result);
            Xsa.Presentation.Utils.SweepPanelUtils.RestartMeasurement();

        }

        /// <summary>
        /// Writes a time to the parameter and then reads it back. If the parameter kept a different
        /// value, UpdateSize is queued on the dispatcher instead of being called directly. It then
        /// runs after the current setter has returned and moves the handle to the value the
        /// parameter accepted.
        /// </summary>
        private void UpdateParameter(string key, double value)
        {
            var p = Data.SafeGet<IDoubleParameter>(key);
            p.Value = value;
            if (p.Value != value) // if out of range, should reset position
                Dispatcher.BeginInvoke(new System.Action(UpdateSize));
        }
    }
}
