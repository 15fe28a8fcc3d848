namespace Xsa.Presentation.Tests
{
    using Keysight.XFramework.Common;
    using Xunit;

    public class SmokeTests
    {
        [Fact]
        public void Harmonics_view_data_builds()
        {
            var meas = new StandInMeasurement();
            var vd = new Xsa.Presentation.Harmonics.HarmonicsViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            Assert.NotNull(vd);
        }

        [Fact]
        public void Impedance_converter_scales()
        {
            var c = new ImpedanceConverter("Ohm");
            Assert.Equal(2000.0, (double)c.ConvertFromString("2k", typeof(double)));
        }
    }
}
