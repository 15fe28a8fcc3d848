/*
 * Builds a table of PRACH power results with one row per preamble plus message, reading a flat
 * results list five values at a time. Initialize looks up four parameters from the view data, then
 * registers the ResultMetrics table and its columns. The column lambdas read the current parameter
 * values each time a cell is requested. A cell whose value is missing from the results list shows
 * empty text. The Preamble column keeps a cached array of slot indexes that is resized when the
 * row count changes.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.PowerControl
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(PrachPowerMetricsView))]
    internal class PrachPowerMetricsViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Number of values per row in the flat results list: offsets 0 to 4 hold pre-burst off
        /// power, burst on absolute power, burst on relative power, post-burst off power and time
        /// offset.
        /// </summary>
        private const int NumOfPrachRes = 5;
        private IIntParameter _numberOfPrachPreamble;
        private IIntParameter _numberOfPrachMessage;
        private IListParameter _slotIndex;
        private IListParameter _prachPowerResults;
        /// <summary>
        /// Cache of slot index values shown in the Preamble column, sized to the preamble count
        /// plus the message count; GetPreambleIndex resizes it when that sum changes.
        /// </summary>
        private double[] _prachIndex;

        public PrachPowerMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext context)
            : base(viewData, parent, locator, context)
        {
            this.ResultName = "PrachPowerMetrics";
            // Initialize runs here only for this exact type, so a subclass built through this
            // constructor does not get Initialize from here.
            if (this.GetType() == typeof(PrachPowerMetricsViewModel))
            {
                this.Initialize();
            }
        }

        public LocalDataTable ResultMetrics => (LocalDataTable)this.Values["ResultMetrics"];

        private void Initialize()
        {
            base.Initialize();
            _numberOfPrachPreamble = this.Data.SafeGet<IIntParameter>("Number Of PRACH Preamble");
            _numberOfPrachMessage = this.Data.SafeGet<IIntParameter>("Number Of PRACH Message");
            _slotIndex = this.Data.SafeGet<IListParameter>("Slot Index");
            _prachPowerResults = this.Data.SafeGet<IListParameter>("PRACH Power Results");
            _prachIndex = new double[_numberOfPrachPreamble.Value + _numberOfPrachMessage.Value];
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(SoftpanelResources.Methods.PrachPowerMetrics);
            this.Name.GetFunction = () => SoftpanelResources.Methods.PrachPowerMetrics();
            // The row count is re-evaluated from both parameters each time, so 3 preambles and 1
            // message give 4 rows, the last of which is the message.
            this.AddValue(new LocalDataTable("ResultMetrics")
            {
                RowCountFunction = () => _numberOfPrachPreamble.Value + _numberOfPrachMessage.Value
            });

            this.ResultMetrics.AddColumn(new TableResultColumn("Preamble")
            {
                LabelFunction = SoftpanelResources.Methods.Preamble,
                GetFunction = i => this.GetPreambleIndex(i),
            });

            this.ResultMetrics.AddColumn(new TableResultColumn("Pre-Burst Off Power")
            {
                LabelFunction = SoftpanelResources.Methods.PreBurstOffPwr,
                GetFunction = i =>
                {
                    var val = string.Empty;
                    // Row i reads index i*5, so row 2 reads index 10. The length check leaves the
                    // cell empty when the results list is shorter than the table.
                    if (_prachPowerResults.Value.Length > i * NumOfPrachRes)
                    {
                        val = ((double)_prachPowerResults.Value[i * NumOfPrachRes]).ToString("N2") + " dBm";
                    }

                    return val;
                }
            });

            this.ResultMetrics.AddColumn(new TableResultColumn("Burst On Power Abs")
            {
                LabelFunction = SoftpanelResources.Methods.BurstOnPwrAbs,
                GetFunction = i =>
                {
                    var val = string.Empty;
                    if (_prachPowerResults.Value.Length > i * NumOfPrachRes + 1)
                    {
                        val = ((double)_prachPowerResults.Value[i * NumOfPrachRes + 1]).ToString("N2") + " dBm";
                    }

                    return val;
                }
            });

            this.ResultMetrics.AddColumn(new TableResultColumn("Burst On Power Rel")
            {
                LabelFunction = SoftpanelResources.Methods.BurstOnPwrRel,
                GetFunction = i =>
                {
                    var val = string.Empty;
                    if (_prachPowerResults.Value.Length > i * NumOfPrachRes + 2)
                    {
                        val = ((double)_prachPowerResults.Value[i * NumOfPrachRes + 2]).ToString("N2") + " dB";
                    }

                    return val;
                }
            });

            this.ResultMetrics.AddColumn(new TableResultColumn("Post-Burst Off Power")
            {
                LabelFunction = SoftpanelResources.Methods.PostBurstOffPwr,
                GetFunction = i =>
                {
                    var val = string.Empty;
                    if (_prachPowerResults.Value.Length > i * NumOfPrachRes + 3)
                    {
                        val = ((double)_prachPowerResults.Value[i * NumOfPrachRes + 3]).ToString("N2") + " dBm";
                    }

                    return val;
                }
            });

            this.ResultMetrics.AddColumn(new TableResultColumn("Time Offset Chip")
            {
                LabelFunction = SoftpanelResources.Methods.TimeOffsetChip,
                GetFunction = i =>
                {
                    var val = string.Empty;

                    // The first row shows a dash placeholder whatever the results list holds.
                    if (i == 0)
                    {
                        val = "---";
                    }
                    else if (_prachPowerResults.Value.Length > i * NumOfPrachRes + 4)
                    {
                        // Unlike the other columns, this value is printed with default formatting
                        // and no unit.
                        val = ((double)_prachPowerResults.Value[i * NumOfPrachRes + 4]).ToString();
                    }

                    return val;
                }
            });
        }

        /// <summary>
        /// Returns the Preamble label for a row: "Message" for the last row when a message exists,
        /// otherwise the cached slot index.
        /// </summary>
        private string GetPreambleIndex(int index)
        {
            var str = string.Empty;
            var totalPrachPreamble = _numberOfPrachPreamble.Value + _numberOfPrachMessage.Value;

            // Initilize or re-initialize the PRACH index each time Number Of PRACH Preamble is changed
            if (_prachIndex == null || _prachIndex.Length != totalPrachPreamble)
            {
                _prachIndex = new double[totalPrachPreamble];
            }

            // With 3 preambles and 1 message the total is 4, so row 3 is labelled Message instead
            // of a slot index.
            if (index == totalPrachPreamble - 1 && _numberOfPrachMessage.Value > 0)
            {
                str = "Message";
            }
            else if (_slotIndex.Value.Length > index && _prachIndex.Length > index)
            {
                // The cache is refreshed only when the slot list length equals the row count.
                // Otherwise the value cached earlier is shown, which is 0 after a resize.
                if (_slotIndex.Value.Length == totalPrachPreamble)
                {
                    _prachIndex[index] = (double)_slotIndex.Value[index];
                }

                str = (_prachIndex[index]).ToString();
            }

            return str;
        }
    }
}
