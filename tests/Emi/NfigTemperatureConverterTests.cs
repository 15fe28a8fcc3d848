/*
 * Checks that the temperature converter reads K, °C and °F text into kelvin, and writes values
 * back as kelvin text with the configured precision.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using Keysight.XFramework.Common;
    using Xsa.Presentation.NoiseFigure;
    using Xunit;

    /// <summary>Temperatures typed in K, °C or °F are kept in kelvin and written back in kelvin.</summary>
    public class NfigTemperatureConverterTests
    {
        private static object Parse(string text, System.Type type) =>
            new TemperatureConverter().ConvertFromString(text, type, ValueConverterCulture.Invariant, null);

        [Fact]
        public void Celsius_and_fahrenheit_are_converted_to_kelvin()
        {
            // 23.5 °C plus 273.15 is 296.65 K, and 32 °F is 0 °C, so 273.15 K. A bare number is
            // taken as kelvin.
            Assert.Equal(296.65, (double)Parse("23.5 °C", typeof(double)), 6);
            Assert.Equal(273.15, (double)Parse("32 °F", typeof(double)), 6);
            Assert.Equal(290.0, (double)Parse("290", typeof(double)), 6);
        }

        [Fact]
        public void An_int_target_truncates_the_kelvin_value()
        {
            // 296.65 K becomes 296, where rounding would have given 297.
            Assert.Equal(296, Parse("23.5 °C", typeof(int)));
        }

        [Fact]
        public void A_value_is_written_in_kelvin_with_its_precision()
        {
            // A precision of 2 pads 290.5 to 290.50 K.
            Assert.Equal("290.50 K", new TemperatureConverter(2).ConvertToString(290.5, ValueConverterCulture.Invariant, null));
            Assert.Equal("300 K", new TemperatureConverter().ConvertToString(300, ValueConverterCulture.Invariant, null));
        }
    }
}
