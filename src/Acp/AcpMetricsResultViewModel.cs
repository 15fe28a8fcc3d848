/*
 * A view model that shows ACP numeric results as two tables: a fixed two-row total power table and
 * an offset table with one row per offset result. Cells are filled on demand by lambdas that read
 * the shared _acpResultsHolder, which the offset table re-fetches from the measurement through
 * UpdateResultSource. Offset rows list the outer offsets first and, when the power result
 * selection is Both, the inner offsets after them. Each row accessor maps a row index onto the
 * right array using the outer array's length. The measurement type parameter picks total power or
 * PSD values and units, and a failed limit test shows as a red "F".
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Acpr;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using System.Windows.Media;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Acp
{
    [ViewAttribute(typeof(AcpMetricsResultView))]
    public class AcpMetricsResultViewModel : ResultViewModelEx
    {
        #region Fields

        /// <summary>
        /// Shared by every offset-table cell lambda and by GetRowCount; it is set in Initialize and
        /// replaced whenever the offset table's UpdateResultSource runs, so cells always read the
        /// latest fetched holder.
        /// </summary>
        private IAcpResultsHolder _acpResultsHolder;

        #endregion Fields

        #region Constructor

        public AcpMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
           : base(viewData, parent, locator, serviceContext)
        {
            ResultName = "Numeric";
            // Initialize runs here only when the runtime type is exactly this class, so
            // constructing a derived type skips it.
            if (GetType() == typeof(AcpMetricsResultViewModel))
            {
                Initialize();
            }
        }

        #endregion Constructor
        #region Initialization

        private void Initialize()
        {
            // The base setup runs before the title, name and tables are configured.
            base.Initialize();

            // The title is wrapped in a lambda, so it is rebuilt each time the label is read
            // rather than fixed at construction.
            WindowTitle.LabelFunc = () => { return GetWindowTitle(SoftpanelResources.Methods.Metrics); };
            Name.GetFunction = SoftpanelResources.Methods.Metrics;

            ConfigureTotalPowerResultsTable();

            // The holder is fetched after the total power table but before the offset table, whose
            // row count and cells dereference it.
            _acpResultsHolder = Measurement.GetInterface<IAcpTraceAndNumericResults>().AcpResults;

            ConfigureOffsetsTable();
        }

        private void ConfigureTotalPowerResultsTable()
        {
            // The parameter object is captured once, but its Value is cast inside each cell
            // lambda, so a change of measurement type shows up without rebuilding the table.
            var measType = Data.SafeGet<IEnumParameter>("AcpMeasurementType");

            // The row count is fixed at 2; each row's header and value come from AcpResultUtils,
            // keyed by the row index.
            AddValue(new LocalDataTable("TotalPowerResults")
            {
                RowCountFunction = () => { return 2; }
            });

            TotalPowerResults.AddColumn(new TableResultColumn("TotalPowerHeader")
            {
                GetFunction = (i) => { return AcpResultUtils.GetTotalPowerHeader(i); }
            });
            TotalPowerResults.AddColumn(new TableResultColumn("TotalPower")
            {
                GetFunction = (i) => { return AcpResultUtils.GetTotalPower(i, Measurement, (MeasurementType)measType.Value, true); }
            });
        }

        #endregion Initialization

        #region Properties

        public LocalDataTable TotalPowerResults { get { return (LocalDataTable)Values["TotalPowerResults"]; } }

        public LocalDataTable OffsetResults { get { return (LocalDataTable)Values["OffsetResults"]; } }

        public DependencyValue OnPowerResultChanged { get { return (DependencyValue)Values["OnPowerResultChanged"]; } }

        #endregion

        #region Table Handling

        private void ConfigureOffsetsTable()
        {
            // One brush is shared by both pass/fail columns; cells that pass get a null style
            // instead.
            var testFailColor = Brushes.Red;
            var measType = Data.SafeGet<IEnumParameter>("AcpMeasurementType");

            // Row count and cell values are lambdas evaluated by the table, so they reflect
            // whatever holder UpdateResultSource last stored.
            AddValue(new LocalDataTable("OffsetResults")
            {
                RowCountFunction = () => { return GetRowCount(); },
                UpdateResultSource = () =>
               {
                   _acpResultsHolder = Measurement.GetInterface<IAcpTraceAndNumericResults>().AcpResults;
               }
            });

            OffsetResults.AddColumn(new TableResultColumn("OffsetIndex") { GetFunction = (i) => { return GetOffsetIndex(i); } });

            OffsetResults.AddBand(new TableBand("OffsetIndexBand") { LabelFunction = () => { return string.Empty; } });
            OffsetResults.AddBand(new TableBand("OffsetParamBand") { LabelFunction = () => { return string.Empty; } });
            OffsetResults.AddBand(new TableBand("ACPBand") { LabelFunction = SoftpanelResources.Methods.ACP });
            OffsetResults.AddBand(new TableBand("RefCarrierBand") { LabelFunction = SoftpanelResources.Methods.RefCarrier });
            OffsetResults.AddBand(new TableBand("LowerHeaderBand") { LabelFunction = SoftpanelResources.Methods.Lower });
            OffsetResults.AddBand(new TableBand("UpperHeaderBand") { LabelFunction = SoftpanelResources.Methods.Upper });

            OffsetResults.AddColumn(new TableResultColumn("OffsetFreq") { LabelFunction = SoftpanelResources.Methods.OffsFreq, GetFunction = (i) => { return GetOffsetFrequency(i); } });
            OffsetResults.AddColumn(new TableResultColumn("OffsetIntegBW") { LabelFunction = SoftpanelResources.Methods.IntegBw, GetFunction = (i) => { return GetOffsetIntegBw(i); } });

            // Like measType, the PSD unit is read on each evaluation, so labels and reference
            // power values follow unit changes.
            var psdUnit = Data.SafeGet<IEnumParameter>("PSD Unit");

            OffsetResults.AddColumn(new TableResultColumn("LowerRelResult")
            {
                LabelFunction = () => { return GetOffsetRelLabel((MeasurementType)measType.Value); },
                GetFunction = (i) => { return GetAllLowerRelResults((MeasurementType)measType.Value, i); }
            });
            OffsetResults.AddColumn(new TableResultColumn("LowerAbsResult")
            {
                LabelFunction = () => { return GetOffsetAbsLabel((MeasurementType)measType.Value, (PowerSpectralDensityUnit)psdUnit.Value); },
                GetFunction = (i) => { return GetAllLowerAbsResults((MeasurementType)measType.Value, i); }
            });
            // The cell shows "F" and the red brush only when LowerLimitTestFail is true; otherwise
            // the text is empty and no style is applied.
            OffsetResults.AddColumn(new TableResultColumn("LowerPassFail")
            {
                LabelFunction = () => { return string.Empty; },
                GetFunction = (i) => { return LowerLimitTestFail(i) ? "F" : ""; },
                StyleFunc = (i) => { return LowerLimitTestFail(i) ? testFailColor : null; } // Maps result state to style
            });
            // Shares its label with the absolute result column, so both switch together between
            // dBm and the two-line PSD unit labels.
            OffsetResults.AddColumn(new TableResultColumn("LowerRefPower")
            {
                LabelFunction = () => { return GetOffsetAbsLabel((MeasurementType)measType.Value, (PowerSpectralDensityUnit)psdUnit.Value); },
                GetFunction = (i) => { return GetAllLowerRefPowerResults((MeasurementType)measType.Value, (PowerSpectralDensityUnit)psdUnit.Value, i); }
            });
            OffsetResults.AddColumn(new TableResultColumn("LowerCarrIndicies") { LabelFunction = SoftpanelResources.Methods.CarNumber, GetFunction = (i) => { return GetLowerCarrIndicies(i); } });

            OffsetResults.AddColumn(new TableResultColumn("UpperRelResult")
            {
                LabelFunction = () => { return GetOffsetRelLabel((MeasurementType)measType.Value); },
                GetFunction = (i) => { return GetAllUpperRelResults((MeasurementType)measType.Value, i); }
            });
            OffsetResults.AddColumn(new TableResultColumn("UpperAbsResult")
            {
                LabelFunction = () => { return GetOffsetAbsLabel((MeasurementType)measType.Value, (PowerSpectralDensityUnit)psdUnit.Value); },
                GetFunction = (i) => { return GetAllUpperAbsResults((MeasurementType)measType.Value, i); }
            });
            // Mirrors the lower pass/fail column, but reads the upper test result through
            // UpperLimitTestFail.
            OffsetResults.AddColumn(new TableResultColumn("UpperPassFail")
            {
                LabelFunction = () => { return string.Empty; },
                GetFunction = (i) => { return UpperLimitTestFail(i) ? "F" : ""; },
                StyleFunc = (i) => { return UpperLimitTestFail(i) ? testFailColor : null; } // Maps result state to style
            });
            OffsetResults.AddColumn(new TableResultColumn("UpperRefPower")
            {
                LabelFunction = () => { return GetOffsetAbsLabel((MeasurementType)measType.Value, (PowerSpectralDensityUnit)psdUnit.Value); },
                GetFunction = (i) => { return GetAllUpperRefPowerResults((MeasurementType)measType.Value, (PowerSpectralDensityUnit)psdUnit.Value, i); }
            });
            OffsetResults.AddColumn(new TableResultColumn("UpperCarrIndicies") { LabelFunction = SoftpanelResources.Methods.CarNumber, GetFunction = (i) => { return GetUpperCarrIndicies(i); } });

            OffsetResults.AddBand(new TableBand("FilterBand") { LabelFunction = () => { return string.Empty; } });
            OffsetResults.AddColumn(new TableResultColumn("Filter") { LabelFunction = SoftpanelResources.Methods.Filter, GetFunction = (i) => { return GetOffsetFilter(i); } });

            // The inner-type band, the visibility dependency and the InnerType column exist only
            // when the data has a PowerResultSelection parameter; without it the table has no
            // inner rows.
            if (Data.Contains("PowerResultSelection"))
            {
                OffsetResults.AddBand(new TableBand("InnerTypeBand") { LabelFunction = () => { return string.Empty; } });

                var powerResultSelection = Data.SafeGet<IEnumParameter>("PowerResultSelection");
                // The dependency tracks powerResultSelection, and its ChangedAction shows the
                // InnerType column only when GetInnerTypeVisiblity returns true, that is, for
                // Both.
                AddValue(new DependencyValue(Data, "OnPowerResultChanged", true, powerResultSelection)
                {
                    ChangedAction = () =>
                    {
                        OffsetResults.Columns["InnerType"].IsVisible = GetInnerTypeVisiblity(powerResultSelection);
                    }
                });
                OffsetResults.AddColumn(new TableResultColumn("InnerType") { LabelFunction = SoftpanelResources.Methods.Type, GetFunction = (i) => { return GetOffsetInnerType(i); } });

            }
        }

        /// <summary>
        /// Returns 0 when AcpResultUtils reports no offset results. Inner rows are counted only
        /// under Both. With 3 outer and 2 inner results, Both gives 5 rows; Normal, or no selection
        /// parameter, gives 3.
        /// </summary>
        private int GetRowCount()
        {
            int rowCounter = 0;
            if (AcpResultUtils.IsOffsetResultAvailable(_acpResultsHolder))
            {
                rowCounter = _acpResultsHolder.OffsetResults.Length;

                if (Data.Contains("PowerResultSelection"))
                {
                    IEnumParameter powerResultSelection = Data.SafeGet<IEnumParameter>("PowerResultSelection");
                    rowCounter = ((McPowerResultsSelection)powerResultSelection.Value == McPowerResultsSelection.McPowerResultsSelection_Both) ?
                        _acpResultsHolder.OffsetResults.Length + _acpResultsHolder.InnerOffsetResults.Length :
                        _acpResultsHolder.OffsetResults.Length;
                }
            }
            return rowCounter;
        }

        /// <summary>
        /// Builds the row label. Under Both, outer rows get an "Outer " prefix; rows past the outer
        /// array are rebased and get an "Inner " prefix. With 3 outer results, row 4 becomes index
        /// 1 with the inner prefix. Without the selection parameter the index is passed on
        /// unchanged with no prefix.
        /// </summary>
        private string GetOffsetIndex(int index)
        {
            var value = string.Empty;
            var outerLength = _acpResultsHolder.OffsetResults.Length;
            if (Data.Contains("PowerResultSelection"))
            {
                IEnumParameter powerResultSelection = Data.SafeGet<IEnumParameter>("PowerResultSelection");
                value = ((McPowerResultsSelection)powerResultSelection.Value == McPowerResultsSelection.McPowerResultsSelection_Both) ? 
                    SoftpanelResources.Outer + " " : "";

                // Both conditions are equivalent, since IsInnerOffsetResults is index >=
                // outerLength; the subtraction makes inner rows start again from 0.
                if (IsInnerOffsetResults(index) && index >= outerLength)
                {
                    index -= outerLength;
                    value = ((McPowerResultsSelection)powerResultSelection.Value == McPowerResultsSelection.McPowerResultsSelection_Both) ?
                    SoftpanelResources.Inner + " " : "";
                }
            }
            return value + ConversionUtils.ConvertIndexNumberToColumnName(index);
        }

        /// <summary>
        /// Like every per-row accessor below, this returns an empty string for indices outside the
        /// combined outer-plus-inner range. Otherwise it reads outer results directly and inner
        /// results at index - outerLength.
        /// </summary>
        private string GetOffsetFrequency(int index)
        {
            var result = string.Empty;
            if (IsResultIndexWithinTheRange(index))
            {
                int outerLength = _acpResultsHolder.OffsetResults.Length;
                double frequency = IsInnerOffsetResults(index) ?
                    _acpResultsHolder.InnerOffsetResults[index - outerLength].OffsetFrequency :
                    _acpResultsHolder.OffsetResults[index].OffsetFrequency;

                // Frequency values are formatted with a unit derived from the value itself.
                result = GetFormattedFrequencyResult(frequency);
            }
            return result;
        }

        /// <summary>
        /// The integration bandwidth uses the same frequency formatting as the offset frequency.
        /// </summary>
        private string GetOffsetIntegBw(int index)
        {
            var result = string.Empty;
            if (IsResultIndexWithinTheRange(index))
            {
                int outerLength = _acpResultsHolder.OffsetResults.Length;
                double intBw = IsInnerOffsetResults(index) ?
                    _acpResultsHolder.InnerOffsetResults[index - outerLength].IntegBw :
                    _acpResultsHolder.OffsetResults[index].IntegBw;

                result = GetFormattedFrequencyResult(intBw);
            }
            return result;
        }

        /// <summary>
        /// The relative value is dBc under total power and the relative PSD in dB otherwise;
        /// GetLowerRelResult makes that choice.
        /// </summary>
        private string GetAllLowerRelResults(MeasurementType measType, int index)
        {
            var result = string.Empty;
            if (IsResultIndexWithinTheRange(index))
            {
                int outerLength = _acpResultsHolder.OffsetResults.Length;
                result = IsInnerOffsetResults(index) ?
                    GetLowerRelResult(measType, _acpResultsHolder.InnerOffsetResults[index - outerLength]) :
                    GetLowerRelResult(measType, _acpResultsHolder.OffsetResults[index]);
            }
            return result;
        }

        private string GetAllLowerAbsResults(MeasurementType measType, int index)
        {
            var result = string.Empty;
            if (IsResultIndexWithinTheRange(index))
            {
                int outerLength = _acpResultsHolder.OffsetResults.Length;
                result = IsInnerOffsetResults(index) ?
                    GetLowerAbsResult(measType, _acpResultsHolder.InnerOffsetResults[index - outerLength]) :
                    GetLowerAbsResult(measType, _acpResultsHolder.OffsetResults[index]);
            }
            return result;
        }

        /// <summary>
        /// The PSD unit is passed through because the reference PSD exists in both per-Hz and
        /// per-MHz forms.
        /// </summary>
        private string GetAllLowerRefPowerResults(MeasurementType measType, PowerSpectralDensityUnit psdUnit, int index)
        {
            var result = string.Empty;
            if (IsResultIndexWithinTheRange(index))
            {
                int outerLength = _acpResultsHolder.OffsetResults.Length;
                result = IsInnerOffsetResults(index) ?
                    GetLowerRefPowerResult(measType, psdUnit, _acpResultsHolder.InnerOffsetResults[index - outerLength]) :
                    GetLowerRefPowerResult(measType, psdUnit, _acpResultsHolder.OffsetResults[index]);
            }
            return result;
        }

        /// <summary>
        /// The carrier index list of the chosen entry becomes one comma-separated, one-based
        /// string.
        /// </summary>
        private string GetLowerCarrIndicies(int index)
        {
            string result = string.Empty;
            if (IsResultIndexWithinTheRange(index))
            {
                int outerLength = _acpResultsHolder.OffsetResults.Length;
                IList<int> resultList = IsInnerOffsetResults(index) ?
                    _acpResultsHolder.InnerOffsetResults[index - outerLength].LowerReferenceCarrierIndices :
                    _acpResultsHolder.OffsetResults[index].LowerReferenceCarrierIndices;

                // The helper is declared to return object, so its result is cast back to string.
                result = (string)GenerateCarrNumListString(resultList);
            }
            return result;
        }

        private string GetAllUpperRelResults(MeasurementType measType, int index)
        {
            var result = string.Empty;
            if (IsResultIndexWithinTheRange(index))
            {
                int outerLength = _acpResultsHolder.OffsetResults.Length;
                result = IsInnerOffsetResults(index) ?
                    GetUpperRelResult(measType, _acpResultsHolder.InnerOffsetResults[index - outerLength]) :
                    GetUpperRelResult(measType, _acpResultsHolder.OffsetResults[index]);
            }
            return result;
        }

        private string GetAllUpperAbsResults(MeasurementType measType, int index)
        {
            var result = string.Empty;
            if (IsResultIndexWithinTheRange(index))
            {
                int outerLength = _acpResultsHolder.OffsetResults.Length;
                result = IsInnerOffsetResults(index) ?
                    GetUpperAbsResult(measType, _acpResultsHolder.InnerOffsetResults[index - outerLength]) :
                    GetUpperAbsResult(measType, _acpResultsHolder.OffsetResults[index]);
            }
            return result;
        }

        private string GetAllUpperRefPowerResults(MeasurementType measType, PowerSpectralDensityUnit psdUnit, int index)
        {
            var result = string.Empty;
            if (IsResultIndexWithinTheRange(index))
            {
                int outerLength = _acpResultsHolder.OffsetResults.Length;
                result = IsInnerOffsetResults(index) ?
                    GetUpperRefPowerResult(measType, psdUnit, _acpResultsHolder.InnerOffsetResults[index - outerLength]) :
                    GetUpperRefPowerResult(measType, psdUnit, _acpResultsHolder.OffsetResults[index]);
            }
            return result;
        }

        private string GetUpperCarrIndicies(int index)
        {
            var result = string.Empty;
            if (IsResultIndexWithinTheRange(index))
            {
                int outerLength = _acpResultsHolder.OffsetResults.Length;
                IList<int> resultList = IsInnerOffsetResults(index) ?
                    _acpResultsHolder.InnerOffsetResults[index - outerLength].UpperReferenceCarrierIndices :
                    _acpResultsHolder.OffsetResults[index].UpperReferenceCarrierIndices;

                result = (string)GenerateCarrNumListString(resultList);
            }
            return result;
        }

        /// <summary>
        /// The filter text is taken as stored on the entry, with no formatting.
        /// </summary>
        private string GetOffsetFilter(int index)
        {
            var result = string.Empty;
            if (IsResultIndexWithinTheRange(index))
            {
                int outerLength = _acpResultsHolder.OffsetResults.Length;
                result = IsInnerOffsetResults(index) ?
                    _acpResultsHolder.InnerOffsetResults[index - outerLength].Filter :
                    _acpResultsHolder.OffsetResults[index].Filter;
            }
            return result;
        }

        /// <summary>
        /// Shows the localized Cumulative text for cumulative reference types and the Normal text
        /// for every other value.
        /// </summary>
        private string GetOffsetInnerType(int index)
        {
            var result = string.Empty;
            if (IsResultIndexWithinTheRange(index))
            {
                int outerLength = _acpResultsHolder.OffsetResults.Length;
                OffsetPowerRefType refType = IsInnerOffsetResults(index) ?
                    _acpResultsHolder.InnerOffsetResults[index - outerLength].PowerRefType :
                    _acpResultsHolder.OffsetResults[index].PowerRefType;

                result = (refType) == OffsetPowerRefType.OffsetPowerRefType_Cumulative ? SoftpanelResources.Cumulative : SoftpanelResources.Normal;
            }
            return result;
        }

        /// <summary>
        /// Only Both makes the InnerType column visible; Normal and any other selection hide it.
        /// </summary>
        private bool GetInnerTypeVisiblity(IEnumParameter refType)
        {
            switch ((McPowerResultsSelection)refType.Value)
            {
                case McPowerResultsSelection.McPowerResultsSelection_Normal: return false;
                case McPowerResultsSelection.McPowerResultsSelection_Both: return true;
                default: return false;
            }
        }

        /// <summary>
        /// Equivalent to index &gt;= OffsetResults.Length. With an empty outer array, every index,
        /// row 0 included, counts as inner.
        /// </summary>
        private bool IsInnerOffsetResults(int index)
        {
            return index > (_acpResultsHolder.OffsetResults.Length - 1);
        }

        /// <summary>
        /// With 3 outer and 2 inner results, indices 0 to 4 are valid. Inner results count toward
        /// the range even when the selection is not Both, because the row count alone limits which
        /// rows are asked for.
        /// </summary>
        private bool IsResultIndexWithinTheRange(int index)
        {
            var overallResultLength = _acpResultsHolder.OffsetResults.Length + _acpResultsHolder.InnerOffsetResults.Length;
            return 0 <= index && index < overallResultLength;
        }

        /// <summary>
        /// True only when the AcpLimitTest parameter is on and the row's entry has LowerTestPass
        /// false. A disabled limit test or an out-of-range row gives false, which leaves the cell
        /// blank and unstyled.
        /// </summary>
        private bool LowerLimitTestFail(int i)
        {
            var acpLimitTest = Data.SafeGet<IBooleanParameter>("AcpLimitTest");
            var outerLength = _acpResultsHolder.OffsetResults.Length;
            if (acpLimitTest.Value && IsResultIndexWithinTheRange(i))
            {
                if (!IsInnerOffsetResults(i))
                {
                    return !_acpResultsHolder.OffsetResults[i].LowerTestPass;
                }
                else
                {
                    return !_acpResultsHolder.InnerOffsetResults[i - outerLength].LowerTestPass;
                }
            }
            return false;
        }

        /// <summary>
        /// Same rule as LowerLimitTestFail, applied to UpperTestPass.
        /// </summary>
        private bool UpperLimitTestFail(int i)
        {
            var acpLimitTest = Data.SafeGet<IBooleanParameter>("AcpLimitTest");
            var outerLength = _acpResultsHolder.OffsetResults.Length;

            if (acpLimitTest.Value && IsResultIndexWithinTheRange(i))
            {
                if (!IsInnerOffsetResults(i))
                {
                    return !_acpResultsHolder.OffsetResults[i].UpperTestPass;
                }
                else
                {
                    return !_acpResultsHolder.InnerOffsetResults[i - outerLength].UpperTestPass;
                }
            }
            return false;
        }

        /// <summary>
        /// Converts zero-based carrier indices into a one-based, comma-separated list and shows
        /// negative entries as "---". For example, [0, -1, 2] becomes "1,---,3", and an empty list
        /// gives an empty string.
        /// </summary>
        private static object GenerateCarrNumListString(IList<int> list)
        {
            string stringedList = "";
            for (int i = 0; i < list.Count; i++)
            {
                stringedList += (list[i] >= 0) ? (list[i] + 1).ToString() : "---";
                if (i < list.Count - 1)
                {
                    stringedList += ",";
                }
            }
            return stringedList;
        }

        #endregion Table Handling

        #region Get Formatted Result String
        private string GetFormattedFrequencyResult(double frequency)
        {
            // Produces "value unit", both taken from the same input: NumericStringFormatter
            // formats the number and picks the frequency unit string.
            return string.Format("{0} {1}", NumericStringFormatter.ToFourDigitsStringWithNanHandling(frequency, true), NumericStringFormatter.FreqUnitString(frequency));
        }

        /// <summary>
        /// The four Rel/Abs helpers each pass a total-power field and a PSD field, and
        /// GetMeasTypedFormattedResult picks between them by measurement type.
        /// </summary>
        private string GetLowerRelResult(MeasurementType measType, IOffsetResultsHolder resultsHolder)
        {
            return GetMeasTypedFormattedResult(measType, resultsHolder.LowerDBc, resultsHolder.LowerRelPsdInDB);
        }

        private string GetLowerAbsResult(MeasurementType measType, IOffsetResultsHolder resultsHolder)
        {
            return GetMeasTypedFormattedResult(measType, resultsHolder.LowerDBm, resultsHolder.LowerAbsPsd);
        }

        private string GetUpperRelResult(MeasurementType measType, IOffsetResultsHolder resultsHolder)
        {
            return GetMeasTypedFormattedResult(measType, resultsHolder.UpperDBc, resultsHolder.UpperRelPsdInDB);
        }

        private string GetUpperAbsResult(MeasurementType measType, IOffsetResultsHolder resultsHolder)
        {
            return GetMeasTypedFormattedResult(measType, resultsHolder.UpperDBm, resultsHolder.UpperAbsPsd);
        }

        /// <summary>
        /// Under total power the reference power in dBm is used whatever the PSD unit is. Otherwise
        /// the PSD unit picks per-Hz, and any other unit value takes the per-MHz field.
        /// </summary>
        private string GetLowerRefPowerResult(MeasurementType measType, PowerSpectralDensityUnit psdUnit, IOffsetResultsHolder resultsHolder)
        {
            if (psdUnit == PowerSpectralDensityUnit.PowerSpectralDensityUnit_PerHz)
            {
                return GetMeasTypedFormattedResult(measType, resultsHolder.LowerRefPowerDBm, resultsHolder.LowerRefPsdDBmPerHz);
            }
            else
            {
                // must be dBm/MHz
                return GetMeasTypedFormattedResult(measType, resultsHolder.LowerRefPowerDBm, resultsHolder.LowerRefPsdDBmPerMHz);
            }
        }

        /// <summary>
        /// Upper counterpart of GetLowerRefPowerResult, with the same unit selection.
        /// </summary>
        private string GetUpperRefPowerResult(MeasurementType measType, PowerSpectralDensityUnit psdUnit, IOffsetResultsHolder resultsHolder)
        {
            if (psdUnit == PowerSpectralDensityUnit.PowerSpectralDensityUnit_PerHz)
            {
                return GetMeasTypedFormattedResult(measType, resultsHolder.UpperRefPowerDBm, resultsHolder.UpperRefPsdDBmPerHz);
            }
            else
            {
                // must be dBm/MHz
                return GetMeasTypedFormattedResult(measType, resultsHolder.UpperRefPowerDBm, resultsHolder.UpperRefPsdDBmPerMHz);
            }
        }

        /// <summary>
        /// Takes the total-power value when the measurement type is total power and the PSD value
        /// otherwise. A selected value exactly equal to -999 is shown as "---"; anything else goes
        /// through four-digit formatting with NaN handling.
        /// </summary>
        private string GetMeasTypedFormattedResult(MeasurementType measType, double resultInTotalPower, double resultInPsd)
        {
            var result = IsMeasTypePower(measType) ? resultInTotalPower : resultInPsd;
            return (result != -999d) ?
                NumericStringFormatter.ToFourDigitsStringWithNanHandling(result, false) :
                "---";
        }

        /// <summary>
        /// Only TotalPower counts as a power measurement; every other measurement type is treated
        /// as PSD by the label and value helpers.
        /// </summary>
        private bool IsMeasTypePower(MeasurementType measType)
        {
            return (measType == MeasurementType.MeasurementType_TotalPower);
        }

        /// <summary>
        /// This header label must match the value GetMeasTypedFormattedResult selects: dBc for
        /// total power, dB for relative PSD.
        /// </summary>
        private string GetOffsetRelLabel(MeasurementType measType)
        {
            return IsMeasTypePower(measType) ? "dBc" : "dB";
        }

        /// <summary>
        /// The CR/LF splits the PSD unit header over two lines, for example "dBm" above "/Hz". Any
        /// unit other than per-Hz is labelled per-MHz, matching the value choice in the reference
        /// power helpers.
        /// </summary>
        private string GetOffsetAbsLabel(MeasurementType measType, PowerSpectralDensityUnit psdUnit)
        {
            if (IsMeasTypePower(measType))
            {
                return "dBm";
            }
            else if (psdUnit == PowerSpectralDensityUnit.PowerSpectralDensityUnit_PerHz)
            {
                return "dBm\r\n/Hz";
            }
            else
            {
                return "dBm\r\n/MHz";
            }
        }

        #endregion

    }
}
