/*
 * View model for the pulse scoring tab. It adds the view data's values, exposes an action that
 * switches to a scoring metrics setup page, and builds a fixed 100-row reference table. The table
 * has a pulse number column and five value columns, each read lazily from one array of the scoring
 * reference parameter.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Pulse
{
    using Agilent.SA.Types;
    using Keysight.SA.Data;

    [View(typeof(PulseScoringTabView))]
    internal class PulseScoringTabViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Arrays are indexed by column 0–4 in GetReferenceValue: top level, width, PRI, frequency
        /// mean and FM slope.
        /// </summary>
        private SAListParameterArray<float> _referenceTable;

        public PulseScoringTabViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            this.Initialize();

            ValueUtils.AddValuesByName(this, viewData,null,null);

            // Fetched once here; the table columns read its current arrays each time a cell is
            // requested.
            this._referenceTable = Data.SafeGet<SAListParameterArray<float>>("ScoringReferenceTableArray");

            // The setup page is built once, and the action only switches to it.
            var scoringMetricsSetupTabViewModel = new StdDialogPageViewModel<PulseScoringMetricsSetupTabView>(viewData, this, ViewLocator.CreateChild("Scoring Metrics Setup"), serviceContext);

            var actionValue = new LocalActionValue("ScoringMetricsSetup")
            {
                LabelFunc = SoftpanelResources.Methods.ScoringMetricsSetup,
                Action = () => SwitchPage(scoringMetricsSetupTabViewModel)
            };
            this.AddValue(actionValue);

            // AddTable must run first, because AddColumns adds to ReferenceTable, which is null
            // until then.
            this.AddTable();
            this.AddColumns();
        }

        public LocalDataTable ReferenceTable { get; private set; }

        private void AddTable()
        {
            // The row count is fixed at 100 whatever the data length; rows past an array's end
            // show empty cells.
            var localDataTable = new LocalDataTable("ScoringReferenceTable") { RowCountFunction = () => 100 };
            this.ReferenceTable = localDataTable;
            this.AddValue(localDataTable);
        }

        private void AddColumns()
        {
            // Shows 1-based pulse numbers for 0-based rows.
            this.ReferenceTable.AddColumn(new TableResultColumn("HeaderIndex") { LabelFunction = SoftpanelResources.Methods.Pulse, GetFunction = (i) => i+1});

            this.ReferenceTable.AddColumn(new TableResultColumn("TopLevel")
            {
                LabelFunction = () => "Top\nLevel\n(dBm)",
                GetFunction = (i) => this.GetReferenceValue(0, i, null)
            });

            this.ReferenceTable.AddColumn(new TableResultColumn("Width")
            {
                LabelFunction = () => "Width\n(sec)",
                GetFunction = (i) => this.GetReferenceValue(1, i, "F3")
            });

            this.ReferenceTable.AddColumn(new TableResultColumn("Pri")
            {
                LabelFunction = () => "PRI\n(sec)",
                GetFunction = (i) => this.GetReferenceValue(2, i, "F3")
            });

            this.ReferenceTable.AddColumn(new TableResultColumn("FreqMean")
            {
                LabelFunction = () => "Freq\nMean\n(Hz)",
                GetFunction = (i) => this.GetReferenceValue(3, i, "G5")
            });

            this.ReferenceTable.AddColumn(new TableResultColumn("FMSlope")
            {
                LabelFunction = () => "FM Slope\n(Hz/µs)",
                GetFunction = (i) => this.GetReferenceValue(4, i, "G5")
            });
        }

        /// <summary>
        /// Rows past the array's end return an empty string; if the width array holds 40 values,
        /// rows 0–39 are formatted with F3 and rows 40–99 are blank.
        /// </summary>
        private string GetReferenceValue(int columIndex, int index, string format)
        {
            if (this._referenceTable[columIndex].Value.Length > index)
            {
                return PulseTableViewModel.FormatValue(format, this._referenceTable[columIndex].Value[index], false);
            }
            return string.Empty;
        }
    }
}
