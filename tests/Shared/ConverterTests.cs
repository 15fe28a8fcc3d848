/*
 * Checks value converters in both directions. ConvertToString gives the text a panel shows, and
 * ConvertFromString gives the number or enum member parsed back from typed text. Each test builds
 * one converter and asserts exact strings or values, including inputs that give null or a capped
 * result.
 */
namespace Xsa.Presentation.Tests.Shared
{
    using System.Collections.Generic;
    using Agilent.SA.Types;
    using Keysight.XFramework.Common;
    using Xunit;

    /// <summary>The shared value converters: the text a value shows in a panel and the value typed text gives back.</summary>
    public class ConverterTests
    {
        [Fact]
        public void Impedance_converter_reads_kilo_and_mega_prefixes()
        {
            var c = new ImpedanceConverter("Ohm");
            // "k" scales by 1e3 and "M" by 1e6. The unit name given to the constructor may follow
            // the number, as in "50 Ohm".
            Assert.Equal(2000.0, (double)c.ConvertFromString("2k", typeof(double)));
            Assert.Equal(1.5e6, (double)c.ConvertFromString("1.5M", typeof(double)));
            Assert.Equal(50.0, (double)c.ConvertFromString("50 Ohm", typeof(double)));
        }

        [Fact]
        public void Percent_converter_shows_two_decimals_and_a_spaced_unit()
        {
            var c = new PercentConverter();
            // 12.345 rounds to two decimals, and a space sits before the percent sign.
            Assert.Equal("12.35 %", c.ConvertToString(12.345));
            Assert.Equal(7.5, (double)c.ConvertFromString("7.5 %", typeof(double)));
        }

        [Fact]
        public void Symbol_rate_converter_switches_to_msps_above_a_million()
        {
            var c = new SymbolRateConverter();
            // Below a million the rate shows in ksps with one decimal; at 2e6 it shows in Msps
            // with three.
            Assert.Equal("250.0 ksps", c.ConvertToString(250000.0));
            Assert.Equal("2.000 Msps", c.ConvertToString(2e6));
        }

        [Fact]
        public void Symbol_rate_converter_scales_units_back_and_caps_at_int_max()
        {
            var c = new SymbolRateConverter();
            Assert.Equal(2e6, (double)c.ConvertFromString("2 Msps", typeof(double)));
            Assert.Equal(3e3, (double)c.ConvertFromString("3 ksps", typeof(double)));
            // 5e9 exceeds int.MaxValue, so the parsed rate is clamped to it.
            Assert.Equal((double)int.MaxValue, (double)c.ConvertFromString("5e9 sps", typeof(double)));
        }

        [Fact]
        public void From_to_trace_converter_is_one_based_and_round_trips()
        {
            var members = new List<EnumMemberInfo>
            {
                new EnumMemberInfo { Value = TraceViewBlank.Active },
                new EnumMemberInfo { Value = TraceViewBlank.View },
            };
            var c = new FromToTraceEnumConverter(members);
            // Value 2 is the second member's one-based position, so it reads "Trace2". Value 0
            // matches no member and gives null.
            Assert.Equal("Trace2", c.ConvertToString(2));
            Assert.Null(c.ConvertToString(0));
            Assert.Equal(TraceViewBlank.View, c.ConvertFromString("Trace2", typeof(object)));
            // Parsing is case-sensitive: lowercase "trace2" gives null.
            Assert.Null(c.ConvertFromString("trace2", typeof(object)));
        }

        [Fact]
        public void Trace_view_blank_converter_maps_each_state_both_ways()
        {
            var c = TraceViewBlankEnumConverter.Instance;
            Assert.Equal("Blank", c.ConvertToString(TraceViewBlank.Blank));
            // Average has no text in this converter, so it converts to null.
            Assert.Null(c.ConvertToString(TraceViewBlank.Average));
            Assert.Equal(TraceViewBlank.Background, c.ConvertFromString("Background", typeof(object)));
        }

        [Fact]
        public void Time_converter_made_with_a_format_keeps_the_time_units_and_the_format()
        {
            // Building from a Format sets Style to that format and fills Units. Building from a
            // Scaling sets Style to that scaling.
            var c = new TimeConverter(TimeConverter.Format.UnitsUs);
            Assert.Equal(TimeConverter.Format.UnitsUs, c.Style);
            Assert.NotNull(c.Units);
            Assert.Equal(TimeConverter.Scaling.MilliSeconds, new TimeConverter(TimeConverter.Scaling.MilliSeconds).Style);
        }
    }
}
