/*
 * Builds the RF Power settings result window (result number 2), made of two fixed two-row tables:
 * a device table for the power meter and power sensor, and a table for center frequency and sensor
 * cal factor. Each cell's text comes from a ComputedValue registered in Values under a key, and
 * ViewValueWrapperColumn maps row index to one of those keys. Initialize has to register the
 * values and tables before the SettingsTable and RfAndCfTable properties are read, because those
 * properties look the tables up in Values by name.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.RfPower
{
    [View(typeof(RfPowerMetricsView))]
    public class RfPowerMetricsViewModel : ResultViewModelEx
    {
        private const string _modelNo = "ModelNo";
        private const string _serialNo = "SerialNo";
        private const string _misc = "Misc";
        /// <summary>
        /// These names serve both as the tables' own names and as their lookup keys in Values, so
        /// they must stay the same in the constructor calls and in the property getters.
        /// </summary>
        string _settingsTable = "SettingsTable";
        string _rfAndCfTable = "RfAndCfTable";

        public RfPowerMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(RfPowerMetricsViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            this.ResultName = SoftpanelResources.Settings;
            this.ResultNumber = 2;
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Settings);
            Name.GetFunction = SoftpanelResources.Methods.Settings;

            SettingsConfigureTable();
            RfAndCfConfigureTable();
        }

        public LocalDataTable SettingsTable
        {
            // The lookup only yields a table after SettingsConfigureTable has added it during
            // Initialize.
            get { return (LocalDataTable)this.Values[_settingsTable]; }
        }

        public LocalDataTable RfAndCfTable
        {
            get { return (LocalDataTable)this.Values[_rfAndCfTable]; }
        }

        private void SettingsConfigureTable()
        {
            // Each parameter is fetched once and captured by its GetFunction, so the cell re-reads
            // the current value whenever it is evaluated.
            var pmmodelNum = this.Data.SafeGet<IStringParameter>("PowerMeterModelNumber");
            AddValue(new ComputedValue<string>(this.Data, "PowerMeterModelNumber", true, pmmodelNum) {
                GetFunction = () => pmmodelNum.Value == string.Empty ? SoftpanelResources.NoneWithBrackets : pmmodelNum.Value });

            var pmserialNum = this.Data.SafeGet<IStringParameter>("PowerMeterSerialNumber");
            AddValue(new ComputedValue<string>(this.Data, "PowerMeterSerialNumber", true, pmserialNum) {
                GetFunction = () => pmserialNum.Value == string.Empty ? SoftpanelResources.NoneWithBrackets : pmserialNum.Value });

            var pmChannel = this.Data.SafeGet<IEnumParameter>("PowerMeterChannel");
            AddValue(new ComputedValue<string>(this.Data, "PowerMeterChannel", true, pmChannel) {
                GetFunction = () => pmChannel.Value.ToString()});

            var psmodelNum = this.Data.SafeGet<IStringParameter>("PowerSensorModelNumber");
            AddValue(new ComputedValue<string>(this.Data, "PowerSensorModelNumber", true, psmodelNum) {
                GetFunction = () => psmodelNum.Value == string.Empty ? SoftpanelResources.NoneWithBrackets : psmodelNum.Value });

            var psserialNum = this.Data.SafeGet<IStringParameter>("PowerSensorSerialNumber");
            AddValue(new ComputedValue<string>(this.Data, "PowerSensorSerialNumber", true, psserialNum) {
                GetFunction = () => psserialNum.Value == string.Empty ? SoftpanelResources.NoneWithBrackets : psserialNum.Value });

            var psOption = this.Data.SafeGet<IStringParameter>("PowerSensorOption");
            AddValue(new ComputedValue<string>(this.Data, "PowerSensorOption", true, psOption) {
                GetFunction = () => psOption.Value == string.Empty ? SoftpanelResources.NoneWithBrackets : psOption.Value });

            // The fixed row count of 2 matches the two-entry label array and the two keys in each
            // column: row 0 is the power meter and row 1 is the power sensor.
            var settingsTable = new LocalDataTable(_settingsTable) { RowCountFunction = () => 2 };
            base.AddValue(settingsTable);

            // The row index picks the label: for example, i = 0 gives the PowerMeter label and i =
            // 1 gives the PowerSensor label. The fixed row count keeps i within range.
            Func<string>[] labelFunction = {SoftpanelResources.Methods.PowerMeter, SoftpanelResources.Methods.PowerSensor};
            settingsTable.AddColumn(new TableResultColumn("RowHeader1") {
                                                                            LabelFunction = SoftpanelResources.Methods.Device,
                                                                            GetFunction = (int i) =>
                                                                                {
                                                                                    return labelFunction[i]();
                                                                                }
                });
            // The key order follows the row order, and each key must match a name given to
            // AddValue above or the cell has no value to show.
            settingsTable.AddColumn(new ViewValueWrapperColumn("BasicCtrlInclude1",
                                                               Values,
                                                               new string[] {
                                                                                "PowerMeterModelNumber",
                                                                                "PowerSensorModelNumber"
                }) { LabelFunction = SoftpanelResources.Methods.ModelNumber });

            settingsTable.AddColumn(new ViewValueWrapperColumn("BasicCtrlInclude2",
                                                               Values,
                                                               new string[] {
                                                                                "PowerMeterSerialNumber",
                                                                                "PowerSensorSerialNumber"
                }) {
                       LabelFunction = SoftpanelResources.Methods.SerialNumberLabel
                    });
            // This column mixes two kinds of data, the meter channel in row 0 and the sensor
            // option in row 1, which is why its label covers both.
            settingsTable.AddColumn(new ViewValueWrapperColumn("BasicCtrlInclude3", Values, new string[] {
                "PowerMeterChannel",
                "PowerSensorOption"
            }) {
                   LabelFunction = SoftpanelResources.Methods.ChannelOrOption
                });
        }

        private void RfAndCfConfigureTable()
        {
            // The parameter name contains a space, and the same string is used as the value key
            // that column BasicCtrlInclude4 refers to.
            var centerFreq = this.Data.SafeGet<IFrequencyParameter>("Center Frequency");
            base.AddValue(new ComputedValue<string>(this.Data, "Center Frequency", true, centerFreq) {
                GetFunction = () => { return centerFreq.FormattedValue.ToString(); } });

            var psActiveCal = this.Data.SafeGet<IDoubleParameter>("PowerSensorActiveCf");
            base.AddValue(new ComputedValue<string>(this.Data, "PowerSensorActiveCf", true, psActiveCal) {
                GetFunction = () => { return psActiveCal.Value.ToString(); } });

            // Row 0 is the center frequency and row 1 is the cal factor, matching the label array
            // and the key order in the value column.
            var rfAndCfTable = new LocalDataTable(_rfAndCfTable) { RowCountFunction = () => 2 };
            base.AddValue(rfAndCfTable);

            Func<string>[] labelFunction = {SoftpanelResources.Methods.CenterFreq, SoftpanelResources.Methods.CalFactor};
            // Unlike RowHeader1, this header column sets no LabelFunction; its rows take their
            // text from the label array by index.
            rfAndCfTable.AddColumn(new TableResultColumn("RowHeader2") {
                GetFunction =
                                                                                  
                                                                                  (
                                                                                  int i) =>
                                                                                      {
                                                                                          return
                                                                                              labelFunction
                                                                                              [i]();
                                                                                      }
                                                                          });
            // The two keys are passed directly rather than as an array, and their order again sets
            // which row each value lands in.
            rfAndCfTable.AddColumn(new ViewValueWrapperColumn("BasicCtrlInclude4",
                                                              Values,
                                                              "Center Frequency", "PowerSensorActiveCf"));
        }
    }
}
