/*
 * Assembles the APD Meas Setup view data from seven child tabs, each built on the same
 * measurement, values info and service context.
 */
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Emi.Apd
{
	public class ApdMeasSetupViewData : MeasSetupViewData
	{
		public ApdMeasSetupViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{
			this.AddChild(SettingsTab, new ApdMeasSetupSettingsViewData(meas, info, this.ServiceContext));
			this.AddChild(LimitsTab, new LimitViewData(meas, info, this.ServiceContext, true));
			this.AddChild(MeasStandardTab, new EmiMeasStandardViewData(meas, info, this.ServiceContext));
			// Tune & Listen and SignalList are keyed by literal names rather than by the base tab
			// constants.
			this.AddChild("Tune & Listen", new TuneListenViewData(meas, info, this.ServiceContext, false));
			this.AddChild(AdvancedTab, new EmiAdvancedPanelViewData(meas, info, serviceContext));
			this.AddChild(GlobalTab, new GlobalViewData(meas, info, serviceContext));
			this.AddChild("SignalList", new ApdSignalListTabViewData(meas, info, serviceContext));
		}
	}
}
