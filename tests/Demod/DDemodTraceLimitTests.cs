/*
 * Checks the trace limits inside the digital demod meas setup against a measurement seeded with
 * six limits. SixLimits sizes the LimitDisplay array to six and adds description and comment lists
 * of six entries each. Tests then write per-limit point lists or unit arrays, set SelectedLimit,
 * and read the view. The shown table is the value of SelectedLimitTable. Its name carries the X
 * and Y units, the upper or lower side and the one-based limit number, and the same table is also
 * stored under that name.
 */
namespace Xsa.Presentation.Tests.Demod
{
    using Agilent.SA.Types;
    using Keysight.Ccl.Api.UI;
    using Keysight.SA.Data;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.DDemod;
    using Xunit;

    /// <summary>Digital demod trace limits: the limit settings of the meas setup and the rules of their setup.</summary>
    public class DDemodTraceLimitTests
    {
        /// <summary>
        /// The screen is not initialized, and the trace limit view stays bound to meas. Data
        /// written to meas after this call therefore shows in the returned view.
        /// </summary>
        private static TraceLimitViewData TraceLimits(DemodMeasurement meas) =>
            ((DDemodMeasSetupViewData)new DDemodMeasViewData(meas, new ValuesInfo(), new ServiceContext()).MeasSetup).Limits.TraceLimit;

        // The engine's digital demod measurement has six trace limits, each with a description and a comment line.
        private static DemodMeasurement SixLimits()
        {
            // LimitDisplay is resized to 6, and the tests then expect six selectable limits and
            // six property entries. The description and comment lists get six empty strings so
            // that their sizes match.
            var meas = new DemodMeasurement(name: "DDEMod");
            ((IParameterArray)Data(meas).SafeGet<IBooleanParameterArray>("LimitDisplay")).Size = 6;
            Data(meas)["LimitDescription"] = new ListParameter { Value = new ListValue(new[] { "", "", "", "", "", "" }) };
            Data(meas)["LimitComment"] = new ListParameter { Value = new ListValue(new[] { "", "", "", "", "", "" }) };
            return meas;
        }

        private static DataDictionary Data(DemodMeasurement meas) => (DataDictionary)meas.DataDictionary;

        /// <summary>
        /// The limit number is one-based: limit 3 writes array element 2, which matches
        /// SelectedLimit 3 and a table name ending in Upper3.
        /// </summary>
        private static void SetList(DemodMeasurement meas, string key, int limit, params double[] values) =>
            Data(meas).SafeGet<IListParameterArray>(key)[limit - 1].Value = new ListValue(values);

        /// <summary>
        /// The selected-limit table is read fresh on each call because it changes whenever the
        /// selection does.
        /// </summary>
        private static LocalDataTable Shown(TraceLimitViewData limits) => (LocalDataTable)limits["SelectedLimitTable"].Value;

        [Fact]
        public void Digital_demod_limit_settings_hold_what_the_edit_limit_form_reads_with_the_selected_limits_table()
        {
            var limits = TraceLimits(SixLimits());

            Assert.IsAssignableFrom<EnumParamValue>(limits["SelectedLimit"]);
            Assert.Equal(6, ((EnumParamValue)limits["SelectedLimit"]).Values.Count);
            // The default selection shows limit 1's upper side with a frequency X unit and a dB Y
            // unit.
            Assert.StartsWith("LimitTableLimitXUnitFreqLimitYUnitDB", Shown(limits).Name);
            Assert.EndsWith("Upper1", Shown(limits).Name);
            // Same checks reference identity, so the selected table is also reachable with its own
            // name as the key.
            Assert.Same(limits[Shown(limits).Name], Shown(limits));
            foreach (var key in new[] { "LimitTestTrace", "LimitXUnit", "LimitYUnit", "LimitXOffset", "LimitYOffset", "LimitCopyFromLimit", "LimitCopy", "LimitDelete" })
            {
                Assert.NotNull(limits[key]);
            }
            // There is one property entry per limit, and entry 5 (the sixth limit) has a margin
            // value.
            Assert.Equal(6, limits.LimitPropertyCollection.Count);
            Assert.NotNull(((ViewData)limits.LimitPropertyCollection[5])["LimitMarginVal"]);
        }

        [Fact]
        public void Selecting_a_limit_shows_that_limits_points()
        {
            var meas = SixLimits();
            var limits = TraceLimits(meas);
            // Limit 3 gets two points. Row 1 is the second point, with X 2e9 and Y −20.
            SetList(meas, "LimitX", 3, 1e9, 2e9);
            SetList(meas, "LimitUpper", 3, -10, -20);

            Data(meas).SafeGet<IIntParameter>("SelectedLimit").Value = 3;

            var table = Shown(limits);
            Assert.EndsWith("Upper3", table.Name);
            Assert.Equal(2, table.RowCount);
            Assert.Equal(2e9, (double)table[1, "XAxisColumn"]);
            Assert.Equal(-20, (double)table[1, "YAxisColumn"]);
        }

        [Fact]
        public void A_lower_limit_shows_its_lower_points()
        {
            var meas = SixLimits();
            var limits = TraceLimits(meas);
            // LimitType index 1 is limit 2. Once it is set to lower, the table switches to the
            // lower list, so Y is −30 and not the upper list's 1.
            Data(meas).SafeGet<IEnumParameterArray>("LimitType")[1].Value = (int)LimitUpperLower.LimitTypeLower;
            SetList(meas, "LimitX", 2, 5);
            SetList(meas, "LimitUpper", 2, 1);
            SetList(meas, "LimitLower", 2, -30);

            Data(meas).SafeGet<IIntParameter>("SelectedLimit").Value = 2;

            Assert.EndsWith("Lower2", Shown(limits).Name);
            Assert.Equal(-30, (double)Shown(limits)[0, "YAxisColumn"]);
        }

        [Fact]
        public void The_selected_limits_units_set_the_offsets_and_margin_units()
        {
            var meas = SixLimits();
            var limits = TraceLimits(meas);
            // Index 3 is limit 4. Once limit 4 is selected, its time X unit and volt Y unit set
            // LimitXUnit and the table name. They also give volt units to the Y offset and to the
            // margin in property entry 3.
            Data(meas).SafeGet<IEnumParameterArray>("LimitXUnits")[3].Value = (int)LimitXUnit.LimitXUnitTime;
            Data(meas).SafeGet<IEnumParameterArray>("LimitYUnits")[3].Value = (int)LimitYUnit.LimitYUnitVolt;

            Data(meas).SafeGet<IIntParameter>("SelectedLimit").Value = 4;

            Assert.Equal(LimitXUnit.LimitXUnitTime, limits["LimitXUnit"].Value);
            Assert.StartsWith("LimitTableLimitXUnitTimeLimitYUnitVolt", Shown(limits).Name);
            Assert.Same(UnitTerminations.VoltUnits, ((NumericParamValue)limits["LimitYOffset"]).Units);
            Assert.Same(UnitTerminations.VoltUnits, ((NumericParamValue)((ViewData)limits.LimitPropertyCollection[3])["LimitMarginVal"]).Units);
        }
    }
}
