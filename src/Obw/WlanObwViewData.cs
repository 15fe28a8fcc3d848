using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Dsp;

using Xsa.Presentation.Utils;


namespace Xsa.Presentation.Obw
{
    /// <summary>
    /// This class will provide WLAN Obw Viewdata
    /// </summary>
    class WlanObwViewData : CommonObwViewData
    {
        public WlanObwViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
		{
        }
        /// <summary>
        /// The base setup has to exist first, because the WLAN standard data is added into
        /// this.MeasSetup.
        /// </summary>
        protected override void AddMeasSetupViewData()
        {
            // Add the Standard version of the Meas Setup view data
            base.AddMeasSetupViewData();

            // Add in the Wlan Meas Standard specific view data
            WlanMeasStandardViewData.AddMeasStandardViewData(this.MeasSetup);
        }
    }
}
