/*
 * Backs a code-domain metrics result view with small tables, each registered in Values under a
 * string key and read back by the properties below. Row counts and cells are delegates, so each
 * value is read from the measurement parameters in Data whenever the grid asks for it. Two of the
 * tables take their rows from lists that SetResults rebuilds. Initialize registers a
 * DependencyValue over Composite and SyncType whose ChangedAction is SetResults. The formatting
 * helpers turn doubles into two-decimal text with a unit, or "---", and build channel code labels
 * from code level, code index and segment number.
 */
using System.Collections.Generic;
using System.Linq;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;

using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    /// <summary>
    /// Ties this view model to CdpMetricsMsView.
    /// </summary>
    [View(typeof(CdpMetricsMsView))]
    public class CdpMetricsMsViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Looked up from Data on every access, so it always reflects the current parameter rather
        /// than a cached copy.
        /// </summary>
        private IEnumParameter SyncType
        {
            get { return Data.SafeGet<IEnumParameter>(NameStrings.SyncTypeMs); }
        }

        /// <summary>
        /// True only for the Dpcch and EDpcch sync types; every other sync-type value makes this
        /// false, and SetResults then sets IsSyncTypePrach to true.
        /// </summary>
        private bool IsSyncYtpeDpcchOrEDpcch
        {
            get
            {
                var isExist = (DemodSyncTypeMs)SyncType.Value == DemodSyncTypeMs.Dpcch
                              || (DemodSyncTypeMs)SyncType.Value == DemodSyncTypeMs.EDpcch;
                return isExist;
            }
        }

        /// <summary>
        /// Read from Data on every access, like SyncType; its Value picks which row set SetResults
        /// builds.
        /// </summary>
        private IBooleanParameter Composite
        {
            get { return Data.SafeGet<IBooleanParameter>(DisplayNameStrings.CodeDomainComposite); }
        }

        /// <summary>
        /// Written only in SetResults, which raises the change notification, so a binding sees it
        /// change only after that method has run.
        /// </summary>
        public bool IsCompositeOnAndSyncDpcchOrEDpcch { get; private set; }

        /// <summary>
        /// Set in SetResults as the negation of IsSyncYtpeDpcchOrEDpcch, so any sync type other
        /// than Dpcch or EDpcch counts here.
        /// </summary>
        public bool IsSyncTypePrach { get; private set; }

        /// <summary>
        /// These CdpMetrics accessors return the same objects as the same-keyed properties further
        /// down; the casts only work after the matching AddValue call in a Configure method has
        /// registered the key.
        /// </summary>
        public LocalDataTable CdpMetricsTopLeftResult
        {
            get { return (LocalDataTable) Values["TopLeftResult"]; }
        }

        public LocalDataTable CdpMetricsTopRightResult
        {
            get { return (LocalDataTable) Values["TopRightResult"]; }
        }

        public LocalDataTable CdpMetricsMiddleLeftResult
        {
            get { return (LocalDataTable) Values["MiddleLeftResult"]; }
        }

        public LocalDataTable CdpMetricsDpdchBetaResult
        {
            get { return (LocalDataTable) Values["DpdchBetaResult"]; }
        }

        public LocalDataTable CdpMetricsEDpcchBetaResult
        {
            get { return (LocalDataTable) Values["EDpcchBetaResult"]; }
        }

        public LocalDataTable CdpMetricsEDpdchBetaResult
        {
            get { return (LocalDataTable) Values["EDpdchBetaResult"]; }
        }

        public LocalDataTable CdpMetricsPreambleSignatureResult
        {
            get { return (LocalDataTable) Values["PreambleSignatureResult"]; }
        }


        #region Variables for Result Table
        /// <summary>
        /// These start empty, so the top-right and middle-left tables report zero rows until
        /// SetResults has run. SetResults replaces each list with a new one rather than editing it,
        /// so a delegate always indexes one whole list.
        /// </summary>
        private List<ResultItem> _topRightTableList = new List<ResultItem>();
        private List<ResultItem> _middleLeftTableList = new List<ResultItem>();
        #endregion

        #region MEAS RESULTS

        /// <summary>
        /// Initialize runs here only when the instance is exactly this type; for a derived type
        /// this constructor skips it.
        /// </summary>
        public CdpMetricsMsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(CdpMetricsMsViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Configures all result tables and the dependency that rebuilds the condition-dependent results
        /// </summary>
        protected  void Initialize()
        {
            // Base setup runs before any table or dependency is added through AddValue.
            base.Initialize();
            
            // Each Configure method registers one table, and sometimes a header string, under a
            // fixed key before filling its columns through the matching accessor.
            ConfigureTopLeftTable();
            ConfigureMiddleLeftTable();
            ConfigureTopRightTable();
            ConfigureDpdchBetaTable();
            ConfigureEDpcchBetaTable();
            ConfigureEDpdchBetaTable();
            ConfigurePreambleSignatureTable();

            // SetResults is attached as ChangedAction here, with Composite and SyncType as the
            // dependency's inputs; it is the only place that fills the two row lists.
            AddValue(new DependencyValue(Data, "ResultListDependency", Composite, SyncType)
            {
                ChangedAction = SetResults
            });

            // The view is marked as not navigable.
            Navigable.Value = false;
        }

        /// <summary>
        /// Exposes the dependency registered in Initialize under the same key.
        /// </summary>
        public DependencyValue ResultListDependency
        {
            get { return (DependencyValue) Values["ResultListDependency"]; }
        }

        public LocalDataTable TopLeftResult
        {
            get { return (LocalDataTable) Values["TopLeftResult"]; }
        }

        public LocalDataTable MiddleLeftResult
        {
            get { return (LocalDataTable) Values["MiddleLeftResult"]; }
        }

        public LocalDataTable TopRightResult
        {
            get { return (LocalDataTable) Values["TopRightResult"]; }
        }

        public LocalDataTable DpdchBetaResult
        {
            get { return (LocalDataTable) Values["DpdchBetaResult"]; }
        }

        public LocalStringValue DpdchBetaResultHeader
        {
            get { return (LocalStringValue) Values["DpdchBetaResultHeader"]; }
        }

        public LocalDataTable EDpcchBetaResult
        {
            get { return (LocalDataTable) Values["EDpcchBetaResult"]; }
        }

        public LocalDataTable EDpdchBetaResult
        {
            get { return (LocalDataTable) Values["EDpdchBetaResult"]; }
        }

        public LocalStringValue EDpdchBetaResultHeader
        {
            get { return (LocalStringValue) Values["EDpdchBetaResultHeader"]; }
        }

        public LocalDataTable PreambleSignatureResult
        {
            get { return (LocalDataTable) Values["PreambleSignatureResult"]; }
        }

        /// <summary>
        /// Set measurement results that changes according to specific conditions. (Activate composite mode or change sync type)
        /// </summary>
        private void SetResults()
        {
            #region Set Top Right Result

            // Picks one of four row layouts from Composite and the sync type. For example,
            // Composite on with Dpcch sync gives 5 top-right rows and 4 middle-left rows, while
            // Composite off with any other sync type gives 4 top-right rows and 1 middle-left row.
            if (Composite.Value)
            {
                // Each row pairs a title delegate with a result delegate. The values are read only
                // when the table cell asks for them, and the unit is re-chosen each time through
                // SetMeasResultUnit.
                _topRightTableList = new List<ResultItem>
                {
                    new ResultItem(SoftpanelResources.Methods.IAvgActiveCh, 
                        () => GetFormattedResult(NameStrings.SresIChanAvgActivePower, SetMeasResultUnit())),
                    new ResultItem(SoftpanelResources.Methods.IMaxInactiveCh, 
                        () => GetFormattedResult(NameStrings.SresIChanMaxInactivePower, SetMeasResultUnit())),
                    new ResultItem(SoftpanelResources.Methods.QAvgActiveCh, 
                        () => GetFormattedResult(NameStrings.SresQChanAvgActivePower, SetMeasResultUnit())),
                    new ResultItem(SoftpanelResources.Methods.QMaxInactiveCh, 
                        () => GetFormattedResult(NameStrings.SresQChanMaxInactivePower, SetMeasResultUnit())),
                    new ResultItem(SoftpanelResources.Methods.NumberOfActiveCh, 
                        () => Data.SafeGet<IIntParameter>(NameStrings.SresNumOfActiveChannel).Value.ToString())
                };

                if (IsSyncYtpeDpcchOrEDpcch)
                {
                    // For Dpcch and EDpcch sync, the rows use DPCCH and HS-DPCCH titles. The
                    // HS-DPCCH row passes segment 0, an empty prefix and a phase-text key, so its
                    // I/Q label comes from a string parameter instead of the segment number.
                    _middleLeftTableList = new List<ResultItem>
                    {
                        new ResultItem(SoftpanelResources.Methods.TotalActiveCh, 
                            () => GetFormattedResult(NameStrings.SresTotalActivePower, SetMeasResultUnit())),
                        new ResultItem(SoftpanelResources.Methods.DpcchPower, 
                            () => GetFormattedResult(NameStrings.SresDpcchPower, SetMeasResultUnit())),
                        new ResultItem(SoftpanelResources.Methods.DpcchBeta, 
                            () => GetFormattedResult(NameStrings.SresDpcchBetaMeasured)),
                        new ResultItem(SoftpanelResources.Methods.HsDpcchBeta, 
                            () => GetChannelInfoText(NameStrings.SresHsDpcchBetaMeasured,
                                NameStrings.SresHsDpcchCodeLevel, NameStrings.SresHsDpcchCodeIndex,
                                0, "", NameStrings.SresHsDpcchCodeIqPhase))
                    };
                }
                else
                {
                    // For other sync types, the same power and beta keys appear under control-part
                    // and data-part titles, and the last row shows DPDCH beta 1 in place of
                    // HS-DPCCH.
                    _middleLeftTableList = new List<ResultItem>
                    {
                        new ResultItem(SoftpanelResources.Methods.TotalActiveCh, 
                            () => GetFormattedResult(NameStrings.SresTotalActivePower, SetMeasResultUnit())),
                        new ResultItem(SoftpanelResources.Methods.ControlPartPower, 
                            () => GetFormattedResult(NameStrings.SresDpcchPower, SetMeasResultUnit())),
                        new ResultItem(SoftpanelResources.Methods.ControlPartBeta, 
                            () => GetFormattedResult(NameStrings.SresDpcchBetaMeasured)),
                        new ResultItem(SoftpanelResources.Methods.DataPartBeta, 
                            () => GetFormattedResult(NameStrings.SresDpdchBeta1Measured))
                    };
                }

            }
            else
            {
                // Without Composite, the Max rows read the same MaxInactive keys and the Avg rows
                // read the same AvgActive keys that the composite layout uses, under different
                // titles.
                _topRightTableList = new List<ResultItem>
                {
                    new ResultItem(SoftpanelResources.Methods.IMaxCh, 
                        () => GetFormattedResult(NameStrings.SresIChanMaxInactivePower, SetMeasResultUnit())),
                    new ResultItem(SoftpanelResources.Methods.IAvgCh, 
                        () => GetFormattedResult(NameStrings.SresIChanAvgActivePower, SetMeasResultUnit())),
                    new ResultItem(SoftpanelResources.Methods.QMaxCh, 
                        () => GetFormattedResult(NameStrings.SresQChanMaxInactivePower, SetMeasResultUnit())),
                    new ResultItem(SoftpanelResources.Methods.QAvgCh, 
                        () => GetFormattedResult(NameStrings.SresQChanAvgActivePower, SetMeasResultUnit()))
                };

                if (IsSyncYtpeDpcchOrEDpcch)
                {
                    // Without Composite, only the DPCCH power row remains; its title depends on
                    // the sync type.
                    _middleLeftTableList = new List<ResultItem>
                    {
                        new ResultItem(SoftpanelResources.Methods.DpcchPower, 
                            () => GetFormattedResult(NameStrings.SresDpcchPower, SetMeasResultUnit()))
                    };
                }
                else
                {
                    _middleLeftTableList = new List<ResultItem>
                    {
                        new ResultItem(SoftpanelResources.Methods.ControlPartPower, 
                            () => GetFormattedResult(NameStrings.SresDpcchPower, SetMeasResultUnit()))
                    };
                }
            }

            #endregion

            // The flags are derived after the lists so that both describe the same Composite and
            // SyncType values.
            IsCompositeOnAndSyncDpcchOrEDpcch = Composite.Value && IsSyncYtpeDpcchOrEDpcch;
            IsSyncTypePrach = !IsSyncYtpeDpcchOrEDpcch;

            // The notifications let bindings on these flags refresh. The table lists themselves
            // raise no notification here.
            NotifyOfPropertyChange(() => IsCompositeOnAndSyncDpcchOrEDpcch);
            NotifyOfPropertyChange(() => IsSyncTypePrach);
        }

        /// <summary>
        /// Configure the table for total power 
        /// </summary>
        private void ConfigureTopLeftTable()
        {
            // Always one row, so the delegates ignore the row index i.
            AddValue(new LocalDataTable("TopLeftResult") {RowCountFunction = () => 1});

            CdpMetricsTopLeftResult.AddColumn(new TableResultColumn("TopLeftRowHeader")
            {
                GetFunction = i => SoftpanelResources.Methods.TotalPower()
            });
            // The unit is fixed at dBm here, whatever the measurement type, unlike the rows that
            // call SetMeasResultUnit.
            CdpMetricsTopLeftResult.AddColumn(new TableResultColumn("TopLeftResultColumn")
            {
                GetFunction = i => GetFormattedResult(NameStrings.SresTotalPowerByCdp, " dBm")
            });
        }

        /// <summary>
        /// Configure the middle left table that has different title depending on condition. (Changed according to sync type or composite)
        /// </summary>
        private void ConfigureMiddleLeftTable()
        {
            // The row count is re-evaluated against whichever list SetResults last assigned.
            AddValue(new LocalDataTable("MiddleLeftResult") { RowCountFunction = () => _middleLeftTableList.Count });
         
            // The cell delegates index the current list by row, so they stay in range only while i
            // is below the list's Count.
            CdpMetricsMiddleLeftResult.AddColumn(new TableResultColumn("MiddleLeftResultRowHeader")
            {
                GetFunction = i => _middleLeftTableList[i].TitleFunc()
            });
            // The result delegate stored in the row item is called each time the cell is read.
            CdpMetricsMiddleLeftResult.AddColumn(new TableResultColumn("MiddleLeftResultColumn")
            {
                GetFunction = i => _middleLeftTableList[i].ResultFunc()
            });
        }

        /// <summary>
        /// Configure the top right table that has different title depending on composite.
        /// </summary>
        private void ConfigureTopRightTable()
        {
            // Same pattern as the middle-left table, backed by _topRightTableList.
            AddValue(new LocalDataTable("TopRightResult") { RowCountFunction = () => _topRightTableList.Count});

            // The title comes from the row item's TitleFunc, so it changes with the layout
            // SetResults chose.
            CdpMetricsTopRightResult.AddColumn(new TableResultColumn("TopRightRowHeader")
            {
                GetFunction = i => _topRightTableList[i].TitleFunc()
            });
            CdpMetricsTopRightResult.AddColumn(new TableResultColumn("TopRightResultColumn")
            {
                GetFunction = i => _topRightTableList[i].ResultFunc()
            });
        }
     
        /// <summary>
        /// Configure the down middle table which shows dpdch beta 1-6
        /// </summary>
        private void ConfigureDpdchBetaTable()
        {
            // Two rows by three columns. Row 0 shows #1, #5, #3 and row 1 shows #2, #6, #4, each
            // cell choosing its keys by whether i is 0.
            AddValue(new LocalDataTable("DpdchBetaResult"){ RowCountFunction = () => 2 });

            // The header text is set once here and is not touched by SetResults.
            var dpdchBetaResultHeader = new LocalStringValue("DpdchBetaResultHeader")
            {
                Value = SoftpanelResources.DpdchBeta
            };
            AddValue(dpdchBetaResultHeader);

            CdpMetricsDpdchBetaResult.AddColumn(new TableResultColumn("DpdchBetaResultColumn1")
            {
                GetFunction = i => i == 0
                    ? GetChannelInfoText(NameStrings.SresDpdchBeta1Measured, NameStrings.SresDpdch1CodeLevel,
                        NameStrings.SresDpdch1CodeIndex, 1, "#1: ")
                    : GetChannelInfoText(NameStrings.SresDpdchBeta2Measured, NameStrings.SresDpdch2CodeLevel,
                        NameStrings.SresDpdch2CodeIndex, 5, "#2: ")
            });
            CdpMetricsDpdchBetaResult.AddColumn(new TableResultColumn("DpdchBetaResultColumn2")
            {
                GetFunction = i => i == 0
                    ? GetChannelInfoText(NameStrings.SresDpdchBeta5Measured, NameStrings.SresDpdch5CodeLevel,
                        NameStrings.SresDpdch5CodeIndex, 2, "#5: ")
                    : GetChannelInfoText(NameStrings.SresDpdchBeta6Measured, NameStrings.SresDpdch6CodeLevel,
                        NameStrings.SresDpdch6CodeIndex, 6, "#6: ")
            });
            CdpMetricsDpdchBetaResult.AddColumn(new TableResultColumn("DpdchBetaResultColumn3")
            {
                GetFunction = i => i == 0
                    ? GetChannelInfoText(NameStrings.SresDpdchBeta3Measured, NameStrings.SresDpdch3CodeLevel,
                        NameStrings.SresDpdch3CodeIndex, 3, "#3: ")
                    : GetChannelInfoText(NameStrings.SresDpdchBeta4Measured, NameStrings.SresDpdch4CodeLevel,
                        NameStrings.SresDpdch4CodeIndex, 7, "#4: ")
            });
        }

        /// <summary>
        /// Configure EDPCCH Beta table
        /// </summary>
        private void ConfigureEDpcchBetaTable()
        {
            // A single fixed row, so i is unused.
            AddValue(new LocalDataTable("EDpcchBetaResult") { RowCountFunction = () => 1 });

            CdpMetricsEDpcchBetaResult.AddColumn(new TableResultColumn("EDpcchBetaResultRowHeader")
            {
                GetFunction = i => SoftpanelResources.Methods.EDpcchBeta()
            });
            CdpMetricsEDpcchBetaResult.AddColumn(new TableResultColumn("EDpcchBetaResultColumn")
            {
                GetFunction = i => GetFormattedResult(NameStrings.SresEDpcchBetaMeasured)
            });
        }

        /// <summary>
        /// Configure the table for EDPdch that has two rows.
        /// </summary>
        private void ConfigureEDpdchBetaTable()
        {
            // Two rows by two columns with an empty prefix. Row 0 uses segments 1 and 2, which are
            // labelled I; row 1 uses segments 5 and 6, which are labelled Q.
            AddValue(new LocalDataTable("EDpdchBetaResult") { RowCountFunction = () => 2 });

            var eDpdchBetaResultHeader = new LocalStringValue("EDpdchBetaResultHeader")
            {
                Value = SoftpanelResources.EDpdchBeta
            };
            AddValue(eDpdchBetaResultHeader);

            CdpMetricsEDpdchBetaResult.AddColumn(new TableResultColumn("EDpdchBetaResultColumn1")
            {
                GetFunction = i => i == 0
                    ? GetChannelInfoText(NameStrings.SresEDpdch1IBetaMeasured, NameStrings.SresEDpdch1ICodeLevel,
                        NameStrings.SresEDpdch1ICodeIndex, 1, "")
                    : GetChannelInfoText(NameStrings.SresEDpdch1QBetaMeasured, NameStrings.SresEDpdch1QCodeLevel,
                        NameStrings.SresEDpdch1QCodeIndex, 5, "")
            });
            CdpMetricsEDpdchBetaResult.AddColumn(new TableResultColumn("EDpdchBetaResultColumn2")
            {
                GetFunction = i => i == 0
                    ? GetChannelInfoText(NameStrings.SresEDpdch2IBetaMeasured, NameStrings.SresEDpdch2ICodeLevel,
                        NameStrings.SresEDpdch2ICodeIndex, 2, "")
                    : GetChannelInfoText(NameStrings.SresEDpdch2QBetaMeasured, NameStrings.SresEDpdch2QCodeLevel,
                        NameStrings.SresEDpdch2QCodeIndex, 6, "")
            });
        }

        /// <summary>
        /// Configure Preamble signature table
        /// </summary>
        private void ConfigurePreambleSignatureTable()
        {
            // A single fixed row showing the PRACH preamble signature.
            AddValue(new LocalDataTable("PreambleSignatureResult") { RowCountFunction = () => 1 });

            CdpMetricsPreambleSignatureResult.AddColumn(new TableResultColumn("PreambleSignatureResultRowHeader")
            {
                GetFunction = i => SoftpanelResources.Methods.PreambleSignatureLong()
            });

            CdpMetricsPreambleSignatureResult.AddColumn(new TableResultColumn("PreambleSignatureResultColumn")
            {
                GetFunction = i => Data.SafeGet<IIntParameter>(NameStrings.SresPrachPreambleSignature).Value.ToString()
            });
        }

        /// <summary>
        /// Format a string from a measurement that has a double type value
        /// </summary>
        /// <param name="key">a name of measurement in CodeDomain measurements</param>
        /// <param name="unit">a unit of a measurement value. Default value is empty. To change the value, set a parameter</param>
        /// <returns>a string of the measurement value</returns>
        private string GetFormattedResult(string key, string unit = "")
        {
            // Reads the double parameter named by key every time a cell asks for it.
            var value = Data.SafeGet<IDoubleParameter>(key).Value;

            // Values above -999 are shown with two decimals, so -12.345 with " dBm" becomes
            // "-12.35 dBm". A value of -999 or less, including exactly -999, gives "---" with no
            // unit. The decimal separator follows the current culture.
            return value > -999 ? $"{value:f2}" + unit : "---";
        }

        /// <summary>
        /// Specify measurement result unit either dbm or dbc
        /// </summary>
        /// <returns>
        /// dBm or dBc
        /// </returns>
        private string SetMeasResultUnit()
        {
            // Any measurement type other than Relative yields " dBm"; only Relative yields " dBc".
            // The leading space is part of the returned unit.
            return (MeasResultsType)Data.SafeGet<IEnumParameter>(NameStrings.MeasType).Value != MeasResultsType.Relative ?
                " dBm" :
                " dBc";
        }

        /// <summary>
        /// Make a string that shows information about i or q channel
        /// ex) S1 (x) : I : 000.00 dbc
        /// </summary>
        /// <param name="resultKey">a name of measurement result that has double value</param>
        /// <param name="codeLevelKey">a name of measurement result that has int value and denotes code level</param>
        /// <param name="codeIndexKey">a name of measurement result that has int value and denotes code index</param>
        /// <param name="segmentIndex">a segment number</param>
        /// <param name="prefix">a prefix that is added to the beginning of a string</param>
        /// <param name="iqPhaseTextKey">iphase or I-Q mux phase text. Default value is null. If the value of this parameter is not specified, default result(i or q based on sxxx) is returned </param>
        /// <returns>string of result value</returns>
        private string GetChannelInfoText(string resultKey, string codeLevelKey, string codeIndexKey, int segmentIndex,
            string prefix, string iqPhaseTextKey = null)
        {
            // Code level and code index are read as int parameters for validity checks and for the
            // label.
            var codeLevel = Data.SafeGet<IIntParameter>(codeLevelKey).Value;
            var codeIndex = Data.SafeGet<IIntParameter>(codeIndexKey).Value;

            //S1 ~ S4 : I, S5 ~ S8 : Q
            var iQPhaseText = iqPhaseTextKey != null
                ? Data.SafeGet<IStringParameter>(iqPhaseTextKey).Value
                : (segmentIndex < 4 ? "I" : "Q");

            // The code label is built only when the level is positive and both the index and the
            // segment are non-negative. Otherwise it falls back to "C-(-):-: ".
            var codeInfoText = (codeLevel > 0 && codeIndex >= 0 && segmentIndex >= 0)
                ? "C" + codeLevel + "(" + codeIndex + ")" + ":" + iQPhaseText + ": "
                : "C-(-):-: ";

            // Example: prefix "#1: ", level 4, index 2, segment 1 and a value of 0.531 give "#1:
            // C4(2):I: 0.53". The value is formatted without a unit, and a value of -999 or less
            // still shows "---" after the label.
            return prefix + codeInfoText + GetFormattedResult(resultKey);
        }

        #endregion
    }
}
