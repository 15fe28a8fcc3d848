/*
 * Checks the limits tab that the swept meas setups build as a LimitViewData: whether its settings
 * are shown, the table for the selected limit, and the offset that follows the selection.
 * TwoLimits gives the measurement two limits, the second with three points, plus description and
 * comment lists of two entries each. SelectedLimit is one-based and is changed after the view data
 * is built. The limit entries reflect the new selection when read, with no rebuild.
 */
namespace Xsa.Presentation.Tests.Swept
{
    using Keysight.Ccl.Api.UI;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.LogPlot;
    using Xunit;

    /// <summary>The limits tab of the swept screens: the shared limit view data as the meas setup builds it.</summary>
    [Collection(SystemDataCollection.Name)]
    public class LimitTests
    {
        /// <summary>
        /// Takes the child named by MeasSetupViewData.LimitsTab. Both casts throw if the built
        /// types differ.
        /// </summary>
        private static Keysight.XFramework.ViewData Limits(Keysight.XFramework.ViewData viewData) =>
            (Keysight.XFramework.ViewData)((MeasSetupViewData)viewData.MeasSetup).GetChild(MeasSetupViewData.LimitsTab);

        private static Keysight.XFramework.ViewData LogPlotLimits(EngineMeasurement meas) =>
            Limits(new LogPlotViewData(meas, new ValuesInfo(), SweptData.Context()).GetInitialized());

        /// <summary>A measurement with two limits (each with its description and comment); the second has three points.</summary>
        private static EngineMeasurement TwoLimits()
        {
            var meas = SweptData.Meas();
            ((IParameterArray)meas.Data().SafeGet<IBooleanParameterArray>("LimitDisplay")).Size = 2;
            meas.Data().SafeGet<IListParameterArray>("LimitX")[1].Value = new ListValue(new double[] { 1e3, 1e4, 1e5 });
            meas.Data().SafeGet<IListParameterArray>("LimitUpper")[1].Value = new ListValue(new double[] { -80, -90, -100 });
            // The description and comment lists hold one empty string for each of the two limits.
            meas.Data()["LimitDescription"] = new ListParameter { Value = new ListValue(new[] { "", "" }) };
            meas.Data()["LimitComment"] = new ListParameter { Value = new ListValue(new[] { "", "" }) };
            return meas;
        }

        [Fact]
        public void Log_plot_screen_builds_with_its_limit_settings_hidden()
        {
            var limits = LogPlotLimits(SweptData.Meas());

            // The log plot screen hides its limit settings, while the real-time screen in the next
            // test shows them.
            Assert.False((bool)limits["LimitsVisible"].Value);
        }

        [Fact]
        public void Other_screens_show_their_limit_settings()
        {
            var limits = Limits(new Xsa.Presentation.RtsaViewData(SweptData.Meas(), SweptData.Context()).GetInitialized());

            Assert.True((bool)limits["LimitsVisible"].Value);
        }

        [Fact]
        public void Selecting_a_limit_shows_its_table_counted_from_one()
        {
            var meas = TwoLimits();
            var limits = LogPlotLimits(meas);

            // Selecting limit 2 gives a table whose name ends in 2 and which holds the three
            // points stored at index 1.
            meas.Data().SafeGet<IIntParameter>("SelectedLimit").Value = 2;
            var table = (LocalDataTable)limits["SelectedLimitTable"].Value;

            Assert.EndsWith("2", table.Name);
            Assert.Equal(3, table.RowCount);
            Assert.Equal(2, ((LimitViewData)limits).LimitPropertyCollection.Count);
        }

        [Fact]
        public void Offsets_follow_the_selected_limit()
        {
            var meas = TwoLimits();
            // Only the second limit gets the -3 offset. With the default selection the tab shows
            // 0, and after selecting 2 it reads -3.
            meas.Data().SafeGet<IRelativeAmplitudeParameterArray>("LimitYOffset")[1].Value = -3.0;
            var limits = LogPlotLimits(meas);

            Assert.Equal(0.0, (double)limits["LimitYOffset"].Value);
            meas.Data().SafeGet<IIntParameter>("SelectedLimit").Value = 2;
            Assert.Equal(-3.0, (double)limits["LimitYOffset"].Value);
        }
    }
}
