/*
 * Builds each modulation analysis view data the way its view model does: over a given measurement
 * or a new EngineMeasurement named for the measurement, each time with a new ValuesInfo and
 * ServiceContext, and then initialized by Init. Tests use the measurement argument when they need
 * to set engine parameters before the view data reads them. The reader helpers return a value by
 * key from any built view data, the engine parameter name a parameter value reads, all value
 * labels in order, or an engine array sized to a given number of elements.
 */
namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Vsa;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>The modulation analysis view data as their view models build them, and a value read back by key.</summary>
    internal static class ModViews
    {
        /// <summary>
        /// A null measurement gives a new one named "NR5GEvm". LteFdd, LteTdd and Cevm take no
        /// measurement and always build their own.
        /// </summary>
        public static ViewData Nr(IMeasurementEx meas = null) => Init(new NR5GEvm.NR5GEvmMeasViewData(meas ?? new EngineMeasurement("NR5GEvm"), new ValuesInfo(), new ServiceContext()));
        public static ViewData Wlan(IMeasurementEx meas = null) => Init(new WlanEvm.WlanEvmViewData(meas ?? new EngineMeasurement("WlanEvm"), new ValuesInfo(), new ServiceContext()));
        public static ViewData LteFdd() => Init(new Evm.LteFddEvmViewData(new EngineMeasurement("LteFddEvm"), new ValuesInfo(), new ServiceContext()));
        public static ViewData LteTdd() => Init(new Evm.LteTddEvmViewData(new EngineMeasurement("LteTddEvm"), new ValuesInfo(), new ServiceContext()));
        public static ViewData Cevm() => Init(new LteAdvCevm.LteAdvCevmViewData(new EngineMeasurement("LteAdvCevm"), new ValuesInfo(), new ServiceContext()));
        public static ViewData Msr(IMeasurementEx meas = null) => Init(new MsrCevm.MsrCevmViewData(meas ?? new EngineMeasurement("MsrCevm"), new ValuesInfo(), new ServiceContext()));
        public static ViewData Qpsk(IMeasurementEx meas = null) => Init(new QpskEvm.QpskEvmViewData(meas ?? new EngineMeasurement("QpskEvm"), new ValuesInfo(), new ServiceContext()));
        public static ViewData Cdp(IMeasurementEx meas = null) => Init(new Cdp.CdpViewData(meas ?? new EngineMeasurement("Cdp"), new ValuesInfo(), new ServiceContext()));
        public static ViewData Rho(IMeasurementEx meas = null) => Init(new Rho.RhoViewData(meas ?? new EngineMeasurement("Rho"), new ValuesInfo(), new ServiceContext()));

        /// <summary>The value under the key, as the screen binds it.</summary>
        public static ValueMetadataBase Value(IViewDataEx viewData, string key) => viewData.Values[key] as ValueMetadataBase;

        /// <summary>The engine parameter name a parameter value reads.</summary>
        public static string ParamName(IViewDataEx viewData, string key) => (viewData.Values[key] as ParamValue)?.ParameterName;

        /// <summary>The labels of the values, in order.</summary>
        public static System.Collections.Generic.List<string> Labels(IViewDataEx viewData) =>
            System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(System.Linq.Enumerable.OfType<ValueMetadataBase>(viewData.Values), v => v.Label));

        /// <summary>The engine's parameter array under the key, with the given number of elements.</summary>
        public static dynamic SizedArray<T>(Agilent.SA.InstInterfaces.IDataDictionary data, string key, int size)
        {
            // The array is fetched as the test's interface type T, for example
            // IBooleanParameterArray, and then cast to IParameterArray to set its size.
            var array = data.SafeGet<T>(key);
            ((Keysight.SA.Data.IParameterArray)array).Size = size;
            // Returned as dynamic, so a caller can index the array or set element values without
            // casting to T; a size of 3 gives three elements.
            return array;
        }

        /// <summary>
        /// GetInitialized's result is cast back to ViewData so the factories above can return it.
        /// </summary>
        private static ViewData Init(ViewData viewData) => (ViewData)viewData.GetInitialized();
    }
}
