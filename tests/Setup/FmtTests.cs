/*
 * Tests check the frequency-mask trigger: the settings TriggerViewData adds when the trigger
 * source list holds FMT, and how the static lookups pick a mask out of four relative or absolute
 * frequency and amplitude arrays. Each array is a two-entry ListParameterArray. The entry is
 * chosen by mask type, and the array by the relative-to-CF or relative-to-RL switch. Measurements
 * are built through the SetupData helpers with only the keys each test needs.
 */
namespace Xsa.Presentation.Tests.Setup
{
    using System.Collections.Generic;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;
    using static SetupData;

    /// <summary>The frequency-mask trigger: its settings on the trigger panel and the choice of mask lists.</summary>
    public class FmtTests
    {
        /// <summary>
        /// Each mask array gets one list per entry. Two entries cover both slots the lookups index:
        /// 0 for lower and zone, 1 for upper.
        /// </summary>
        private static ListParameterArray Masks(int size) => new ListParameterArray { Size = size };

        [Fact]
        public void Fmt_source_adds_criteria_mask_type_offsets_and_references()
        {
            var meas = Meas(("FmtMaskType", Enum(FmtMaskType.Upper)), ("FmtRelToCF", Bool(true)));
            var info = new ValuesInfo();
            // With FMT in the TriggerSource list, the view data is expected to add the mask
            // settings checked below.
            info.MiscItems.Add("TriggerSource", new List<object> { TriggerSource.FMT });

            var trigger = new TriggerViewData(meas, info, new ServiceContext());

            Assert.Equal(Text(SoftpanelResources.Methods.TriggerCriteriaTitle), Get(trigger, "FmtTriggerCriteria").Label);
            Assert.Equal(Text(SoftpanelResources.Methods.MaskType), Get(trigger, "FmtMaskType").Label);
            Assert.Equal(Text(SoftpanelResources.Methods.XOffset), Get(trigger, "FmtXOffsets").Label);
            // With the Upper mask type set, both offset values point at entry 1, the same slot the
            // upper mask list uses.
            Assert.Equal(1, ((ParamValue)Get(trigger, "FmtXOffsets")).ActiveIndex);
            Assert.Equal(1, ((ParamValue)Get(trigger, "FmtYOffsets")).ActiveIndex);
            var reference = (BooleanParamValue)Get(trigger, "FmtRelToCF");
            Assert.Equal(Text(SoftpanelResources.Methods.FreqReference), reference.Label);
            // The reference switch labels are functions, so they are called here to compare their
            // text.
            Assert.Equal(Text(SoftpanelResources.Methods.RelativeToCf), reference.TrueLabelFunc());
            Assert.Equal(Text(SoftpanelResources.Methods.Fixed), reference.FalseLabelFunc());
            Assert.Equal(Text(SoftpanelResources.Methods.NewMask), Get(trigger, "MaskNew").Label);
        }

        [Fact]
        public void Upper_mask_is_the_second_list_and_lower_and_zone_the_first()
        {
            var relative = Masks(2);
            var meas = Meas(("FmtRelFreqValues", relative), ("FmtAbsFreqValues", Masks(2)));

            // Upper reads entry 1, while Lower and Zone share entry 0. The argument true selects
            // the relative frequency array, so the absolute array is not used.
            Assert.Same(relative[1], TriggerViewData.GetXMask(meas.DataDictionary, FmtMaskType.Upper, true));
            Assert.Same(relative[0], TriggerViewData.GetXMask(meas.DataDictionary, FmtMaskType.Lower, true));
            Assert.Same(relative[0], TriggerViewData.GetXMask(meas.DataDictionary, FmtMaskType.Zone, true));
        }

        [Fact]
        public void Selected_masks_follow_the_relative_frequency_and_amplitude_switches()
        {
            var relFreq = Masks(2);
            var absFreq = Masks(2);
            var relAmpl = Masks(2);
            var absAmpl = Masks(2);
            var meas = Meas(
                ("FmtRelFreqValues", relFreq), ("FmtAbsFreqValues", absFreq),
                ("FmtRelAmplValues", relAmpl), ("FmtAbsAmplValues", absAmpl),
                ("FmtRelToCF", Bool(true)), ("FmtRelToRL", Bool(false)),
                ("FmtMaskType", Enum(FmtMaskType.Upper)));

            // FmtRelToCF true picks the relative frequency array and Upper picks entry 1.
            // FmtRelToRL false sends the amplitude lookup to the absolute array.
            Assert.Same(relFreq[1], TriggerViewData.GetSelectedXMask(meas.DataDictionary));
            Assert.Same(absAmpl[1], TriggerViewData.GetSelectedYMask(meas.DataDictionary));

            ((BooleanParameter)meas.DataDictionary["FmtRelToCF"]).Value = false;
            ((EnumParameter)meas.DataDictionary["FmtMaskType"]).Value = FmtMaskType.Lower;
            // After the switch goes to false and the type to Lower, the lookup moves to entry 0 of
            // the absolute array, so both settings are read on every call.
            Assert.Same(absFreq[0], TriggerViewData.GetSelectedXMask(meas.DataDictionary));
        }

        [Fact]
        public void Mixed_mask_table_counts_the_rows_of_its_own_frequency_and_amplitude_lists()
        {
            var relFreq = Masks(2);
            var absFreq = Masks(2);
            var absAmpl = Masks(2);
            // The entry 1 lists get lengths of 3, 1 and 3, so the row count below shows which
            // lists the table reads.
            relFreq[1].Value = new Keysight.Ccl.Api.UI.ListValue(new double[3]);
            absFreq[1].Value = new Keysight.Ccl.Api.UI.ListValue(new double[1]);
            absAmpl[1].Value = new Keysight.Ccl.Api.UI.ListValue(new double[3]);
            var meas = Meas(("FmtRelFreqValues", relFreq), ("FmtAbsFreqValues", absFreq), ("FmtAbsAmplValues", absAmpl));
            var info = new ValuesInfo();
            info.MiscItems.Add("TriggerSource", new List<object> { TriggerSource.FMT });

            var trigger = new TriggerViewData(meas, info, new ServiceContext());

            // 3 matches the relative frequency and absolute amplitude lists. The single point in
            // the absolute frequency list does not set the count.
            Assert.Equal(3, ((LocalDataTable)Get(trigger, "FmtXRelYAbs1")).RowCount);
        }

        [Fact]
        public void Amplitude_masks_of_each_reference_are_kept_apart()
        {
            var relAmpl = Masks(2);
            var absAmpl = Masks(2);
            var meas = Meas(("FmtRelAmplValues", relAmpl), ("FmtAbsAmplValues", absAmpl));

            // The mask type is the same in both calls, only the reference flag differs: true
            // returns the relative amplitude entry, false the absolute one.
            Assert.Same(relAmpl[1], TriggerViewData.GetYMask(meas.DataDictionary, FmtMaskType.Upper, true));
            Assert.Same(absAmpl[1], TriggerViewData.GetYMask(meas.DataDictionary, FmtMaskType.Upper, false));
        }
    }
}
