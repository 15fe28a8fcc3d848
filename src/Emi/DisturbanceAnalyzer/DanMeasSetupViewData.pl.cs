/*
 * Assembles the Meas Setup view data tree by attaching one child view data per tab: Settings,
 * disturbance list, measurement standard, Advanced and Global. The view model later fetches these
 * children by key, so each key here must match its lookup there.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    public class DanMeasSetupViewData : MeasSetupViewData
    {
        #region constructor

        public DanMeasSetupViewData(
            IMeasurementEx meas,
            ValuesInfo info,
            ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddChild(SettingsTab, new DanMeasSetupSettingsViewData(meas, info, ServiceContext));
            // This literal key is fetched by DanMeasSetupViewModel with
            // GetChild("DisturbanceList"), so both strings must change together.
            AddChild("DisturbanceList", new DanDistListTabViewData(meas, info, serviceContext));
            AddChild(MeasStandardTab, new EmiMeasStandardViewData(meas, info, ServiceContext));
            AddChild(AdvancedTab, new EmiAdvancedPanelViewData(meas, info, serviceContext));
            AddChild(GlobalTab, new GlobalViewData(meas, info, serviceContext));
        }
        #endregion
    }
}
