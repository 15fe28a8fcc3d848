using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    /// <summary>
    /// WCDMA variant. It uses CALDEMEX view data that is flagged for external gain for BTS/MS, and its
    /// own Meas Setup panel.
    /// </summary>
    public class WcdmaCcdfViewModel : CcdfViewModel
    {
        public WcdmaCcdfViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(WcdmaCcdfViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            ValuesInfo vinfo = new ValuesInfo();
            // This flag has to be in the ValuesInfo before the view data is built, so that the
            // view data is created with it.
            vinfo.MiscItems.Add("UsingExtGainBtsMs", true);
            this.ViewData = new CaldemexCcdfViewData(this.Measurement, vinfo, ServiceContext).GetInitialized();
            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            AddChild(new WcdmaCcdfMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
    }
}
