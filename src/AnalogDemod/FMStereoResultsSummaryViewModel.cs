/*
 * Builds the FM stereo result-summary view model. Initialize sets the window title, the name and
 * the result number, then adds seven title strings and three data tables to Values, and the typed
 * properties fetch them back by key. The tables are built from delegates for row counts, band
 * labels, column labels and cells, and these are evaluated later against Data. As a result,
 * headers and unit labels follow the current detector and distortion settings without any rebuild.
 * The main table has seven signal rows and nine metric columns that feed row and metric indices to
 * ADemodResultUtils; the two carrier tables have three rows each.
 */
using System;
using System.Linq;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using Keysight.XFramework.Presentation;
namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// Binds this view model to FMStereoResultsSummaryView through the presentation framework's
    /// View attribute.
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(FMStereoResultsSummaryView))]
    class FMStereoResultsSummaryViewModel : ResultViewModelEx
    {
        #region Constructors (1) 

        public FMStereoResultsSummaryViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only for this exact type, so construction of a derived type does not
            // trigger it here.
            if (GetType() == typeof(FMStereoResultsSummaryViewModel))
            {
                this.Initialize();
            }
        }

        #endregion Constructors 

        /// <summary>
        /// Calls the base Initialize first, then adds titles and tables. Every typed property below
        /// casts a Values entry by key, so those properties depend on the Add calls made during
        /// this method.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // The title is a delegate, so the resource text is resolved each time the label is
            // read rather than once.
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(SoftpanelResources.ResultMetrics);
            this.ResultName = "Result Summary";
            this.Name.GetFunction = SoftpanelResources.Methods.ResultMetrics;
            this.ResultNumber = 18;

            // Titles go in first, then the main table, then the two carrier tables; each Configure
            // method adds its Values entry before using the matching property to add bands and
            // columns.
            ConfigureTableTitles();
            ConfigureMainTable();
            ConfigureLeftCarrierMetricsTable();
            ConfigureRightCarrierMetricsTable();
            
        }
        #region Properties (10) 

        /// <summary>
        /// Each title property casts the Values entry whose key is the same string used in
        /// ConfigureTableTitles; renaming a key on one side only breaks the cast lookup.
        /// </summary>
        public Keysight.XFramework.Presentation.LocalStringValue MPXTitle
        {
            get { return (Keysight.XFramework.Presentation.LocalStringValue)this.Values["MPXTitle"]; }
        }

        public Keysight.XFramework.Presentation.LocalStringValue MonoTitle
        {
            get { return (Keysight.XFramework.Presentation.LocalStringValue)this.Values["MonoTitle"]; }
        }

        public Keysight.XFramework.Presentation.LocalStringValue StereoTitle
        {
            get { return (Keysight.XFramework.Presentation.LocalStringValue)this.Values["StereoTitle"]; }
        }

        public Keysight.XFramework.Presentation.LocalStringValue LeftTitle
        {
            get { return (Keysight.XFramework.Presentation.LocalStringValue)this.Values["LeftTitle"]; }
        }

        public Keysight.XFramework.Presentation.LocalStringValue RightTitle
        {
            get { return (Keysight.XFramework.Presentation.LocalStringValue)this.Values["RightTitle"]; }
        }

        public Keysight.XFramework.Presentation.LocalStringValue PilotTitle
        {
            get { return (Keysight.XFramework.Presentation.LocalStringValue)this.Values["PilotTitle"]; }
        }

        public Keysight.XFramework.Presentation.LocalStringValue RdsTitle
        {
            get { return (Keysight.XFramework.Presentation.LocalStringValue)this.Values["RdsTitle"]; }
        }

        /// <summary>
        /// The three table properties follow the same rule: keys must match those passed to the
        /// LocalDataTable constructors in the Configure methods.
        /// </summary>
        public Keysight.XFramework.Presentation.LocalDataTable MainTableResults
        {
            get { return (Keysight.XFramework.Presentation.LocalDataTable)this.Values["MainTableResults"]; }
        }

        public Keysight.XFramework.Presentation.LocalDataTable LeftPreDemodTableResults
        {
            get { return (Keysight.XFramework.Presentation.LocalDataTable)this.Values["LeftPreDemodTableResults"]; }
        }

        public Keysight.XFramework.Presentation.LocalDataTable RightPreDemodTableResults
        {
            get { return (Keysight.XFramework.Presentation.LocalDataTable)this.Values["RightPreDemodTableResults"]; }
        }

        #endregion Properties 

        #region ConfigureMethods (13)

        #region Config Results Table Titles
        /// <summary>
        /// Adds seven fixed title strings whose resources are the same, in the same order, as the
        /// row headers returned by GetRowHeaders for rows 0 to 6.
        /// </summary>
        private void ConfigureTableTitles()
        {
            var mpxTitle = new Keysight.XFramework.Presentation.LocalStringValue("MPXTitle");
            mpxTitle.Value = SoftpanelResources.Mpx;
            this.AddValue(mpxTitle);
            var monoTitle = new Keysight.XFramework.Presentation.LocalStringValue("MonoTitle");
            monoTitle.Value = SoftpanelResources.Mono;
            this.AddValue(monoTitle);
            var stereoTitle = new Keysight.XFramework.Presentation.LocalStringValue("StereoTitle");
            stereoTitle.Value = SoftpanelResources.Rds_Stereo;
            this.AddValue(stereoTitle);
            var leftTitle = new Keysight.XFramework.Presentation.LocalStringValue("LeftTitle");
            leftTitle.Value = SoftpanelResources.Left;
            this.AddValue(leftTitle);
            var rightTitle = new Keysight.XFramework.Presentation.LocalStringValue("RightTitle");
            rightTitle.Value = SoftpanelResources.Right;
            this.AddValue(rightTitle);
            var pilotTitle = new Keysight.XFramework.Presentation.LocalStringValue("PilotTitle");
            pilotTitle.Value = SoftpanelResources.Pilot;
            this.AddValue(pilotTitle);
            var rdsTitle = new Keysight.XFramework.Presentation.LocalStringValue("RdsTitle");
            rdsTitle.Value = SoftpanelResources.Rds;
            this.AddValue(rdsTitle);
        }
        #endregion

        #region Config Main Table
        private void ConfigureMainTable()
        {
            // The row count is fixed at 7, matching cases 0 to 6 in GetRowHeaders; any other row
            // index would fall to that method's default branch.
            this.AddValue(new Keysight.XFramework.Presentation.LocalDataTable("MainTableResults") { RowCountFunction = () => 7});
            
            // The first band's label comes from ADemodResultUtils for FM stereo. The next three
            // call GetMpxTableRowHeader with indices 0, 1 and 2, so their text switches with the
            // detector state. The last three are fixed resource labels.
            this.MainTableResults.AddBand(new Keysight.XFramework.Presentation.TableBand("DeviationHeader") { LabelFunction = () => ADemodResultUtils.GetRightTableHeader(DemodType.FMStereo, Data)});
            this.MainTableResults.AddBand(new Keysight.XFramework.Presentation.TableBand("PeakDevHeader") { LabelFunction = () => GetMpxTableRowHeader(0, Data)});
            this.MainTableResults.AddBand(new Keysight.XFramework.Presentation.TableBand("PkPkDevHeader") { LabelFunction = () => GetMpxTableRowHeader(1, Data)});
            this.MainTableResults.AddBand(new Keysight.XFramework.Presentation.TableBand("RmsDevHeader") { LabelFunction = () => GetMpxTableRowHeader(2, Data) });
            this.MainTableResults.AddBand(new Keysight.XFramework.Presentation.TableBand("ModRateHeader") { LabelFunction = SoftpanelResources.Methods.ModulationRateShort});
            this.MainTableResults.AddBand(new Keysight.XFramework.Presentation.TableBand("SinadHeader") { LabelFunction = SoftpanelResources.Methods.SignalToNoiseAndDistortionAbbr });
            this.MainTableResults.AddBand(new Keysight.XFramework.Presentation.TableBand("ThdHeader") { LabelFunction = SoftpanelResources.Methods.TotalHarmonicDistortionAbbr });

            // The leading column holds row names only and has no label function.
            this.MainTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("RowHeaders") { GetFunction = i => GetRowHeaders(i)});
            // Each metric column passes the row index plus its own fixed metric index, 0 to 8 in
            // column order, to GetMainTableMetricsValues. For example, the cell in row 3 (Left) of
            // the RmsDevIndBFS column calls GetMainTableMetricsValues(3, 5, Data, FMStereo).
            // Reordering or inserting columns requires renumbering these indices to keep values
            // under the right labels.
            this.MainTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("PeakDev") { LabelFunction = () => GetDeviationAbsUnitLabel(), GetFunction = i => { return ADemodResultUtils.GetMainTableMetricsValues(i, 0, Data, DemodType.FMStereo); } });
            this.MainTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("PeakDevIndBFS") { LabelFunction = () => GetDeviationRelUnitLabel(), GetFunction = i => { return ADemodResultUtils.GetMainTableMetricsValues(i, 1, Data, DemodType.FMStereo); } });
            this.MainTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("PkPkDev") { LabelFunction = () => GetPkPkAbsUnitLabel(), GetFunction = i => { return ADemodResultUtils.GetMainTableMetricsValues(i, 2, Data, DemodType.FMStereo); } });
            this.MainTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("PkPkDevIndBFS") { LabelFunction = () => GetPkPkRelUnitLabel(), GetFunction = i => { return ADemodResultUtils.GetMainTableMetricsValues(i, 3, Data, DemodType.FMStereo); } });
            this.MainTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("RmsDev") { LabelFunction = () => GetDeviationAbsUnitLabel(), GetFunction = i => { return ADemodResultUtils.GetMainTableMetricsValues(i, 4, Data, DemodType.FMStereo); } });
            this.MainTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("RmsDevIndBFS") { LabelFunction = () => GetDeviationRelUnitLabel(), GetFunction = i => { return ADemodResultUtils.GetMainTableMetricsValues(i, 5, Data, DemodType.FMStereo); } });
            this.MainTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("ModRate") { LabelFunction = () => GetModRateUnitLabel(), GetFunction = i => { return ADemodResultUtils.GetMainTableMetricsValues(i, 6, Data, DemodType.FMStereo); } });
            this.MainTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("SINAD") { LabelFunction = () => GetSinadUnitLabel(), GetFunction = i => { return ADemodResultUtils.GetMainTableMetricsValues(i, 7, Data, DemodType.FMStereo); } });
            this.MainTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("THD") { LabelFunction = () => GetThdUnitLabel(), GetFunction = i => { return ADemodResultUtils.GetMainTableMetricsValues(i, 8, Data, DemodType.FMStereo); } });  
        }

        /// <summary>
        /// Maps row indices 0 to 6 to signal names. Any other index triggers a debug assert and
        /// returns the empty string that was set first.
        /// </summary>
        private string GetRowHeaders(int rowIndex)
        {
            string rowHeader = string.Empty;

            switch (rowIndex)
            {
                case 0:
                    rowHeader = SoftpanelResources.Mpx;
                    break;
                case 1:
                    rowHeader = SoftpanelResources.Mono;
                    break;
                case 2:
                    rowHeader = SoftpanelResources.Rds_Stereo;
                    break;
                case 3:
                    rowHeader = SoftpanelResources.Left;
                    break;
                case 4:
                    rowHeader = SoftpanelResources.Right;
                    break;
                case 5:
                    rowHeader = SoftpanelResources.Pilot;
                    break;
                case 6:
                    rowHeader = SoftpanelResources.Rds;
                    break;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Row Index of Result Summary Main table",false);
                    break;
            }
            return rowHeader;
        }

        /// <summary>
        /// Absolute deviation columns are always labelled in Hz, and relative ones always in dBFS,
        /// whatever the detector state.
        /// </summary>
        private string GetDeviationAbsUnitLabel()
        {
             return SoftpanelResources.Hz;
        }

        private string GetDeviationRelUnitLabel()
        {
            return SoftpanelResources.DBFS;
        }

        /// <summary>
        /// Reads the DetectorMetricState parameter on every label request. In Rms mode
        /// GetMpxTableRowHeader renames the second deviation band to an RMS ratio, and this
        /// column's unit switches from Hz to dB along with it.
        /// </summary>
        private string GetPkPkAbsUnitLabel()
        {
            IEnumParameter detectorMetricState = Data.SafeGet<IEnumParameter>("DetectorMetricState");
            if ((DetectorMetricState)detectorMetricState.Value == DetectorMetricState.Rms)
            {
                return SoftpanelResources.dBUnit;
            }
            return SoftpanelResources.Hz;
        }

        /// <summary>
        /// Same detector test as the absolute label: Rms shows dB, any other state shows dBFS.
        /// </summary>
        private string GetPkPkRelUnitLabel()
        {
            IEnumParameter detectorMetricState = Data.SafeGet<IEnumParameter>("DetectorMetricState");
            if ((DetectorMetricState)detectorMetricState.Value == DetectorMetricState.Rms)
			{
			return SoftpanelResources.dBUnit;
			}
            return SoftpanelResources.DBFS;
        }

        /// <summary>
        /// Modulation rate is always in Hz and SINAD always in dB.
        /// </summary>
        private string GetModRateUnitLabel()
        {
            return SoftpanelResources.Hz;
        }

        private string GetSinadUnitLabel()
        {
            return SoftpanelResources.dBUnit;
        }

        /// <summary>
        /// The THD unit follows the Distortion parameter: the dB display setting gives dB, and
        /// every other setting gives percent.
        /// </summary>
        private string GetThdUnitLabel()
        {
            IEnumParameter DistortionType = Data.SafeGet<IEnumParameter>("Distortion");
            if ((DistortionDisplay)DistortionType.Value == DistortionDisplay.dB)
            {
                return SoftpanelResources.dBUnit;
            }
            return SoftpanelResources.PercentUnit;
        }

        #endregion

        #region Config Left Carrier Metrics Table
        private void ConfigureLeftCarrierMetricsTable()
        {
            // Three fixed rows, with the header column and the value column both keyed by row
            // index.
            this.AddValue(new Keysight.XFramework.Presentation.LocalDataTable("LeftPreDemodTableResults") { RowCountFunction = () => 3 });

            this.LeftPreDemodTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("LeftPreDemodTableRowHeader") { GetFunction = i => 
            {
                // Rows 0 to 2 name the left-carrier metrics. Unlike GetRowHeaders, an out-of-range
                // index returns an empty string without asserting.
                switch (i)
                {
                    case 0:
                        return SoftpanelResources.Methods.LeftToRight();
                    case 1:
                        return SoftpanelResources.Methods.RfCarrierPower();
                    case 2:
                        return SoftpanelResources.Methods.StereoCarrierFreqError();
                    default:
                        return "";
                }} });
            // Values come from ADemodResultUtils for the same row index, so row i's name and value
            // must refer to the same metric there.
            this.LeftPreDemodTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("LeftPreDemodTableResultColumn") { GetFunction = i => { return ADemodResultUtils.GetLeftCarrierTableMetricsValues(i, Data, DemodType.FMStereo); } });

        }
        #endregion

        #region Config Right Carrier Metrics Table
        private void ConfigureRightCarrierMetricsTable()
        {
            // Mirrors the left table: three rows, a header column and a value column filled by
            // ADemodResultUtils.
            this.AddValue(new Keysight.XFramework.Presentation.LocalDataTable("RightPreDemodTableResults") { RowCountFunction = () => 3 });

            this.RightPreDemodTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("RightPreDemodTableRowHeader") { GetFunction = i => 
            {
                // Rows 0 to 2 name the right-carrier metrics, and any other index quietly yields
                // an empty string.
                switch (i)
                {
                    case 0:
                        return SoftpanelResources.Methods.MonoToStereo();
                    case 1:
                        return SoftpanelResources.Methods.RfCarrierFreqError();
                    case 2:
                        return SoftpanelResources.Methods.StereoCarrierPhaseError();
                    default:
                        return "";
                }
            } });
            this.RightPreDemodTableResults.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("RightPreDemodTableResultColumn") { GetFunction = i => { return ADemodResultUtils.GetRightCarrierTableMetricsValues(i, Data, DemodType.FMStereo); } });
        }
        #endregion
        /// <summary>
        /// Gives the three deviation band headers, choosing the text from the detector state stored
        /// in the "Metrics" results entry rather than from the DetectorMetricState parameter that
        /// the unit label methods read. If that entry is missing as an ADemodResults, it asserts
        /// and returns an empty string.
        /// </summary>
        private string GetMpxTableRowHeader(int rowIndex, IDataDictionary data)
        {
            string rowHeader = "";
            // The as-cast yields null when the entry is not an ADemodResults, which sends control
            // to the assert branch below.
            ADemodResults Metrics = data["Metrics"] as ADemodResults;
            if (Metrics != null)
            {
                // In Rms mode the rows read RMS, RMS ratio and ratio reference. For example, the
                // PkPkDevHeader band, which passes index 1, then shows the RMS ratio text.
                if (Metrics.Metrics.DetectorState == DetectorMetricState.Rms)
                {
                    switch (rowIndex)
                    {
                        case 0:
                            rowHeader = SoftpanelResources.Methods.RmsUpperCase();
                            break;
                        case 1:
                            rowHeader = SoftpanelResources.Methods.RMSRatio();
                            break;
                        case 2:
                            rowHeader = SoftpanelResources.Methods.RatioReference();
                            break;
                        default:
                            Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header on RightTable", false);
                            break;
                    }
                }
                else
                {
                    // For any other detector state the rows read Peak+, peak-to-peak average and
                    // RMS. An index outside 0 to 2 asserts and leaves the header empty in either
                    // mode.
                    switch (rowIndex)
                    {
                        case 0:
                            rowHeader = SoftpanelResources.Methods.PeakPlus();
                            break;
                        case 1:
                            rowHeader = SoftpanelResources.Methods.PeakToPeakAverage();
                            break;
                        case 2:
                            rowHeader = SoftpanelResources.Methods.RmsUpperCase();
                            break;
                        default:
                            Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header on RightTable", false);
                            break;
                    }
                }

            }
            else
            {
                Agilent.SA.Utils.AssertUtil.DebugAssert("Cannot get the result metrics from meas's data dictionary", false);
            }

            return rowHeader;
        }
        #endregion ConfigureMethods 
    }
}
