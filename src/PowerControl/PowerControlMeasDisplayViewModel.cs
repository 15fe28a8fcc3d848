using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.PowerControl
{
    /// <summary>
    /// Meas display settings of the power control measurement: whether the phase graph draws the
    /// chip phase trace next to the average chip phase.
    /// </summary>
    [View(typeof(PowerControlMeasDisplayView))]
    internal class PowerControlMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="meas">Current Measurement.</param>
        /// <param name="parent">Parent ViewModel object.</param>
        /// <param name="viewLocator">View service locator object.</param>
        /// <param name="serviceContext">Service context object.</param>
        public PowerControlMeasDisplayViewModel(Agilent.SA.InstInterfaces.IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so derived types control when their own
            // initialization happens.
            if (GetType() == typeof(PowerControlMeasDisplayViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Initializes the object.
        /// </summary>
        protected void Initialize()
        {
            // Base initialization must come first so that Data exists before the value below is
            // built on it.
            base.Initialize();

            // PhaseTraceResultViewModel shows its chip phase trace while this is on.
            BooleanParamValue chipPhaseTrace = new BooleanParamValue(Data, "Chip Phase Trace State", BoolLabelType.OnOrOff);
            chipPhaseTrace.LabelFunc = () => SoftpanelResources.ChipPhase;
            AddValue(chipPhaseTrace);

            Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
        }
    }
}
