/*
 * Checks radio standard selection: the ZigBee view data's standard choice and the profile preset
 * actions tied to it, the naming of a preset item, and the WLAN standard view data on an empty
 * measurement. The ZigBee view data reads the standard from the engine dictionary, so a change
 * made after construction still changes which profiles show. Invoking a profile writes a preset
 * configuration back to the engine.
 */
namespace Xsa.Presentation.Tests.Shared
{
    using System.Linq;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>Radio standard selection and presets.</summary>
    public class RadioStandardTests
    {
        [Fact]
        public void ZigBee_standard_offers_zigbee_and_zwave_with_their_profiles()
        {
            var meas = new EngineMeasurement("Test");
            var vd = (Keysight.XFramework.ViewData)new ZigBeeMeasStandardViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            var std = vd.Value<EnumParamValue>("RadioStandard");
            Assert.Equal("RadioStd", std.Label);
            // The enum values are compared as objects in order: ZigBee first, then Z-Wave.
            Assert.Equal(new object[] { DigitalDemodRadioStandard.ZIGBEE, DigitalDemodRadioStandard.ZWAVE }, std.Values.Select(m => m.Value).ToArray());
            // The profile actions are keyed DoPresetToStd1 to DoPresetToStd6. Action 1 carries the
            // ZigBee profile 1 label and action 6 the Z-Wave profile 3 label.
            Assert.Equal("ZigBeeProfile1", vd.Value<ActionValue>("DoPresetToStd1").Label);
            Assert.Equal("ZWaveProfile3", vd.Value<ActionValue>("DoPresetToStd6").Label);
        }

        [Fact]
        public void ZigBee_profiles_follow_the_chosen_standard()
        {
            var meas = new EngineMeasurement("Test");
            var vd = (Keysight.XFramework.ViewData)new ZigBeeMeasStandardViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            // The standard is changed after the view data exists, so visibility has to reflect the
            // engine's current value.
            meas.Data().SafeGet<IEnumParameter>("RadioStandard").Value = DigitalDemodRadioStandard.ZWAVE;
            var zigbee = vd.Value<ActionValue>("DoPresetToStd2");
            var zwave = vd.Value<ActionValue>("DoPresetToStd5");
            // Each action's Modifier is attached to that action before IsVisible is read. With
            // Z-Wave chosen, action 2 hides and action 5 shows.
            zigbee.Modifier.Attach(zigbee);
            zwave.Modifier.Attach(zwave);
            Assert.False(zigbee.IsVisible);
            Assert.True(zwave.IsVisible);
        }

        [Fact]
        public void ZigBee_profile_button_presets_its_configuration()
        {
            var meas = new EngineMeasurement("Test");
            var vd = (Keysight.XFramework.ViewData)new ZigBeeMeasStandardViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            // Invoking action 4 writes the ZWAVE_17_10_1 configuration into the engine's
            // DigitalDemodPresetTo parameter.
            vd.Value<ActionValue>("DoPresetToStd4").Invoke();
            Assert.Equal(DigitalDemodMeasConfig.ZWAVE_17_10_1, meas.Data().SafeGet<IEnumParameter>("DigitalDemodPresetTo").Value);
        }

        [Fact]
        public void ZigBee_standard_and_profiles_drop_out_when_the_key_is_excluded()
        {
            var info = new ValuesInfo();
            info.ExcludeKeys.Add("RadioStandard");
            var vd = (Keysight.XFramework.ViewData)new ZigBeeMeasStandardViewData(new EngineMeasurement("Test"), info, new ServiceContext()).GetInitialized();
            // Excluding the single RadioStandard key also removes every profile action, leaving
            // Values empty.
            Assert.Empty(vd.Values.Keys);
        }

        [Fact]
        public void Preset_item_names_come_from_their_functions()
        {
            var item = new RadioStandardPresetItem { DisplayNameFunc = () => "W-CDMA" };
            // AnnotName is empty when no function supplies it, and ToString wraps the display name
            // in braces.
            Assert.Equal("W-CDMA", item.DisplayName);
            Assert.Equal(string.Empty, item.AnnotName);
            Assert.Equal("{W-CDMA}", item.ToString());
        }

        [Fact]
        public void Wlan_standard_list_is_empty_without_a_wlan_licence()
        {
            var vd = new WlanMeasStandardViewData(new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext());
            Assert.Equal("RadioStd", vd.Value<EnumParamValue>("WLANRadioStd").Label);
            // This view data is read without GetInitialized. With nothing set on the measurement,
            // the cascading list root stored under the class's key has no entries.
            var root = (XCascadingListNode)vd.Value<LocalValue<object>>(WlanMeasStandardViewData.RadioStdCascadingInfoValue).Value;
            Assert.Empty(root);
        }
    }
}
