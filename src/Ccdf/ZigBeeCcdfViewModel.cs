/*
 * Sets up the ZigBee CCDF view model. Construction runs Initialize, which creates ZigBee view data
 * with UsingExtGainBtsMs set to false, unlike the WLAN and LTE FDD views. It then runs the base
 * setup and recalls the saved view state. The meas-setup panel is overridden with a ZigBee hardkey
 * panel bound to ViewData.MeasSetup.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    public class ZigBeeCcdfViewModel : CcdfViewModel
    {
        public ZigBeeCcdfViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(meas, parent, locator, serviceContext)
        {
            // Only this exact type calls Initialize here, so derived classes are not initialized
            // from this constructor.
            if (GetType() == typeof(ZigBeeCcdfViewModel))
            {
                Initialize();
            }
        }

        override protected void Initialize()
        {
            var valuesInfo = new ValuesInfo();
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", false);

            // ViewData is set before base.Initialize because the meas-setup panel override reads
            // ViewData.MeasSetup.
            ViewData = new ZigBeeCcdfViewData(Measurement, valuesInfo, ServiceContext).GetInitialized();

            base.Initialize();

            RecallUserViewState();
        }

        override protected void AddMeasSetupHardkeyPanel()
        {
            AddChild(
                new ZigBeeCcdfMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                    ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.Temporary),
                    ServiceContext),
                true,
                false);
        }
    }
}
