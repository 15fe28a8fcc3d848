using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.PAvT
{
    /// <summary>
    /// PAvT measurement: the hardkey panels of its view data and its measurement bar.
    /// </summary>
    public class PAvTViewModel : MeasurementViewModelBaseEx
    {
        public PAvTViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (GetType() == typeof(PAvTViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The view data comes first, as every panel is built on a slice of it; the user view state
        /// is recalled last.
        /// </summary>
        protected new void Initialize()
        {
            base.Initialize();

            ViewData = new PAvTViewData(Measurement, new ValuesInfo(), ServiceContext);

            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
            AddChild(new MeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));

            ValuesInfo displayInfo = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(displayInfo, false, true);
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, displayInfo, this, ViewLocator.CreateChild("Display"), ServiceContext));

            AddChild(new PAvTMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar"), ServiceContext));

            RecallUserViewState();
        }
    }
}
