/*
 * Builds block G of the noise figure measurement bar: a frequency-context readout, the context and
 * apply-calibration entries, and two coloured status labels for calibration and ENR state. The
 * labels are not bound values. DependencyValue entries watch the calibration status and ENR state
 * parameters and call UpdateCalState or UpdateEnrState, which write text and foreground brush
 * straight onto the view's labels. Those updates need an attached view, so Activated runs both
 * again once a view exists. Brushes come from the view's resources by key.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [View(typeof(NfigMeasBarBlockGView))]
    internal class NfigMeasBarBlockGViewModel : MeasBarBlockViewModel
    {
        public NfigMeasBarBlockGViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type; a subclass constructor skips it here.
            if (GetType() == typeof(NfigMeasBarBlockGViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize(); // MeasBarBlockViewModel Initialize
            AddFreqContext();
            AddCalState();
            AddEnrState();
        }

        /// <summary>
        /// Both update methods return early while View is null, so a state change that arrived
        /// before activation is shown here.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);
            UpdateCalState();
            UpdateEnrState();
        }

        private void AddFreqContext()
        {
            var freqContext = Data.SafeGet<IEnumParameter>("Context");

            // The text is "FREQ = " followed by the current Context value. It is rebuilt from that
            // parameter.
            var freqContextAnnot = new ComputedValue<string>(Data, "FreqContextAnnot", true, freqContext)
            {                
                GetFunction = () => "FREQ = " + freqContext.Value
            };
            AddValue(freqContextAnnot);

            var context = MeasBarViewData.Values["Context"];
            if (context != null)
            {
                AddValue(context);
            }

            var applyCal = MeasBarViewData.Values["ApplyCal"];
            if (applyCal != null)
            {
                AddValue(applyCal);
            }
        }

        private void AddCalState()
        {
            // Its ChangedAction runs UpdateCalState when the watched calibration status parameter
            // changes, keeping the label in step.
            var dv = new DependencyValue(Data, "CalStateAnnotUpdater", true, NameStrings.CalibrationStatus)
            {
                ChangedAction = UpdateCalState
            };
            AddValue(dv);
        }

        private void AddEnrState()
        {
            // Works the same way as the calibration watcher, but for the "ENRState" parameter and
            // UpdateEnrState.
            var enrState = new DependencyValue(Data, "EnrStateAnnotUpdater", true, "ENRState")
            {
                ChangedAction = UpdateEnrState
            };
            AddValue(enrState);
        }

        /// <summary>
        /// Maps the calibration status to a label and brush. Cal gives green "CAL",
        /// CalInterpolation gives green "INT CAL", and UncalALittle gives yellow "~CAL". Any other
        /// value keeps the default red "UNCAL".
        /// </summary>
        private void UpdateCalState()
        {
            if (View == null)
            {
                return;
            }

            // The cast assumes the attached view is this block's own view type, which owns
            // CalStateLabel.
            var annotView = (NfigMeasBarBlockGView)View;

            // The brushes are looked up on every call. The green state uses the "GreenYellowBrush"
            // resource.
            var yellowBrush = (System.Windows.Media.SolidColorBrush)annotView.FindResource("YellowBrush");
            var greenBrush = (System.Windows.Media.SolidColorBrush)annotView.FindResource("GreenYellowBrush");
            var redBrush = (System.Windows.Media.SolidColorBrush)annotView.FindResource("RedBrush");

            var calState = Data.SafeGet<IEnumParameter>(NameStrings.CalibrationStatus);

            var label = "UNCAL";
            var brush = redBrush;
            switch ((NoiseFigureEnums.CalStatus)calState.Value)
            {
                case NoiseFigureEnums.CalStatus.Cal:
                    brush = greenBrush;
                    label = "CAL";
                    break;
                case NoiseFigureEnums.CalStatus.CalInterpolation:
                    brush = greenBrush;
                    label = "INT CAL";
                    break;
                case NoiseFigureEnums.CalStatus.UncalALittle:
                    brush = yellowBrush;
                    label = "~CAL";
                    break;
            }

            annotView.CalStateLabel.Foreground = brush;
            annotView.CalStateLabel.Content = label;
        }

        /// <summary>
        /// Returns early without a view, like UpdateCalState, and relies on Activated to catch up.
        /// </summary>
        private void UpdateEnrState()
        {
            if (View == null)
            {
                return;
            }

            var annotView = (NfigMeasBarBlockGView)View;

            var yellowBrush = (System.Windows.Media.SolidColorBrush)annotView.FindResource("YellowBrush");
            var greenBrush = (System.Windows.Media.SolidColorBrush)annotView.FindResource("GreenYellowBrush");
            var redBrush = (System.Windows.Media.SolidColorBrush)annotView.FindResource("RedBrush");

            var enrState = Data.SafeGet<IEnumParameter>("ENRState");

            // The label stays "ENR" except for AutoHasData, which gives yellow "~ENR". Resolved
            // turns it green. UnSupported and any unlisted value leave it red.
            var label = "ENR";
            var brush = redBrush;
            switch ((NoiseFigureEnums.ENRStatus)enrState.Value)
            {
                case NoiseFigureEnums.ENRStatus.AutoHasData:
                    label = "~ENR";
                    brush = yellowBrush;
                    break;
                case NoiseFigureEnums.ENRStatus.Resolved:
                    brush = greenBrush;
                    break;
                case NoiseFigureEnums.ENRStatus.UnSupported:
                    break;
            }

            annotView.EnrStateLabel.Foreground = brush;
            annotView.EnrStateLabel.Content = label;
        }
    }

    public partial class NfigMeasBarBlockGView
    {
        /// <summary>
        /// Loads the markup: its brushes and the two state labels the view model colours.
        /// </summary>
        public NfigMeasBarBlockGView()
        {
            InitializeComponent();
        }
    }
}
