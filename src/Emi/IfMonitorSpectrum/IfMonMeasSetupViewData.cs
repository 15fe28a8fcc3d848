
/*
 * Builds the view-data tree behind this measurement's setup panel, registering one child view data
 * per tab. Every child is built from the same measurement, values info and service context. The
 * tab keys given here are the names the setup view model later passes to GetChild, so the two
 * lists must stay in step.
 */
using Keysight.SA.Hooks;

using Agilent.SA.InstInterfaces;

using Xsa.Presentation;

using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;


namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{         
    public class IfMonMeasSetupViewData : MeasSetupViewData
    {
        public IfMonMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddChild(SettingsTab, new IfMonMeasSetupSettingsViewData(meas, info, ServiceContext));

            AddChild(MeasStandardTab, new EmiMeasStandardViewData(meas, info, ServiceContext));
            // Literal keys such as "Meters", "SignalList" and "Tune & Listen" must match the view
            // model's GetChild strings exactly, including spacing and the ampersand, or the lookup
            // will not find this child.
            AddChild("Meters", new MetersTabViewData(meas, info, serviceContext));
            AddChild(LimitsTab, new EmiLimitViewData(meas, info, ServiceContext));
            AddChild("SignalList", new SignalListTabViewData(meas, info, serviceContext));
            AddChild("Tune & Listen", new TuneListenViewData(meas, info, this.ServiceContext, false));
            AddChild(AdvancedTab, new EmiAdvancedPanelViewData(meas, info, serviceContext));
            AddChild(GlobalTab, new GlobalViewData(meas, info, serviceContext));
        }
    }
}
