/*
 * Builds limit row slices and the limit unit converters, and checks which fields a row gets. A
 * slice adds margin and type values only when the engine dictionary holds the matching arrays,
 * which the first test puts in before constructing the slice. The trace limit slice binds its
 * margin to the currently selected limit.
 */
namespace Xsa.Presentation.Tests.Shared
{
    using System.Collections.Generic;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>Limits editing: a limit's property row and the limit unit choices.</summary>
    public class LimitsTests
    {
        [Fact]
        public void Limit_row_shows_display_margin_and_type_where_the_engine_has_them()
        {
            var meas = new EngineMeasurement("Test");
            var data = meas.Data();
            // These three arrays are what make the margin value, margin state and type appear in
            // the row.
            data["LimitMarginVal"] = new DoubleParameterArray();
            data["LimitMarginState"] = new BooleanParameterArray();
            data["LimitType"] = new EnumParameterArray();

            var slice = new LimitViewDataSlice(meas, 1, new ValuesInfo(), new ServiceContext());

            var display = slice.Value<BooleanParamValue>("LimitDisplay");
            Assert.Equal("Limit", display.Label);
            // The slice index given to the constructor becomes the display switch's active index.
            Assert.Equal(1, display.ActiveIndex);
            Assert.Equal("Margin", slice.Value<NumericParamValue>("LimitMarginVal").Label);
            Assert.NotNull(slice.Value<BooleanParamValue>("LimitMarginState"));
            Assert.Equal("Type", slice.Value<EnumParamValue>("LimitType").Label);
        }

        [Fact]
        public void Limit_row_without_margin_or_type_shows_only_the_display_switch()
        {
            var slice = new LimitViewDataSlice(new EngineMeasurement("Test"), 0, new ValuesInfo(), new ServiceContext());
            // A bare test measurement lacks the margin and type arrays, so only LimitDisplay
            // remains.
            Assert.Equal(new[] { "LimitDisplay" }, slice.Values.Keys);
        }

        [Fact]
        public void Trace_limit_margin_follows_the_selected_limit()
        {
            var meas = new EngineMeasurement("Test");
            // SelectedLimit is one-based: limit 3 becomes active index 2 once the modifier is
            // attached.
            meas.Data()["SelectedLimit"] = new IntParameter { Value = 3 };
            var slice = new TraceLimitViewDataSlice(meas, 0, new ValuesInfo(), new ServiceContext());
            var margin = slice.Value<NumericParamValue>("LimitMarginVal");
            Assert.Equal("Margin", margin.Label);
            margin.Modifier.Attach(margin);
            Assert.Equal(2, margin.ActiveIndex);
        }

        [Fact]
        public void Limit_unit_converters_name_each_unit_and_read_it_back()
        {
            var members = new List<EnumMemberInfo>
            {
                new EnumMemberInfo { Value = Agilent.SA.Types.TraceViewBlank.Active },
                new EnumMemberInfo { Value = Agilent.SA.Types.TraceViewBlank.Average },
            };
            var y = new LimitYUnitEnumConverter(members);
            // Value 1 names the second member and reads as the dBm unit key; 8 is outside the
            // known units and gives null.
            Assert.Equal("Units_dBm", y.ConvertToString(1));
            Assert.Null(y.ConvertToString(8));
            Assert.Equal(Agilent.SA.Types.TraceViewBlank.Average, y.ConvertFromString("Units_dBm", typeof(object)));

            var x = new LimitXUnitEnumConverter(members);
            Assert.Equal("TimeUnit_Sec", x.ConvertToString(1));
            // The X converter gives a time unit name, and the dBm key parses to null.
            Assert.Null(x.ConvertFromString("Units_dBm", typeof(object)));
        }
    }
}
