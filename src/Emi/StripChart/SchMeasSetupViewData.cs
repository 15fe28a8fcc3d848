using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Emi.StripChart
{
    /// <summary>
    /// View data behind each tab of the strip chart's Meas Setup panel. The child names are the
    /// keys that SchMeasSetupHardkeyPanelViewModel passes to GetChild.
    /// </summary>
    public class SchMeasSetupViewData : MeasSetupViewData
    {
        public SchMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddChild(MeasStandardTab, new EmiMeasStandardViewData(meas, info, ServiceContext));
            AddChild("Meters", new MetersTabViewData(meas, info, serviceContext));
            AddChild("SignalList", new SignalListTabViewData(meas, info, serviceContext));
            AddChild("Tune & Listen", new TuneListenViewData(meas, info, ServiceContext, false));
            AddChild(AdvancedTab, new EmiAdvancedPanelViewData(meas, info, serviceContext));
            AddChild(GlobalTab, new GlobalViewData(meas, info, serviceContext));
        }
    }
}
