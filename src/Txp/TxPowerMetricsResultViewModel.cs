/*
 * Builds the transmit-power "Metrics" result view model: each result value reads a named parameter
 * from Data on demand, formats it and pairs it with a label from NameStringText. When the
 * measurement method parameter changes, two boolean properties are recomputed and announced, so
 * the view can choose which tables to show. Four local tables are then built over the registered
 * values, each row looking the value up by key. Initialize must register every value before
 * InitializeTables runs, because the table columns index into Values by those keys.
 */
using Agilent.SA.Measurements.TxPower;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;
using MeasMethod = Agilent.SA.Measurements.TxPower.MeasMethod;

namespace Xsa.Presentation.Txp
{
    [View(typeof(TxPowerMetricsResultView))]
    public class TxPowerMetricsResultViewModel : ResultViewModelEx
    {
        public TxPowerMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            ResultName = "Metrics";

            // Setup runs here only when the object is exactly this type, so a derived type's
            // constructor does not get this setup.
            if (GetType() == typeof(TxPowerMetricsResultViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// True only while the method is AboveThresholdLevel; set in UpdateMeasMethod and announced
        /// to the view there.
        /// </summary>
        public bool IsAboveThresholdMethod { private set; get; }

        /// <summary>
        /// True only while the method is AutoBurstPowerSearch; SptsWidth clears both flags.
        /// </summary>
        public bool IsMeasuredBurstWidthMethod { private set; get; }

        private NumericConverter _timeAnnotationConverter;

        private void Initialize()
        {
            base.Initialize();
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Metrics);
            Name.GetFunction = SoftpanelResources.Methods.Metrics;

            // The method value both supplies the caption text and, through OnChange, drives the
            // two visibility flags.
            var value = new ResultValueEx("TXP_MeasMethod");
            value.GetFunction = GetMeasMethodText;
            value.OnChange = UpdateMeasMethod;
            AddValue(value);

            value = new ResultValueEx("TXP_OutputPwr");
            value.LabelFunc = () => NameStringText.OutputPower;
            value.GetFunction = () => Data.SafeGet<IAmplitudeParameter>("TXP_OutputPwr").FormattedValue;
            AddValue(value);

            value = new ResultValueEx("TXP_FullBurstWidth");
            value.LabelFunc = () => NameStringText.FullBurstWidth;
            // Burst widths go through GetTimeAnnotation so they are scaled to s, ms, us or ns
            // rather than shown raw.
            value.GetFunction = () => GetTimeAnnotation(Data.SafeGet<ITimeParameter>("TXP_FullBurstWidth").Value);
            AddValue(value);

            value = new ResultValueEx("TXP_MeasuredBurstWidth");
            value.LabelFunc = () => NameStringText.MeasuredWidth;
            value.GetFunction = () => GetTimeAnnotation(Data.SafeGet<ITimeParameter>("TXP_MeasuredBurstWidth").Value);
            AddValue(value);

            value = new ResultValueEx("TXP_MeasuredBurstPts");
            value.LabelFunc = () => NameStringText.MeasuredPts;
            value.GetFunction = () => Data.SafeGet<IIntParameter>("TXP_MeasuredBurstPts").FormattedValue;
            AddValue(value);

            value = new ResultValueEx("TXP_AboveThresholdPts");
            value.LabelFunc = () => NameStringText.AboveThresholdPts;
            // This row does not always read TXP_AboveThresholdPts; GetThresholdPoints picks the
            // key by method.
            value.GetFunction = GetThresholdPoints;
            AddValue(value);

            value = new ResultValueEx("TXP_AbsAmpThreshold");
            value.LabelFunc = () => NameStringText.AbsAmplitudeThreshold;
            value.GetFunction = () => Data.SafeGet<IAmplitudeParameter>("TXP_AbsAmpThreshold").FormattedValue;
            AddValue(value);

            value = new ResultValueEx("TXP_RelAmpThreshold");
            value.LabelFunc = () => NameStringText.RelAmplitudeThreshold;
            // Relative threshold is formatted locally with two decimals and a dB suffix, e.g. 3
            // gives "3.00 dB".
            value.GetFunction = () => Data.SafeGet<IRelativeAmplitudeParameter>("TXP_RelAmpThreshold").FormatValue("{0:F2} dB");
            AddValue(value);

            value = new ResultValueEx("TXP_CurrentOutputPwr");
            value.LabelFunc = () => NameStringText.OutputPwr;
            value.GetFunction = () => Data.SafeGet<IAmplitudeParameter>("TXP_CurrentOutputPwr").FormattedValue;
            AddValue(value);

            value = new ResultValueEx("TXP_CurrentMaxPoint");
            value.LabelFunc = () => NameStringText.MaxPt;
            value.GetFunction = () => Data.SafeGet<IAmplitudeParameter>("TXP_CurrentMaxPoint").FormattedValue;
            AddValue(value);

            value = new ResultValueEx("TXP_CurrentMinPoint");
            value.LabelFunc = () => NameStringText.MinPt;
            value.GetFunction = () => Data.SafeGet<IAmplitudeParameter>("TXP_CurrentMinPoint").FormattedValue;
            AddValue(value);

            _timeAnnotationConverter = new NumericConverter(new Units("s,ms,us,ns"), 1);

            // Must follow all AddValue calls above, since every table key below must already exist
            // in Values.
            InitializeTables();
        }

        private MeasMethod GetMeasMethod()
        {
            // Casts the enum parameter's value straight to MeasMethod, so the parameter's values
            // must line up with that enum.
            return (MeasMethod)Data.SafeGet<IEnumParameter>("TXP_MeasMethod").Value;
        }

        private string GetMeasMethodText()
        {
            switch (GetMeasMethod())
            {
                case MeasMethod.AboveThresholdLevel:
                    return NameStringText.AboveThresholdLvl;
                case MeasMethod.SptsWidth:
                    return NameStringText.SingleTimeSlot;
                // Any other method, AutoBurstPowerSearch included, is captioned "(Measured Burst
                // Width)".
                default:
                    return NameStringText.MeasureBurstWidth;
            }
        }

        private string GetThresholdPoints()
        {
            // With AutoBurstPowerSearch the count comes from TXP_MeasuredBurstPts; with any other
            // method from TXP_AboveThresholdPts.
            string thresholdPts = GetMeasMethod() == MeasMethod.AutoBurstPowerSearch ? "TXP_MeasuredBurstPts" : "TXP_AboveThresholdPts";
            return Data.SafeGet<IIntParameter>(thresholdPts).FormattedValue;
        }

        private void UpdateMeasMethod()
        {
            // A method not listed leaves both flags as they were, yet both change notifications
            // below still fire.
            switch (GetMeasMethod())
            {
                case MeasMethod.AboveThresholdLevel:
                    IsAboveThresholdMethod = true;
                    IsMeasuredBurstWidthMethod = false;
                    break;
                case MeasMethod.AutoBurstPowerSearch:
                    IsAboveThresholdMethod = false;
                    IsMeasuredBurstWidthMethod = true;
                    break;
                case MeasMethod.SptsWidth:
                    IsAboveThresholdMethod = false;
                    IsMeasuredBurstWidthMethod = false;
                    break;
            }

            NotifyOfPropertyChange(() => IsAboveThresholdMethod);
            NotifyOfPropertyChange(() => IsMeasuredBurstWidthMethod);
        }

        private string GetTimeAnnotation(double value)
        {
            // An exact zero bypasses the converter and shows the fixed text "0.0 s".
            if (value == 0)
            {
                return "0.0 s";
            }
            else
            {
                return _timeAnnotationConverter.ConvertToString(value);
            }

        }

        private void InitializeTables()
        {
            // Each table lists existing value keys in display order; the bottom-left tables match
            // the two flag-driven method layouts.
            AddTable("AboveThresholdBottomLeftTable", "TXP_AboveThresholdPts");
            AddTable("MeasuredBurstWidthBottomLeftTable", "TXP_FullBurstWidth",
                "TXP_MeasuredBurstWidth", "TXP_MeasuredBurstPts");
            AddTable("TopRightTable", "TXP_AbsAmpThreshold", "TXP_RelAmpThreshold");
            AddTable("BottomRightTable", "TXP_CurrentOutputPwr",
                "TXP_CurrentMaxPoint", "TXP_CurrentMinPoint");
        }

        private void AddTable(string tableKey, params string[] valueKeys)
        {
            var table = new LocalDataTable(tableKey);

            // The row count is the key count, so row i shows the label and current value of
            // valueKeys[i], read again on each request.
            table.RowCountFunction = () => valueKeys.Length;
            table.AddColumn(new TableResultColumn("Label") { GetFunction = (i) => Values[valueKeys[i]].Label });
            table.AddColumn(new TableResultColumn("Value") { GetFunction = (i) => Values[valueKeys[i]].Value });

            AddValue(table);
        }
    }
}
