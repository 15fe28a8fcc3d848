/*
 * Builds EmiMeasStandardViewData directly over a "Frequency Scan" engine measurement and checks
 * which entries it offers, depending on the parameters placed in the measurement's dictionary
 * beforehand. With an empty dictionary none of the three entries appears. An EmcStandard parameter
 * makes the standard appear. An int SelectedRange parameter becomes an enum entry with
 * NUM_OF_RANGE choices. A SelectedRangeToSA action is run once per press.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using System;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Emi;
    using Xunit;
    using FscNames = Agilent.SA.Measurements.FrequencyScan.NameStrings;

    /// <summary>The EMC standard tab all EMI measurements share: the standard, the scan range selector and range to SA.</summary>
    public class EmiMeasStandardTests
    {
        private readonly EngineMeasurement _meas = new EngineMeasurement("Frequency Scan");

        /// <summary>
        /// Cast to the concrete DataDictionary so tests can add parameters through its indexer.
        /// </summary>
        private DataDictionary Data => (DataDictionary)_meas.DataDictionary;

        /// <summary>
        /// Each call builds a fresh view data from the dictionary as it is at that moment, so
        /// parameters must be added before Build.
        /// </summary>
        private EmiMeasStandardViewData Build() => new EmiMeasStandardViewData(_meas, new ValuesInfo(), new ServiceContext());

        [Fact]
        public void The_standard_and_the_range_selector_show_only_when_the_engine_has_them()
        {
            var vd = Build();
            Assert.False(vd.Values.ContainsKey(Agilent.SA.Names.EmcStandard));
            Assert.False(vd.Values.ContainsKey(FscNames.SelectedRange));
            Assert.False(vd.Values.ContainsKey(FscNames.SelectedRangeToSA));
        }

        [Fact]
        public void The_standard_is_offered_when_the_engine_has_one()
        {
            // A default EnumParameter is enough for the entry to appear.
            Data[Agilent.SA.Names.EmcStandard] = new EnumParameter();
            Assert.True(Build().Values.ContainsKey(Agilent.SA.Names.EmcStandard));
        }

        [Fact]
        public void The_range_selector_offers_ten_ranges()
        {
            // An int parameter is offered as an enum entry; the number of choices comes from
            // NUM_OF_RANGE, not from the value 1.
            Data[FscNames.SelectedRange] = new IntParameter { Value = 1 };
            var range = (EnumParamValue)Build()[FscNames.SelectedRange];
            Assert.Equal("SelectRange", range.Label);
            Assert.Equal(EmiMeasStandardViewData.NUM_OF_RANGE, range.Values.Count);
        }

        [Fact]
        public void Range_to_sa_runs_the_engine_action()
        {
            int runs = 0;
            // The engine action's callback counts runs, so the press can be checked to run it
            // exactly once.
            Data[FscNames.SelectedRangeToSA] = new ImmediateAction { CallbackDelegate = new Action(() => runs++) };
            ((ActionValue)Build()[FscNames.SelectedRangeToSA]).Invoke();
            Assert.Equal(1, runs);
        }
    }
}
