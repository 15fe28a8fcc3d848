/*
 * Sets up the WLAN CCDF view model. Construction runs Initialize, which creates WLAN view data
 * with the UsingExtGainBtsMs item set to true. It then runs the base setup and recalls the saved
 * view state. The meas-setup panel is overridden with a WLAN hardkey panel bound to
 * ViewData.MeasSetup.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    public class WlanCcdfViewModel : CcdfViewModel
    {
        public WlanCcdfViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(meas, parent, locator, serviceContext)
        {
            // The exact-type check keeps derived classes from having Initialize started by this
            // constructor.
            if (GetType() == typeof(WlanCcdfViewModel))
            {
                Initialize();
            }
        }

        override protected void Initialize()
        {
            var valuesInfo = new ValuesInfo();
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true);
            
            // ViewData must exist before base.Initialize, since AddMeasSetupHardkeyPanel reads
            // ViewData.MeasSetup.
            ViewData = new WlanCcdfViewData(Measurement, valuesInfo, ServiceContext).GetInitialized();

            base.Initialize();

            RecallUserViewState();
        }

        override protected void AddMeasSetupHardkeyPanel()
        {
            AddChild(
                new WlanCcdfMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                    ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.Temporary),
                    ServiceContext),
                true,
                false);
        }
    }
}
