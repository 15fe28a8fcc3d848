/*
 * Builds the TRFL metrics result window, shown as result 2 with the settings title. It registers
 * parameter values and then two five-row local tables, one of settings and one of cal factors and
 * switching levels. In each table the first column shows a row label and the second shows the
 * registered value at the same index. The key lists and label lists must therefore stay aligned.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Trfl
{
    [View(typeof(TrflMetricsView))]
    public class TrflMetricsViewModel : ResultViewModelEx
    {
        /// <summary>
        /// These strings are the keys the two tables are registered under in Values, and the
        /// properties below read them back by the same keys.
        /// </summary>
        private string _settingsTable = "SettingsTable";
        private string _cfAndSwitchingLevelTable = "CfAndSwitchingLevelTable";

        public TrflMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(TrflMetricsViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            ResultName = SoftpanelResources.Settings;
            ResultNumber = 2;
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Settings);
            Name.GetFunction = SoftpanelResources.Methods.Metrics;

            InitSettingsTable();
            InitCfAndSwitchLvlTable();
        }

        /// <summary>
        /// These casts assume InitSettingsTable and InitCfAndSwitchLvlTable have already registered
        /// LocalDataTable instances under these keys.
        /// </summary>
        public LocalDataTable SettingsTable => (LocalDataTable)Values[_settingsTable];
        public LocalDataTable CfAndSwitchingLevelTable => (LocalDataTable)Values[_cfAndSwitchingLevelTable];

        private void InitSettingsTable()
        {
            // These default to the IF bandwidth key and label. The non-TRFL branch swaps both to
            // track range, so row 0 of the table switches with them.
            var bwOrTrackRange = "IfBandwidth";
            Func<string> funcIfBwOrTrackRange = SoftpanelResources.Methods.IFBW;

            if (Measurement.MeasurementInfo.Name == "TRFL")
            {
                // Under TRFL the IF bandwidth is an enum parameter, while track range in the else
                // branch is numeric with its own value type.
                AddValue(new EnumParamValue(Data, bwOrTrackRange, null, null));
            }
            else
            {
                bwOrTrackRange = "TrackRange";
                funcIfBwOrTrackRange = SoftpanelResources.Methods.TrackRange;
                AddValue(new NumericParamValue(Data, bwOrTrackRange, null, true));
            }

            AddValue(new EnumParamValue(Data, "AccuracyMode", null, null));
            AddValue(new EnumParamValue(Data, "RangeSwitchingMode", null, null));
            AddValue(new BooleanParamValue(Data, "RangeHoldState", null));

            // PowerSensorModelNumber
            var modelNum = Data.SafeGet<IStringParameter>("PowerSensorModelNumber");
            // An empty model number is displayed as the bracketed none text; any other value is
            // shown as is.
            AddValue(new ComputedValue<string>(Data, "PowerSensorModelNumber", true, modelNum) { GetFunction = () => (modelNum.Value == string.Empty) ? SoftpanelResources.NoneWithBrackets : modelNum.Value });

            // The row count is fixed at 5 to match the five labels and five value keys. For
            // example, row 2 shows the RangeSwitching label beside the RangeSwitchingMode value.
            var table = new LocalDataTable(_settingsTable) { RowCountFunction = () => 5 };
            AddValue(table);
            var columnLabelFunctions = new[] {funcIfBwOrTrackRange, SoftpanelResources.Methods.Accuracy, SoftpanelResources.Methods.RangeSwitching,
                SoftpanelResources.Methods.RangeHold, SoftpanelResources.Methods.PowerSensor};
            table.AddColumn(new TableResultColumn("RowHeader1") { GetFunction = i => columnLabelFunctions[i]() });
            // The wrapper column reads these keys from Values by row index, so their order must
            // match columnLabelFunctions above.
            table.AddColumn(new ViewValueWrapperColumn("BasicCtrlInclude1", Values, new[] { bwOrTrackRange, "AccuracyMode", "RangeSwitchingMode", "RangeHoldState", "PowerSensorModelNumber" }));
        }

        private void InitCfAndSwitchLvlTable()
        {
            // All five are registered as string parameter values under the same keys the wrapper
            // column lists below.
            AddValue(new StringParamValue(Data, "CalFactor1", null));
            AddValue(new StringParamValue(Data, "CalFactor2", null));
            AddValue(new StringParamValue(Data, "CalFactor3", null));
            AddValue(new StringParamValue(Data, "SwitchingLevel2", null));
            AddValue(new StringParamValue(Data, "SwitchingLevel3", null));

            // The table again has five fixed rows. Row i pairs label i with key i, so row 3 shows
            // the range 2 switching level label beside SwitchingLevel2.
            var table = new LocalDataTable(_cfAndSwitchingLevelTable) { RowCountFunction = () => 5 };
            AddValue(table);
            var columnLabelFunctions = new Func<string>[]
            {
                SoftpanelResources.Methods.CalFactor1,
                SoftpanelResources.Methods.CalFactor2,
                SoftpanelResources.Methods.CalFactor3,
                SoftpanelResources.Methods.Range2SwitchingLevel,
                SoftpanelResources.Methods.Range3SwitchingLevel
            };
            table.AddColumn(new TableResultColumn("RowHeader2") { GetFunction = i => columnLabelFunctions[i]() });
            table.AddColumn(new ViewValueWrapperColumn("BasicCtrlInclude2", Values, new[] { "CalFactor1", "CalFactor2", "CalFactor3", "SwitchingLevel2", "SwitchingLevel3" }));
        }
    }
}
