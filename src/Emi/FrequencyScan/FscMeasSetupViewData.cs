/*
 * Assembles the frequency scan measurement setup as named child view data tabs. Each child is
 * built from the same measurement and values info. They are added in a fixed order: settings,
 * scan, search, meters, limits, measurement standard, tune and listen, advanced, global and signal
 * list. Some keys come from base class constants and others are literal strings.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Xsa.Presentation.Emi;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    
    public class FscMeasSetupViewData : MeasSetupViewData
    {
        public FscMeasSetupViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas,
                                   ValuesInfo info,
                                   ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            AddChild(SettingsTab, new FscMeasSetupSettingsViewData(meas, info, this.ServiceContext));
            AddChild("Scan", new FscScanPanelViewData(meas, info, serviceContext));
            AddChild("Search", new FscSearchPanelViewData(meas, info, serviceContext));
            AddChild("Meters", new MetersTabViewData(meas, info, serviceContext));
            AddChild(LimitsTab, new EmiLimitViewData(meas, info, this.ServiceContext));
            AddChild(MeasStandardTab, new EmiMeasStandardViewData(meas, info, this.ServiceContext));
            AddChild("Tune & Listen", new TuneListenViewData(meas, info, this.ServiceContext, false));
            AddChild(AdvancedTab, new EmiAdvancedPanelViewData(meas, info, serviceContext));
            AddChild(GlobalTab, new GlobalViewData(meas, info, serviceContext));
            AddChild("SignalList", new SignalListTabViewData(meas, info, serviceContext));
        }
    }
}
