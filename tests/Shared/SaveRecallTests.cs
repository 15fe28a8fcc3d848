/*
 * Checks save/recall: the save trace page's file browser setup, the trace selection manager that
 * mirrors the engine's trace save setting, the on/off data type entry, and the mapping of data
 * types to save kinds. The manager tests build it through TraceManager and call Initialize before
 * reading the selection. They call RefreshOnReentry to pick up later engine changes, and capture
 * each added view value in a dictionary so its label can be read.
 */
namespace Xsa.Presentation.Tests.Shared
{
    using System.Collections.Generic;
    using Agilent.SA.Serialize;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SaveRecall;
    using Xunit;

    /// <summary>Save/recall: the trace selection, the data type entries and the file kind of a data type.</summary>
    public class SaveRecallTests
    {
        /// <summary>
        /// Builds a manager over the measurement's data dictionary. Its add callback stores each
        /// added value by key, with a later value replacing an earlier one. TraceSaveShadow is the
        /// selection key and "SaveFromTrace" the selection label.
        /// </summary>
        private static SaveTraceViewDataManager TraceManager(EngineMeasurement meas, Dictionary<string, IViewValue> added)
        {
            var viewData = new Keysight.XFramework.ViewData(meas, new ValuesInfo(), new ServiceContext());
            return new SaveTraceViewDataManager(viewData, meas.DataDictionary, (key, value) => added[key] = value,
                ValueNames.TraceSaveShadow, () => "SaveFromTrace");
        }

        [Fact]
        public void Save_trace_page_opens_a_save_browser_for_trace_files_with_its_save_as_action()
        {
            var meas = new EngineMeasurement("Test");
            var page = new SaveStateTraceViewModel(new Keysight.XFramework.ViewData(meas, new ValuesInfo(), new ServiceContext()), null, new Locator(null, "SaveTrace"), new ServiceContext());

            // The page opens its browser in save mode with .trace as the default extension and in
            // the filter text.
            Assert.Equal(FileBrowserConfiguration.SaveRecallMode.Save, page.FileBrowserConfiguration.Mode);
            Assert.Equal(".trace", page.FileBrowserConfiguration.DefaultExtension);
            Assert.EndsWith("(*.trace)", page.FileBrowserConfiguration.FileFilterDescription);
            Assert.IsType<LocalActionValue>(page.Values["SaveTraceSaveToFile"]);
            Assert.NotNull(page.Values[ValueNames.TraceSaveShadow]);
        }

        [Fact]
        public void Save_trace_offers_the_engine_trace_selection_and_saves_that_trace()
        {
            var meas = new EngineMeasurement("Test");
            // The engine selection is set before Initialize, which reads it into the manager.
            meas.Data()[ValueNames.TraceSaveShadow] = new IntParameter { Value = 3 };
            var added = new Dictionary<string, IViewValue>();
            var manager = TraceManager(meas, added);
            manager.Initialize();

            Assert.Equal("SaveFromTrace", added[ValueNames.TraceSaveShadow].Label);
            var entry = new SaveTraceDataTypeEntry(manager);
            Assert.Equal(3, entry.DataIndex);
            // With the extra arguments 0 and true, the entry reports index 2 instead of the
            // engine's 3.
            Assert.Equal(2, new SaveTraceDataTypeEntry(manager, 0, true).DataIndex);
            Assert.Equal(DataContainerType.Trace, entry.FileType);
        }

        [Fact]
        public void Save_trace_keeps_its_selection_when_the_engine_names_a_trace_out_of_range()
        {
            var meas = new EngineMeasurement("Test");
            var selected = new IntParameter { Value = 2 };
            meas.Data()[ValueNames.TraceSaveShadow] = selected;
            var manager = TraceManager(meas, new Dictionary<string, IViewValue>());
            manager.Initialize();

            // Trace 7 is refused on refresh, so the earlier selection 2 is kept. Trace 6 is then
            // taken, so the accepted range reaches 6 but not 7.
            selected.Value = 7;
            manager.RefreshOnReentry();
            Assert.Equal(2, manager.GetSelectionIndex(false));

            selected.Value = 6;
            manager.RefreshOnReentry();
            Assert.Equal(6, manager.GetSelectionIndex(false));
        }

        [Fact]
        public void Save_trace_finds_its_selection_in_a_parent_dictionary()
        {
            var meas = new EngineMeasurement("Test");
            var mode = new DataDictionary("Mode");
            mode[ValueNames.TraceSaveShadow] = new IntParameter { Value = 4 };
            // The measurement's own dictionary lacks the key, so the value 4 has to be found
            // through its Parent dictionary.
            meas.Data().Parent = mode;
            var manager = TraceManager(meas, new Dictionary<string, IViewValue>());
            manager.Initialize();
            Assert.Equal(4, manager.GetSelectionIndex(false));
        }

        [Fact]
        public void Selection_label_falls_back_to_the_number()
        {
            var manager = TraceManager(new EngineMeasurement("Test"), new Dictionary<string, IViewValue>());
            // Without Initialize or any engine value, the selection shows as the plain number 1.
            // Once EntryLabelFunc is set, the same selection is formatted through it.
            Assert.Equal("1", manager.SelectedValueLabel);
            manager.EntryLabelFunc = i => "Trace " + i;
            Assert.Equal("Trace 1", manager.SelectedValueLabel);
        }

        [Fact]
        public void On_off_data_type_is_enabled_while_its_switch_is_on()
        {
            var state = new BooleanParameter { Value = false };
            var entry = new SaveRecallOnOffDataTypeEntry<MeasurementDataType>(MeasurementDataType.Trace, DataContainerType.Trace, state, "off", 2);
            Assert.False(entry.IsEnabled);
            Assert.Equal("off", entry.DisabledMessage);
            Assert.Equal(2, entry.DataIndex);
            // IsEnabled follows the switch as it changes: setting the parameter after construction
            // enables the entry.
            state.Value = true;
            Assert.True(entry.IsEnabled);
            // A null switch leaves the entry enabled.
            Assert.True(new SaveRecallOnOffDataTypeEntry<MeasurementDataType>(MeasurementDataType.Trace, DataContainerType.Trace, null, "off", 0).IsEnabled);
        }

        [Fact]
        public void Trace_data_types_save_as_trace_data()
        {
            // The Traces data type maps to kTraceData, while the signal list maps to the plain
            // Save kind.
            Assert.Equal(SaveRecallKind.kTraceData, SaveRecallUtils.ToSaveRecallKind(MeasurementDataType.Traces));
            Assert.Equal(SaveRecallKind.Save, SaveRecallUtils.ToSaveRecallKind(MeasurementDataType.SignalList));
        }
    }
}
