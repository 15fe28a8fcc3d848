/*
 * Nested sealed subclasses each pass a measurement, null, a Locator named for the measurement and
 * a new ServiceContext to a view model's constructor. Of calls the protected InitializeValuesInfo
 * through reflection, while GsmTxp and CaldemexTxp wrap it in a public Info method.
 */
namespace Xsa.Presentation.Tests.Burst
{
    using System.Reflection;
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The ValuesInfo a measurement view model hands its view data: its own InitializeValuesInfo, called on an
    /// instance of a test subclass (a subclass's constructor skips the view model's Initialize, which builds WPF panels).
    /// </summary>
    internal static class ViewModelValuesInfo
    {
        /// <summary>
        /// Callers name the view model type explicitly, so the lookup runs on that class; if no
        /// instance method of that name is found, GetMethod returns null and the Invoke call
        /// throws.
        /// </summary>
        public static ValuesInfo Of<TViewModel>(TViewModel viewModel) =>
            (ValuesInfo)typeof(TViewModel).GetMethod("InitializeValuesInfo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(viewModel, null);

        private static Locator Locator(string name) => new Locator(null, name);

        internal sealed class EdgePvt : Xsa.Presentation.Pvt.EdgePvtViewModel
        {
            public EdgePvt(IMeasurementEx m) : base(m, null, Locator("EdgePvt"), new ServiceContext()) { }
        }

        internal sealed class Cgsm : Xsa.Presentation.Cgsm.CgsmViewModel
        {
            public Cgsm(IMeasurementEx m) : base(m, null, Locator("Cgsm"), new ServiceContext()) { }
        }

        internal sealed class EdgeEvm : Xsa.Presentation.EdgeEvm.EdgeEvmViewModel
        {
            public EdgeEvm(IMeasurementEx m) : base(m, null, Locator("EdgeEvm"), new ServiceContext()) { }
        }

        internal sealed class Pfer : Xsa.Presentation.Pfer.PferViewModel
        {
            public Pfer(IMeasurementEx m) : base(m, null, Locator("Pfer"), new ServiceContext()) { }
        }

        internal sealed class TxBandSpur : Xsa.Presentation.TxBandSpur.TxBandSpurViewModel
        {
            public TxBandSpur(IMeasurementEx m) : base(m, null, Locator("TxBandSpur"), new ServiceContext()) { }
        }

        internal sealed class GsmTxp : Xsa.Presentation.Txp.GsmTxpViewModel
        {
            public GsmTxp(IMeasurementEx m) : base(m, null, Locator("GsmTxp"), new ServiceContext()) { }
            /// <summary>
            /// Info can call InitializeValuesInfo directly because a subclass may reach it, which
            /// is why these two need no reflection.
            /// </summary>
            public ValuesInfo Info() => InitializeValuesInfo();
        }

        internal sealed class CaldemexTxp : Xsa.Presentation.Txp.CALDEMEXTxpViewModel
        {
            public CaldemexTxp(IMeasurementEx m) : base(m, null, Locator("CaldemexTxp"), new ServiceContext()) { }
            public ValuesInfo Info() => InitializeValuesInfo();
        }
    }
}
