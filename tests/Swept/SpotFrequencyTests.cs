/*
 * Checks the phase noise spot frequency screen: how its panels bind to phase noise parameters, and
 * how the metrics view model formats the SSB and carrier result tables. Each table is built from a
 * view data that has been initialized over a measurement, after the test has placed the values it
 * needs in the measurement data. The carrier test then changes a parameter and reads the same
 * table again, so that table follows the data after it is created.
 */
namespace Xsa.Presentation.Tests.Swept
{
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.SpotFrequency;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SpotFrequency;
    using Xunit;

    /// <summary>The phase noise spot frequency screen: its view data as the view model builds it, and its metrics tables.</summary>
    public class SpotFrequencyTests
    {
        /// <summary>
        /// Passes null for the values info and returns the view data after initialization.
        /// </summary>
        private static SpotFreqViewData Spot(EngineMeasurement meas) =>
            new SpotFreqViewData(meas, null, SweptData.Context()).GetInitialized();

        /// <summary>
        /// Builds the metrics view model over an initialized spot frequency view data. The locator
        /// name is "Metrics".
        /// </summary>
        private static SpotFrequencyMetricsResultViewModel Metrics(EngineMeasurement meas) =>
            new SpotFrequencyMetricsResultViewModel(Spot(meas), null, new Locator(null, "Metrics"), SweptData.Context());

        [Fact]
        public void Spot_frequency_panels_bind_the_phase_noise_parameters()
        {
            var vd = Spot(SweptData.Meas());

            // The reference level is bound to the phase noise Y reference and has no units.
            Assert.Equal(NameStrings.PhaseNoiseYRefValue, ((ParamValue)vd.Amplitude["ReferenceLevel"]).ParameterName);
            Assert.Equal(Units.NoUnits, ((NumericParamValue)vd.Amplitude["ReferenceLevel"]).Units);
            Assert.Equal("CarrierFrequency", vd.MeasBar["CenterFrequency"].Label);
            Assert.Equal("SpotOffset", vd.MeasSetup[NameStrings.SpotOffset].Label);
            Assert.Equal("MinCarrierLevel", vd.MeasSetup["MinCarrierPower"].Label);
            // Measurement type choices are offered in the order narrowband, then wideband.
            Assert.Equal(new object[] { Keysight.XFramework.Common.MeasType.NarrowBand, Keysight.XFramework.Common.MeasType.Wideband },
                ((ParamValue)vd.MeasSetup[NameStrings.MeasType]).Values.Select(m => m.Value));
        }

        [Fact]
        public void Ssb_results_show_two_decimals_or_dashes_in_dbc_per_hz()
        {
            var meas = SweptData.Meas();
            // -123.456 is shown rounded to two decimals as "-123.46". The NaN average is shown as
            // "---", and both keep the dBc/Hz unit.
            meas.Data()[NameStrings.SsbResult] = new DoubleParameter { Value = -123.456 };
            meas.Data()[NameStrings.SsbAvgResult] = new DoubleParameter { Value = double.NaN };

            var table = Metrics(meas).SSBResults;

            Assert.Equal(2, table.RowCount);
            Assert.Equal(SoftpanelResources.SSB, table[0, "RowHeader"]);
            Assert.Equal("-123.46 " + SoftpanelResources.Methods.DBcPerHz(), table[0, "ResultColumn"]);
            Assert.Equal("--- " + SoftpanelResources.Methods.DBcPerHz(), table[1, "ResultColumn"]);
        }

        [Fact]
        public void Carrier_results_add_initial_and_delta_frequency_while_tracking()
        {
            var meas = SweptData.Meas();
            var tracking = new BooleanParameter { Value = false };
            meas.Data()["SignalTracking"] = tracking;
            // -10.004 is shown with two decimals as "-10.00 dBm". The delta frequency is shown
            // with its own formatted text.
            meas.Data()[NameStrings.CarrierPower] = new DoubleParameter { Value = -10.004 };
            meas.Data()[NameStrings.DeltaFrequency] = new DoubleParameter { FormattedValue = "12 Hz" };
            var table = Metrics(meas).CarrierResults;

            Assert.Equal(2, table.RowCount);
            Assert.Equal("-10.00 " + SoftpanelResources.Methods.dBm(), table[0, "ResultColumn"]);
            // Turning tracking on grows the same table from 2 to 4 rows, adding the initial and
            // delta frequency rows. The delta is row index 3.
            tracking.Value = true;
            Assert.Equal(4, table.RowCount);
            Assert.Equal(SoftpanelResources.Methods.FrequencyDelta(), table[3, "RowHeader"]);
            Assert.Equal("12 Hz", table[3, "ResultColumn"]);
        }

        [Fact]
        public void Bandwidth_readback_shows_the_current_rbw_and_vbw()
        {
            var meas = SweptData.Meas();
            meas.Data()[NameStrings.Rbw] = new FrequencyParameter { FormattedValue = "1 kHz" };
            meas.Data()[NameStrings.Vbw] = new FrequencyParameter { FormattedValue = "3 kHz" };
            var info = new ValuesInfo();
            // Only with the VbwRbwRatio key mapped does the panel show the RBW/VBW readback. It is
            // filled from the two formatted values. An empty values info gives an empty panel.
            info.KeyMap.Add("VbwRbwRatio", NameStrings.VbwRbwRatio);

            var bw = new SpotFrequencyBwViewData(meas, info, SweptData.Context());

            Assert.Equal(string.Format(SoftpanelResources.RbwVbwReadBack, "1 kHz", "3 kHz"), bw[SpotFrequencyBwViewData.RBW_VBW_ANNOTATION].Value);
            Assert.Empty(new SpotFrequencyBwViewData(meas, new ValuesInfo(), SweptData.Context()).Values);
        }
    }
}
