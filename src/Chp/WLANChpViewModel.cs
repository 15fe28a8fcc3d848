/*
 * Builds the WLAN channel power view model from WLAN-specific view data, and it replaces the
 * metrics result, the trace result and the measurement-setup panel with WLAN versions.
 */
namespace Xsa.Presentation.Chp
{
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    public class WLANChpViewModel : ChpViewModel
    {
        public WLANChpViewModel(
            IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(WLANChpViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // No ValuesInfo is passed, so no misc items such as UsingExtGainBtsMs are set.
            ViewData = new WlanChannelPowerViewData(Measurement, null, ServiceContext).GetInitialized();
            // Unlike the other Initialize methods shown, no RecallUserViewState call follows the
            // base setup here.
            base.Initialize();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            AddChild(
                    new WLANChpMeasSetupHardkeyPanelViewModel(
                        ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None), ServiceContext));
        }

        /// <summary>
        /// This override is called from base.Initialize and keeps the base "MetricsResult" locator
        /// name.
        /// </summary>
        protected override ChpMetricsViewModel GetMetricsResult()
        {
            return new WlanChpMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult", LocatorTokenFlags.None), ServiceContext);
        }

        /// <summary>
        /// This override keeps the "Graph" locator name and receives the ValuesInfo that the gate
        /// view also uses.
        /// </summary>
        protected override ChpTraceViewModel GetTraceView(ValuesInfo info)
        {
            return new WlanChpTraceViewModel(ViewData, info, this, ViewLocator.CreateChild("Graph", LocatorTokenFlags.None), ServiceContext);
        }
    }
}
