/*
 * Extends the channel power metrics view with a table that lists each distinct radio format among
 * the measured carriers. Each row shows the total power and channel bandwidth for that format.
 * UpdateFormatTableResult rebuilds two index-aligned string arrays from the shared carrier info
 * and the per-format power result. The table's row count and cell getters read only those arrays.
 * Both arrays start empty, so the table has no rows until the first update.
 */
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Chp
{
    [View(typeof(MsrChpMetricsView))]
    internal sealed class MsrChpMetricsViewModel : ChpMetricsViewModel
    {
        public LocalDataTable FormatTable { get; private set; }
        /// <summary>
        /// Row i's format label and its power text are kept at the same index i in these two
        /// arrays.
        /// </summary>
        private string[] _formatValues = new string[0];
        private string[] _powerValues = new string[0];

        /// <summary>
        /// These converters are reused on each update to turn per-format power into dBm text and
        /// channel bandwidth into Hz text.
        /// </summary>
        private ValueConverter _amplitudeConverter = new NumericConverter(Units.dBm, 2);
        private ValueConverter _frequencyConverter = new NumericConverter(Units.Hz, 2);

        public MsrChpMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            Initialize();

            InitializeFormatTable();
        }

        private void InitializeFormatTable()
        {
            FormatTable = new LocalDataTable("FormatTable")
            {
                RowCountFunction = () => _formatValues.Length,
                UpdateResultSource = UpdateFormatTableResult
            };
            AddValue(FormatTable);

            FormatTable.AddColumn(new TableResultColumn("Format") { LabelFunction = SoftpanelResources.Methods.RadioFormat, 
                GetFunction = i => _formatValues[i]
            });
            FormatTable.AddColumn(new TableResultColumn("Power") { LabelFunction = SoftpanelResources.Methods.TotalFormatPower,
                GetFunction = i => _powerValues[i]
            });
        }

        private void UpdateFormatTableResult()
        {
            // Only the first NumberOfCarriers entries count. Formats of measured carriers are
            // deduplicated and sorted by numeric value; for example, carriers with formats 3, 1
            // and 3 give rows for 1 and then 3.
            var formats = MsrEntireCarrierInfo.MsrCarrierInfoList.Take(MsrEntireCarrierInfo.NumberOfCarriers)
                .Where(carrier => carrier.MeasureOn)
                .Select(carrier => carrier.RadioFormat)
                .Distinct()
                .OrderBy(format => (int)format)
                .ToArray();

            int numberOfFormats = formats.Length;
            _formatValues = new string[numberOfFormats];
            _powerValues = new string[numberOfFormats];

            var carrierPowers = Data.SafeGet<SAListParameter<float>>("MsrChpCompletePowerResultPerFormat").Value;

            for (int i = 0; i < numberOfFormats; i++)
            {
                // A format value of 0 shows the None text; any other value shows its GUI name.
                _formatValues[i] = (int)formats[i] == 0 ? SoftpanelResources.None : EnumUtils.GetGuiName(formats[i], null);

                int iFormat = (int)formats[i];

                // The power and ChannelBWPerFormat arrays are indexed by the numeric format value,
                // not by row. When that value is past the end of the power array, the row's power
                // cell stays null.
                if (iFormat < carrierPowers.Length)
                {
                    double channelBW = MsrEntireCarrierInfo.ChannelBWPerFormat[iFormat];
                    string channelBWText = _frequencyConverter.ConvertToString(channelBW, default(ValueConverterCulture), null);

                    double integPower = carrierPowers[iFormat];
                    string integPowerText = _amplitudeConverter.ConvertToString(integPower, default(ValueConverterCulture), null);

                    // The cell reads as power and bandwidth joined by " / ".
                    _powerValues[i] = string.Format("{0} / {1}", integPowerText, channelBWText);
                }
            }
        }
    }
}
