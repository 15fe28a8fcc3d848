/*
 * Builds the Metrics view for a transmit-band spur measurement. It has two tables: a one-row mean
 * transmit power readout, and a five-row table with four spur regions plus a marker row. Each
 * column is a set of lambdas over measurement parameters fetched once in Initialize, so each cell
 * is recomputed from current parameter values when the table asks for it. Region cells go through
 * GetListInListParam, which yields a value only for an enabled region whose value is not the -999
 * sentinel; the marker row calls TxBandSpurUtils.CalcMarkerResults instead. Activated and
 * OnSelectedResultChanged map the navigation service's selected result number onto a highlighted
 * row.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.TxSpur;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using System;
using System.Windows.Media;
using Agilent.SA.Vsa;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.TxBandSpur
{
    [View(typeof(TxBandSpurMetricsView))]
    internal class TxBandSpurMerticsViewModel : ResultViewModelEx
    {
        #region Constant

        /// <summary>
        /// Sentinel meaning "no result" in the result lists; amplitudes and frequencies within
        /// ThreeDashValEpsilon of it are shown as ThreeDashString.
        /// </summary>
        private const double ThreeDashVal = -999.0;
        private const double ThreeDashValEpsilon = 0.01;
        private const string ThreeDashString = "---";

        private const string FixDigitF1Mhz = "{0:F1} MHz";
        private const string FixDigitF2Mhz = "{0:F2} MHz";

        /// <summary>
        /// Keys under which Initialize registers local values; the properties below look them up in
        /// Values, so they are only usable after Initialize has added them.
        /// </summary>
        private const string MeanTXPowerResultStr = "MeanTXPowerResult";
        private const string ResultMetricstStr = "ResultMetrics";
        private const string SelectedRowIndexStr = "SelectedRowIndex";
        private const string WorstRegionSelectedStr = "WorstRegionSelected";

        #endregion
        #region Enums

        /// <summary>
        /// Picks the marker quantity and unit in GetAmplitudeResult: DeltaLimit shows the marker
        /// amplitude in dB, and DeltaCarrier shows the marker delta to carrier in dBc.
        /// </summary>
        private enum ResultType
        {
            DeltaLimit,
            DeltaCarrier
        }
        #endregion
        #region Property
        public LocalDataTable MeanTXPowerResult
        {
            get
            {
                return (LocalDataTable) this.Values[MeanTXPowerResultStr];
            }
        }

        public LocalDataTable ResultMetrics
        {
            get
            {
                return (LocalDataTable) this.Values[ResultMetricstStr];
            }
        }

        public LocalIntValue SelectedRowIndex
        {
            get
            {
                return (LocalIntValue) this.Values[SelectedRowIndexStr];
            }
        }

        private LocalBoolValue WorstRegionSelected
        {
            get
            {
                return (LocalBoolValue) this.Values[WorstRegionSelectedStr];
            }
        }
        #endregion
        #region Constructor

        public TxBandSpurMerticsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
          : base(viewData, parent, viewLocator, serviceContext)
        {
            this.ResultName = "Metrics";
            // Initialize runs only when the exact type is this class; a derived type still gets
            // the base constructor's setup but not these tables.
            if (this.GetType() != typeof (TxBandSpurMerticsViewModel))
                return;
            this.Initialize();
        }
        #endregion

        #region Methods

        private void Initialize()
        {
            base.Initialize();
            this.WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Metrics);

            this.Name.GetFunction = () => SoftpanelResources.Methods.Metrics();

            #region Mean Tx Power

            // The table must be in Values before the next statement reads MeanTXPowerResult, since
            // that property fetches it by key.
            AddValue(new LocalDataTable(MeanTXPowerResultStr)
            {
                RowCountFunction = () => 1
            });          
            
            MeanTXPowerResult.AddColumn(new TableResultColumn("MeanTXPowerLabel")
            {
                GetFunction = i => SoftpanelResources.MeanTransmitPower
            });

            // The parameter is captured by the lambda, so each redraw formats the current mean
            // power; for example, -12.3456 becomes "-12.35 dBm".
            IDoubleParameter meanPower = Data.SafeGet<IDoubleParameter>("ResMeanPower");
            MeanTXPowerResult.AddColumn(new TableResultColumn("MeanTXPower")
            {
                GetFunction = i => string.Format("{0:F2} {1}", meanPower.Value, "dBm"),
            });
            #endregion

            #region Results

            // Five fixed rows: indexes 0 to 3 are the lowermost, lower adjacent, upper adjacent
            // and uppermost regions, and index 4 is the marker row.
            AddValue(new LocalDataTable(ResultMetricstStr)
            {
                RowCountFunction = () => 5
            });

            // Every styled column compares its row with this index, so the whole row of the worst
            // region is drawn with the active trace brush.
            IIntParameter worstRegionIndex = Data.SafeGet<IIntParameter>("ResWorstRegionIndex");

            ResultMetrics.AddColumn(new TableResultColumn("RowHeader")
            {
                GetFunction = i =>
                {
                    // Any index from 4 up is labelled as the marker row.
                    switch (i)
                    {
                        case 0:
                            return SoftpanelResources.Lowermost;
                        case 1:
                            return SoftpanelResources.LowerAdjacent;
                        case 2:
                            return SoftpanelResources.UpperAdjacent;
                        case 3:
                            return SoftpanelResources.Uppermost;
                        default:
                            return SoftpanelResources.Marker;
                    }
                },
                StyleFunc = i => GetStyle(i == worstRegionIndex.Value)
            });

            // Per-region enable flags shared by every region column; a disabled region shows
            // ThreeDashString instead of its stored value.
            IListParameter regionStateList = Data.SafeGet<IListParameter>("SetupSpurRegionState");
            IListParameter startFreqList = Data.SafeGet<IListParameter>("SetupSpurStartFreqList");
            ResultMetrics.AddColumn(new TableResultColumn("StartFreq")
            {
                LabelFunction = SoftpanelResources.Methods.StartFreq,
                GetFunction = i => GetFrequencyResult(i, regionStateList, startFreqList, GetF1MhzFrequencyString),
                StyleFunc = i => GetStyle(i == worstRegionIndex.Value)
            });

            IListParameter stopFreqList = Data.SafeGet<IListParameter>("SetupSpurStopFreqList");
            ResultMetrics.AddColumn(new TableResultColumn("StopFreq")
            {
                LabelFunction = SoftpanelResources.Methods.StopFreq,
                GetFunction = i => GetFrequencyResult(i, regionStateList, stopFreqList, GetF1MhzFrequencyString),
                StyleFunc = i => GetStyle(i == worstRegionIndex.Value)
            });

            IListParameter rbwList = Data.SafeGet<IListParameter>("SetupSpurRbwList");
            // RBW and VBW use four-digit formatting with a unit derived from the value, unlike the
            // fixed MHz start and stop columns.
            ResultMetrics.AddColumn(new TableResultColumn("RBW")
            {
                LabelFunction = SoftpanelResources.Methods.RBW,
                GetFunction = i => GetFrequencyResult(i, regionStateList, rbwList, GetFourDigitFrequencyString),
                StyleFunc = i => GetStyle(i == worstRegionIndex.Value)
            });
            IListParameter vbwList = Data.SafeGet<IListParameter>("SetupSpurVbwList");
            ResultMetrics.AddColumn(new TableResultColumn("VBW")
            {
                LabelFunction = SoftpanelResources.Methods.VBW,
                GetFunction = i => GetFrequencyResult(i, regionStateList, vbwList, GetFourDigitFrequencyString),
                StyleFunc = i => GetStyle(i == worstRegionIndex.Value)
            });
            // The offset column is the only frequency column that fills the marker row, through
            // GetFrequencyResultWithMarker.
            IListParameter spurFreqOffset = Data.SafeGet<IListParameter>("ResWorstSpurFreqOffset");
            ResultMetrics.AddColumn(new TableResultColumn("OffsetFreq")
            {
                LabelFunction = SoftpanelResources.Methods.OffsetFreq,
                GetFunction = i => GetFrequencyResultWithMarker(i, regionStateList, spurFreqOffset),
                StyleFunc = i => GetStyle(i == worstRegionIndex.Value)
            });

            IListParameter spurDeltaLimit = Data.SafeGet<IListParameter>("ResWorstSpurDeltaLimit");
            ResultMetrics.AddColumn(new TableResultColumn("DeltaLimit")
            {
                LabelFunction = SoftpanelResources.Methods.DeltaFromLimit,
                GetFunction = i => GetAmplitudeResult(i, regionStateList, spurDeltaLimit, 0, ResultType.DeltaLimit),
                StyleFunc = i => GetStyle(i == worstRegionIndex.Value)
            });

            // Shows "F" for a region whose delta from limit is zero or above; this text is always
            // red and never gets the worst-region brush.
            ResultMetrics.AddColumn(new TableResultColumn("PassFail")
            {
                LabelFunction = () => string.Empty,
                GetFunction = i => GetPassFailStringResult(i, regionStateList, spurDeltaLimit),
                StyleFunc = i => Brushes.Red
            });

            IListParameter spurDeltaCarrier = Data.SafeGet<IListParameter>("ResWorstSpurDeltaCarrier");
            ResultMetrics.AddColumn(new TableResultColumn("DeltaCarrier")
            {
                LabelFunction = SoftpanelResources.Methods.DeltaFromCarrier,
                GetFunction = i => GetAmplitudeResult(i, regionStateList, spurDeltaCarrier, 0, ResultType.DeltaCarrier),
                StyleFunc = i => GetStyle(i == worstRegionIndex.Value)
            });

            // UpadteSelectedRow sets these two values; the dependency value is built on
            // WorstRegionSelected and the worst region index, and its action keeps the selection
            // on the worst row.
            AddValue(new LocalIntValue(SelectedRowIndexStr));
            AddValue(new LocalBoolValue(WorstRegionSelectedStr));
            AddValue(new DependencyValue(Data, "UpdateSelectedIndex", false, WorstRegionSelected, worstRegionIndex)
            {
                ChangedAction = () => 
                {
                    // SelectedRowIndex is overwritten with the worst index only while the
                    // worst-region result is selected; otherwise the row set by
                    // SetSelectedRowIndexIfRequired stays.
                    if (WorstRegionSelected.Value)
                    {
                        SelectedRowIndex.Value = worstRegionIndex.Value;
                    }
                }
            });

            #endregion
        }

        /// <summary>
        /// Returns the active trace brush from the view's resources for the worst row, and null for
        /// other rows so they keep their default style.
        /// </summary>
        private object GetStyle(bool isWorstTrace)
        {
            if (isWorstTrace)
            {
                return View.FindResource("XFramework.Graph.TraceOne.Static.Active") as SolidColorBrush;
            }

            return null;
        }

        private string GetFrequencyResult(int resultIndex, IListParameter stateArray, IListParameter frequencyArray, Func<double, string> func)
        {
            // Rows from 4 up are the marker row, which has no start, stop, RBW or VBW, so it shows
            // NotAvailable.
            if (resultIndex >= 4)
            {
                return SoftpanelResources.NotAvailable;
            }

            // Null means the list is too short, the region is disabled or the value is the
            // sentinel; all three cases show ThreeDashString.
            double? result = GetListInListParam<double>(resultIndex, stateArray, frequencyArray, IsThreeDashValue);
            if (result == null)
            {
                return ThreeDashString;
            }

            return func(result.Value);
        }

        /// <summary>
        /// Region rows go to GetFrequencyResult with two-decimal MHz formatting. The marker row
        /// recomputes the marker results from Data on every call and shows ThreeDashString when the
        /// offset is NaN.
        /// </summary>
        private string GetFrequencyResultWithMarker(int resultIndex, IListParameter stateArray, IListParameter frequencyArray)
        {
            if (resultIndex < 4)
            {
                return GetFrequencyResult(resultIndex, stateArray, frequencyArray, GetF2MhzFrequencyString);
            }

            double markerOffset;
            double markerAmpl;
            double markerDeltaCarrier;
            TxBandSpurUtils.CalcMarkerResults(Data, out markerOffset, out markerAmpl, out markerDeltaCarrier, true);
            if (Double.IsNaN(markerOffset))
            {
                return ThreeDashString;
            }

            // The marker offset from CalcMarkerResults is written as it is, with two decimals
            // followed by MHz.
            return string.Format(FixDigitF2Mhz, markerOffset);
        }

        private string GetFourDigitFrequencyString(double frequency)
        {
            // The formatter handles NaN, and the unit string comes from the same frequency value.
            return string.Format("{0} {1}", NumericStringFormatter.ToFourDigitsStringWithNanHandling(frequency, true), NumericStringFormatter.FreqUnitString(frequency, true));
        }

        private string GetF1MhzFrequencyString(double frequency)
        {
            return GetMHzString(frequency, FixDigitF1Mhz);
        }

        private string GetF2MhzFrequencyString(double frequency)
        {
            return GetMHzString(frequency, FixDigitF2Mhz);
        }

        private string GetMHzString(double frequency, string format)
        {
            // The input is in Hz; for example, 1.5e9 becomes 1500, which FixDigitF1Mhz renders as
            // "1500.0 MHz".
            double mHzFreq = frequency / 1e6;
            return string.Format(format, mHzFreq);
        }

        /// <summary>
        /// Region rows read amplitudeArray. The marker row takes markerAmpl for DeltaLimit or
        /// markerDeltaCarrier for DeltaCarrier. In either case a sentinel or NaN ends as
        /// ThreeDashString.
        /// </summary>
        private string GetAmplitudeResult(int resultIndex, IListParameter stateArray, IListParameter amplitudeArray, double markerResult, ResultType resultType)
        {
            double result = ThreeDashVal;
            if (resultIndex < 4)
            {
                double? tempResult = GetListInListParam<double>(resultIndex, stateArray, amplitudeArray, IsThreeDashValue);
                result = tempResult.HasValue ? tempResult.GetValueOrDefault() : ThreeDashVal;
            }
            else
            {
                double markerOffset;
                double markerAmpl;
                double markerDeltaCarrier;
                TxBandSpurUtils.CalcMarkerResults(Data, out markerOffset, out markerAmpl, out markerDeltaCarrier, true);
                result = markerAmpl;
                if (resultType == ResultType.DeltaCarrier)
                {
                    result = markerDeltaCarrier;
                }
            }

            // A missing region value was replaced by the exact constant above, so equality catches
            // it, while the NaN check covers marker results.
            if (result != ThreeDashVal && !Double.IsNaN(result))
            {
                // For example, -3.456 with DeltaCarrier reads "-3.46 dBc", and with DeltaLimit
                // reads "-3.46 dB".
                string unit = "dB";
                if (resultType == ResultType.DeltaCarrier)
                {
                    unit = "dBc";
                }

                return string.Format("{0:F2} {1}", result, unit);
            }

            return ThreeDashString;
        }

        private string GetPassFailStringResult(int resultIndex, IListParameter stateArray, IListParameter amplitudeArray)
        {
            // This call has no sentinel filter and no marker branch, so the row index goes
            // straight to the lists. For example, 0.5 gives "F", 0 gives "F", and -2.0 or a
            // missing value gives an empty cell.
            double? result = GetListInListParam<double>(resultIndex, stateArray, amplitudeArray);
            return result != null && result.Value >= 0d ? "F" : string.Empty;
        }

        protected override void Activated(object view)
        {
            base.Activated(view);
            // Both activation and a change of selected result resynchronise the highlighted row
            // with the selected result tab.
            UpadteSelectedRow();
        }
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultChanged(e);
            UpadteSelectedRow();
        }

        private void UpadteSelectedRow()
        {
            ResultViewModel selectedResultTab = (ResultViewModel)GetService<INavigationService>().SelectedResult;
            // With no selected result, both the worst-region flag and the row index keep their
            // previous values.
            if (selectedResultTab == null)
            {
                return;
            }

            int selectedResult = selectedResultTab.ResultNumber;
            WorstRegionSelected.Value = IsWorstRegionSelected(selectedResult);
            SetSelectedRowIndexIfRequired(selectedResult);
        }
        private bool IsWorstRegionSelected(int resultNumber)
        {
            // Result number 1 is the worst-region result.
            const int ResultNumberWorstRegion = 1;
            if (resultNumber == ResultNumberWorstRegion)
            {
                return true;
            }

            return false;
        }
        private void SetSelectedRowIndexIfRequired(int resultNumber)
        {
            // Result numbers 3 to 6 map to rows 0 to 3, so result 5 selects row 2; any other
            // number leaves SelectedRowIndex unchanged.
            const int ResultNumberFirstRow = 3;
            const int ResultNumberLastRow = 6;
            if (resultNumber >= ResultNumberFirstRow && resultNumber <= ResultNumberLastRow)
            {
                SelectedRowIndex.Value = resultNumber - ResultNumberFirstRow;
            }
        }

        /// <summary>
        /// Returns the element at resultIndex only when both lists are long enough, the state entry
        /// (cast to bool) is true and validValueFunc, if given, accepts the value cast to T;
        /// otherwise it returns null.
        /// </summary>
        private static T? GetListInListParam<T>(int resultIndex, IListParameter stateArray, IListParameter listParam, Func<T, bool> validValueFunc = null) where T : struct
        {
            ListValue listValue = listParam.Value;
            ListValue stateValue = stateArray.Value;

            // Both length checks run before any indexing, so short or empty lists yield null
            // rather than an out-of-range access.
            if (listValue.Length <= resultIndex)
            {
                return null;
            }

            if (stateValue.Length <= resultIndex)
            {
                return null;
            }
            if (!(bool)stateValue[resultIndex])
            {
                return null;
            }

            T value = (T)listValue[resultIndex];
            bool isValidValue = validValueFunc == null || validValueFunc(value);
            if (!isValidValue)
            {
                return null;
            }

            return value;
        }

        /// <summary>
        /// Returns true when the value is more than 0.01 away from -999, meaning it is a real
        /// result. For example, -999.005 gives false and the cell shows ThreeDashString, while
        /// -998.9 gives true.
        /// </summary>
        private static bool IsThreeDashValue(double value)
        {
            return Math.Abs(value - ThreeDashVal) > ThreeDashValEpsilon;
        }

        #endregion
    }
}
