/*
 * Builds the C2k channel power view model by preparing common channel power view data with the C2k
 * measurement-standard entries, running the shared base layout, and then recalling saved view
 * state.
 */
namespace Xsa.Presentation.Chp
{
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Names = Agilent.SA.Names;
    using Xsa.Presentation;

    public class C2kChpViewModel : ChpViewModel
    {
        public C2kChpViewModel(
            IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // The exact-type check means only the most-derived class runs Initialize from its
            // constructor, so it runs once even when base constructors run first.
            if (GetType() == typeof(C2kChpViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = new ValuesInfo();
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            // The UsingExtGainBtsMs flag is set to true, and the RadioStandard key is excluded
            // from the view data values.
            info.ExcludeKeys.Add(Names.RadioStandard);
            ViewData = new CommonChannelPowerViewData(Measurement, info, ServiceContext).GetInitialized();
            // Standard entries must be in MeasSetup before base.Initialize, because that call
            // builds the measurement-setup panel from this view data.
            C2kMeasStandardViewData.AddMeasStandardViewData(ViewData.MeasSetup);
            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            AddChild(
                new C2kChpMeasSetupHardkeyPanelViewModel(
                    ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None), ServiceContext));
        }
    }
}
