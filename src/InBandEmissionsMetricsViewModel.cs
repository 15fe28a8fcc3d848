/*
 * Abstract metrics view model that fills two tables from measurement data. Initialize, which the
 * constructor does not call, runs base initialization, sets the window title and name, and then
 * builds both tables. PowerResults takes its row headers from a fixed list and its values from the
 * abstract GetTotalPower. ChannelResults shows one row per channel with a power, a pass/fail flag
 * and a limit. Its getters capture parameter objects looked up once through ValuesInfo.KeyMap and
 * read their Value on every call, so cells follow the current data; the row whose computed channel
 * number equals the ChannelNum parameter is highlighted yellow.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Presentation;
using System.Windows.Media;
using Keysight.XFramework.Common;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [ViewAttribute(typeof(InBandEmissionsMetricsView))]
    public abstract class InBandEmissionsMetricsViewModel : ResultViewModelEx
    {
        protected string invalidString = "---";
        /// <summary>
        /// Brush returned by the ChannelFlag style for any channel whose limit-test value is not 1.
        /// </summary>
        protected SolidColorBrush testFailStyle = Brushes.Red;

        public InBandEmissionsMetricsViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            this.ResultName = "Numeric";
            this.ValuesInfo = info;
        }

        /// <summary>
        /// Supplies the KeyMap lookups that turn logical names into parameter names, and MiscItems
        /// such as the optional RowCount; set once in the constructor.
        /// </summary>
        protected ValuesInfo ValuesInfo { get; private set; }
        
        public LocalDataTable PowerResults { get { return (LocalDataTable)this.Values["PowerResults"]; } }

        public LocalDataTable ChannelResults { get { return (LocalDataTable)this.Values["ChannelResults"]; } }

        protected void Initialize()
        {
            base.Initialize();

            // Both the title and the name come from the Metrics resource, so this must run after
            // base.Initialize has created those values.
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Metrics);
            Name.GetFunction = SoftpanelResources.Methods.Metrics;

            this.ConfigureResultsTable();
            this.ConfigureChannelPowerTable();
        }

        protected void ConfigureResultsTable()
        {
            // The row count is a function, so RowCount is read from MiscItems each time it is
            // evaluated; without that entry it falls back to 4, which shows only the first four
            // headers of GetTotalPowerHeader.
            this.AddValue(new LocalDataTable("PowerResults") { RowCountFunction = (() => this.ValuesInfo.MiscItems.ContainsKey("RowCount") ? (int)this.ValuesInfo.MiscItems["RowCount"] : 4) });

            this.PowerResults.AddColumn(new TableResultColumn("TotalPowerHeader") { GetFunction = i => this.GetTotalPowerHeader(i) });
            this.PowerResults.AddColumn(new TableResultColumn("TotalPower") { GetFunction = i => this.GetTotalPower(i, this.Data) });
        }

        protected virtual string GetTotalPowerHeader(int rowIndex)
        {
            string header = string.Empty;
            // Same fallback of 4 as the table's RowCountFunction; an index at or past the count
            // raises a debug assertion and yields an empty header.
            int rowCount = this.ValuesInfo.MiscItems.ContainsKey("RowCount") ? (int)this.ValuesInfo.MiscItems["RowCount"] : 4;

            if (rowIndex >= rowCount)
            {
                AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header on PowerHeaderTable", false);
                return header;
            }

            // Only indices 0 to 6 have a header, so with a RowCount above 7 the later rows get an
            // empty string; for example, a RowCount of 5 shows headers up to Guard Position.
            switch (rowIndex)
            {
                case 0:
                    header = "TX Channel";
                    break;
                case 1:
                    header = "Adj Channel Lower";
                    break;
                case 2:
                    header = "Adj Channel Upper";
                    break;
                case 3:
                    header = "Number of Exceptions";
                    break;
                case 4:
                    header = "Guard Position";
                    break;
                case 5:
                    header = "Time Offset";
                    break;
                case 6:
                    header = "Meas Time";
                    break;
                default:
                    break;
            }

            return header;
        }

        protected virtual string GetChannelIndexLabel()
        {
            return SoftpanelResources.Channel;
        }

        protected void ConfigureChannelPowerTable()
        {
            // These parameters are fetched once here and captured by the lambdas below, which read
            // their Value each time a cell or the row count is evaluated.
            var bandPowersStartFreq = this.Data.SafeGet<IFrequencyParameter>(this.ValuesInfo.KeyMap["BandPowersStartFreq"]);
            var bandPowersStopFreq = this.Data.SafeGet<IFrequencyParameter>(this.ValuesInfo.KeyMap["BandPowersStopFreq"]);

            SAListParameter<double> bandPower = this.Data.SafeGet<SAListParameter<double>>(this.ValuesInfo.KeyMap["BandPowers"]);
            SAListParameter<float> bandPowerLimit = this.Data.SafeGet<SAListParameter<float>>(this.ValuesInfo.KeyMap["LimitBandPowers"]);
            SAListParameter<float> bandPowerLimitTest = this.Data.SafeGet<SAListParameter<float>>(this.ValuesInfo.KeyMap["BandPowersLimitTest"]);

            // The row count is the stop minus start frequency in whole MHz, truncated, but only
            // when all three lists have at least one entry and none is a single NaN; otherwise it
            // is 0. Example: start 2.400e9 and stop 2.480e9 give 80 rows, while a band-power list
            // of [NaN] gives 0. UpdateResultSource does nothing.
            AddValue(new LocalDataTable("ChannelResults")
            {
                RowCountFunction = () => (bandPower.Value.Length >= 1) && (bandPowerLimit.Value.Length >= 1) && (bandPowerLimitTest.Value.Length >= 1) &&
                    !(bandPower.Value.Length == 1 && double.IsNaN(bandPower.Value[0]) ||
                        bandPowerLimit.Value.Length == 1 && float.IsNaN(bandPowerLimit.Value[0]) ||
                        bandPowerLimitTest.Value.Length == 1 && float.IsNaN(bandPowerLimitTest.Value[0])) ?
                        (int)((bandPowersStopFreq.Value - bandPowersStartFreq.Value) / 1e6) : 0,
                UpdateResultSource = () => { return; }
            });

            // Channel numbers come from GetChannelIndex, and every column except ChannelFlag uses
            // GetChannelStyle to highlight the current channel.
            ChannelResults.AddColumn(new TableResultColumn("ChannelIndex") { LabelFunction = this.GetChannelIndexLabel, GetFunction = i => this.GetChannelIndex(i), StyleFunc = i => this.GetChannelStyle(i) });
            ChannelResults.AddColumn(new TableResultColumn("ChannelPower") {
                LabelFunction = SoftpanelResources.Methods.Power,
                GetFunction = i => {
                    // An inverted range or a NaN start or stop frequency makes the cell show the
                    // text of double.NaN instead of a power; a band-power list holding a single
                    // NaN shows an empty cell.
                    if (bandPowersStartFreq.Value > bandPowersStopFreq.Value || double.IsNaN(bandPowersStartFreq.Value) || double.IsNaN(bandPowersStopFreq.Value))
                    {
                        return double.NaN.ToString();
                    }
                    else
                    {
                        if (bandPower.Value.Length == 1 && double.IsNaN(bandPower.Value[0]))
                        {
                            return string.Empty;
                        }

                        // Row i reads element i of the list with two decimals, so -23.456 becomes
                        // "-23.46 dBm".
                        return String.Format("{0:F2} dBm", bandPower.Value[i]);
                    }
                },
                StyleFunc = i => this.GetChannelStyle(i)
            });

            // A limit-test value of 1, truncated to int, shows nothing; any other value shows "F"
            // and gets testFailStyle. A list holding a single NaN blanks both the flag and its
            // style.
            ChannelResults.AddColumn(new TableResultColumn("ChannelFlag") { GetFunction = i => (bandPowerLimitTest.Value.Length == 1 && float.IsNaN(bandPowerLimitTest.Value[0])) ? string.Empty : ((int)bandPowerLimitTest.Value[i] == 1 ? string.Empty : "F"),
                StyleFunc = i => {
                    if (bandPowerLimitTest.Value.Length == 1 && float.IsNaN(bandPowerLimitTest.Value[0]))
                    {
                        return null;
                    }
                    else
                    {
                        return (int)bandPowerLimitTest.Value[i] == 1 ? null : testFailStyle;
                    }
                }
            });

            ChannelResults.AddColumn(new TableResultColumn("ChannelLimit") {
                LabelFunction = SoftpanelResources.Methods.Limit,
                GetFunction = i => {
                    // Same range and single-NaN checks as the power column, applied to the limit
                    // list.
                    if (bandPowersStartFreq.Value > bandPowersStopFreq.Value || double.IsNaN(bandPowersStartFreq.Value) || double.IsNaN(bandPowersStopFreq.Value))
                    {
                        return double.NaN.ToString();
                    }
                    else
                    {
                        if (bandPowerLimit.Value.Length == 1 && float.IsNaN(bandPowerLimit.Value[0]))
                        {
                            return string.Empty;
                        }
                        
                        return String.Format("{0:F2} dBm", bandPowerLimit.Value[i]);
                    }
                },
                StyleFunc = i => this.GetChannelStyle(i)
            });
        }

        protected virtual int GetChannelIndex(int index)
        {
            // All four parameters are looked up again on every call, including each style lookup.
            // The Geography value picks which base frequency is subtracted from the center
            // frequency, and that difference in MHz is truncated to give firstChannelNum.
            var geography = (IEnumParameter)this.Data.SafeGet("Geography");
            var frequency = (IFrequencyParameter)this.Data.SafeGet("Center Frequency");
            var startFreq = this.Data.SafeGet<IFrequencyParameter>(this.ValuesInfo.KeyMap["BandPowersStartFreq"]);
            var stopFreq = this.Data.SafeGet<IFrequencyParameter>(this.ValuesInfo.KeyMap["BandPowersStopFreq"]);
            int firstChannelNum;

            var geo = (Agilent.SA.Measurements.BtModeStateFactory.Geography)geography.Value;

            if (geo == Agilent.SA.Measurements.BtModeStateFactory.Geography.Bluetooth)
            {
                firstChannelNum = (int)((frequency.Value - 2.402e9) / 1e6);
            }
            else
            {
                firstChannelNum = (int)((frequency.Value - 2.454e9) / 1e6);
            }

            // Half the band span in whole MHz, floored, is subtracted so that row 0 lies that many
            // channels below the center channel. Example: with Bluetooth and a center of 2.441e9,
            // firstChannelNum is 39; a span of 78e6 gives an offset of 39, so row 0 is channel 0
            // and row 5 is channel 5.
            int offsetChannelNum = (int)Math.Floor((stopFreq.Value - startFreq.Value) / 1e6 / 2d);

            return (firstChannelNum - offsetChannelNum + index);
        }

        protected virtual object GetChannelStyle(int index)
        {
            // Each row's channel number is compared with ChannelNum truncated to int; a match
            // returns a yellow brush, and every other row returns null for the default style.
            var channelNum = (IDoubleParameter)this.Data.SafeGet("ChannelNum");

            if (GetChannelIndex(index) == (int)channelNum.Value)
                return Brushes.Yellow;
            else
                return null;
        }

        /// <summary>
        /// Derived classes supply the text for each PowerResults row from its index and the
        /// measurement data.
        /// </summary>
        protected abstract string GetTotalPower(int rowIndex, IDataDictionary data);
    }
}
