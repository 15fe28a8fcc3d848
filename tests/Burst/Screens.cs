/*
 * Builds each burst measurement's view data as its screen would: pass a measurement, a ValuesInfo
 * and a new ServiceContext to the view data class, then call GetInitialized. With no measurement
 * given, each factory makes one named Test. The ValuesInfo comes from one of three sources: an
 * empty one, one filled in by hand here, or the view model's own InitializeValuesInfo reached
 * through ViewModelValuesInfo. Value and Keys take a section typed as object and cast it to
 * ViewData before reading its Values.
 */
namespace Xsa.Presentation.Tests.Burst
{
    using System.Linq;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>The burst measurements' view data, built as each view model's Initialize builds it.</summary>
    internal static class Screens
    {
        public static ViewData PowerControl(EngineMeasurement m = null)
        {
            var info = new ValuesInfo();
            // Power control gets a ValuesInfo whose only entry is the UsingExtGainBtsMs flag set
            // to true; the Orfs factory sets the same flag.
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            return new Xsa.Presentation.PowerControl.PowerControlViewData(m ?? new EngineMeasurement("Test"), info, new ServiceContext()).GetInitialized();
        }

        public static ViewData EdgePvt(EngineMeasurement m = null)
        {
            // m is reassigned before use so the view model that builds the ValuesInfo and the view
            // data share one measurement; writing m ?? new EngineMeasurement twice would create
            // two.
            m = m ?? new EngineMeasurement("Test");
            // ViewModelValuesInfo.Of runs the EDGE view model's non-public InitializeValuesInfo,
            // so the view data gets the same keys its view model would give it.
            return new Xsa.Presentation.Pvt.EdgePvtViewData(m, ViewModelValuesInfo.Of<Xsa.Presentation.Pvt.EdgePvtViewModel>(new ViewModelValuesInfo.EdgePvt(m)), new ServiceContext()).GetInitialized();
        }

        /// <summary>
        /// LtePvt takes no measurement: it always uses one whose data dictionary has a
        /// SavedMeasurement parent named LTE-Advanced FDD PvT.
        /// </summary>
        public static ViewData LtePvt() =>
            new Xsa.Presentation.Pvt.LtePvtViewData(SavedMeasurement.Under("LTE-Advanced FDD PvT"), new ValuesInfo(), new ServiceContext()).GetInitialized();

        public static ViewData WlanPvt(EngineMeasurement m = null) =>
            new Xsa.Presentation.Pvt.WlanPvtViewData(m ?? new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext()).GetInitialized();

        public static ViewData GsmTxp(EngineMeasurement m = null)
        {
            m = m ?? new EngineMeasurement("Test");
            // The GSM and CALDEMEX test view models expose InitializeValuesInfo through Info(), so
            // these two factories need no reflection.
            return new Xsa.Presentation.Txp.GsmTxpViewData(m, new ViewModelValuesInfo.GsmTxp(m).Info(), new ServiceContext()).GetInitialized();
        }

        public static ViewData CaldemexTxp(EngineMeasurement m = null)
        {
            m = m ?? new EngineMeasurement("Test");
            return new Xsa.Presentation.Txp.CaldemexTxpViewData(m, new ViewModelValuesInfo.CaldemexTxp(m).Info(), new ServiceContext()).GetInitialized();
        }

        public static ViewData Cgsm(EngineMeasurement m = null)
        {
            m = m ?? new EngineMeasurement("Test");
            return new Xsa.Presentation.Cgsm.CgsmViewData(m, ViewModelValuesInfo.Of<Xsa.Presentation.Cgsm.CgsmViewModel>(new ViewModelValuesInfo.Cgsm(m)), new ServiceContext()).GetInitialized();
        }

        public static ViewData EdgeEvm(EngineMeasurement m = null)
        {
            m = m ?? new EngineMeasurement("Test");
            return new Xsa.Presentation.EdgeEvm.EdgeEvmViewData(m, ViewModelValuesInfo.Of<Xsa.Presentation.EdgeEvm.EdgeEvmViewModel>(new ViewModelValuesInfo.EdgeEvm(m)), new ServiceContext()).GetInitialized();
        }

        /// <summary>
        /// ORFS: its view model's values info makes a trace view model (WPF), so this holds the entries of it that the
        /// view data reads (the averaging parameters and the keys it leaves out).
        /// </summary>
        public static ViewData Orfs(EngineMeasurement m = null)
        {
            var info = new ValuesInfo();
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            info.ExcludeKeys.Add("Average Mode");
            info.ExcludeKeys.Add("IFGain");
            info.ExcludeKeys.Add("IFGainAuto");
            info.ExcludeKeys.Add("CarrierBandpassFilter");
            // For example, a read of the generic Average Number key resolves to OrfsAverageNumber,
            // and the four excluded keys do not reach the view data.
            info.KeyMap.Add("Average Number", "OrfsAverageNumber");
            info.KeyMap.Add("Average State", "OrfsAverageState");
            return new Xsa.Presentation.Orfs.OrfsViewData(m ?? new EngineMeasurement("Test"), info, new ServiceContext()).GetInitialized();
        }

        public static ViewData Pfer(EngineMeasurement m = null)
        {
            m = m ?? new EngineMeasurement("Test");
            return new Xsa.Presentation.Pfer.PferViewData(m, ViewModelValuesInfo.Of<Xsa.Presentation.Pfer.PferViewModel>(new ViewModelValuesInfo.Pfer(m)), new ServiceContext()).GetInitialized();
        }

        public static ViewData TxBandSpur(EngineMeasurement m = null)
        {
            m = m ?? new EngineMeasurement("Test");
            return new Xsa.Presentation.TxBandSpur.TxBandSpurViewData(m, ViewModelValuesInfo.Of<Xsa.Presentation.TxBandSpur.TxBandSpurViewModel>(new ViewModelValuesInfo.TxBandSpur(m)), new ServiceContext()).GetInitialized();
        }

        /// <summary>
        /// The Bluetooth factories start from an empty ValuesInfo, so their view data gets no key
        /// map, excluded keys or misc items.
        /// </summary>
        public static ViewData BluetoothTx(EngineMeasurement m = null) =>
            new Xsa.Presentation.BluetoothTxAnalysis.BluetoothTxAnalysisViewData(m ?? new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext()).GetInitialized();

        public static ViewData BluetoothAcp(EngineMeasurement m = null) =>
            new Xsa.Presentation.BluetoothAcp.BluetoothAcpViewData(m ?? new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext()).GetInitialized();

        public static ViewData Ibem(EngineMeasurement m = null) =>
            new Xsa.Presentation.BluetoothIbem.IbemViewData(m ?? new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext()).GetInitialized();

        public static ViewData Ibsp(EngineMeasurement m = null) =>
            new Xsa.Presentation.BluetoothIbsp.IbspViewData(m ?? new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext()).GetInitialized();

        /// <summary>
        /// Pulse passes null where every other factory passes a ValuesInfo.
        /// </summary>
        public static ViewData Pulse(EngineMeasurement m = null) =>
            new Xsa.Presentation.Pulse.PulseViewData(m ?? new EngineMeasurement("Test"), null, new ServiceContext()).GetInitialized();

        /// <summary>The value under a key of a view data section.</summary>
        public static T Value<T>(object section, string key) where T : class => ((ViewData)section).Values[key] as T;

        /// <summary>The keys of a view data section.</summary>
        public static string[] Keys(object section) => ((ViewData)section).Values.Keys.Cast<string>().ToArray();
    }
}
