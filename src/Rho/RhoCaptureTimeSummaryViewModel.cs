/*
 * Builds a table of per-slot demodulation results for up to 15 slots, plus an averages row, and
 * exposes every cell as a named result value whose text and highlight style are computed on
 * demand. The constructor fetches the per-slot list parameters from Data by name. It then
 * registers, for each row, a slot-number cell and six metric cells. Each getter falls back to
 * three hyphens unless all slot lists hold at least the current slot count and
 * RhoCommon.IsPrachPreambleEVM is false. Cell styles highlight the row holding the column's
 * extreme value. Row visibility is recomputed from the slot count, and BoolToRowHeightConverter
 * turns each row flag into a grid row height.
 */
using Agilent.SA.Measurements.WcdmaRho;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Agilent.SA.Vsa;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// The ViewAttribute pairs this view model with RhoCaptureTimeSummaryView.
    /// </summary>
    [ViewAttribute(typeof(RhoCaptureTimeSummaryView))]
    internal sealed class RhoCaptureTimeSummaryViewModel : RhoMetricsViewModelBase
    {
        #region Constants
        /// <summary>
        /// Per-slot value names are built as IndexString + row + a column suffix, so row 3's EVM
        /// cell is named "Index3Evm" and its label cell "Index3Label".
        /// </summary>
        private const string IndexString = "Index";
        private const string LabelString = "Label";
        private const string EvmString = "Evm";
        private const string PkCdeString = "PkCde";
        private const string AtString = "At";
        private const string FreqErrorString = "FreqError";
        private const string CpichString = "Cpich";
        private const string TotalPowerString = "TotalPower";
        private const string AvgString = "Avg";
        /// <summary>
        /// Shown in place of any value that is missing, inactive, out of range or below
        /// InvalidValue.
        /// </summary>
        private const string ThreeHyphens = "---";
        #endregion

        #region Member Variables
        /// <summary>
        /// The radio device decides whether CPICH values are shown at all; only UEAntenna shows
        /// them.
        /// </summary>
        private IEnumParameter<RadioDevice> _radioDevice;

        // Slot 0~14
        private SAListParameter<double> _slotNumber;
        private SAListParameter<double> _slotRmsEvm;
        private SAListParameter<double> _slotPeakCdeValue;
        private SAListParameter<double> _slotPeakCdeCodeLevel;
        private SAListParameter<double> _slotPeakCdeCodeIndex;
        private SAListParameter<double> _slotPeakCdeIqPart;
        private SAListParameter<double> _slotFreqError;
        private SAListParameter<double> _slotCpichPower;
        private SAListParameter<double> _slotTotalPower;
        /// <summary>
        /// One entry per slot; Convert.ToBoolean turns a nonzero entry into an active slot, and
        /// inactive slots show "---".
        /// </summary>
        private IListParameter _activeSlotFlagVector;

        /// <summary>
        /// Scratch buffer that CalcMaxIndex refills by ref on every style query, so it holds
        /// whichever column was queried last.
        /// </summary>
        private double[] _ar;

        #endregion


        #region Initialize
        /// <summary>
        /// The averages row starts visible, and SetRowVisibility sets it back to true each time it
        /// runs.
        /// </summary>
        private bool _isRowAvgVisible = true;
        public RhoCaptureTimeSummaryViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(viewData, parent, locator, serviceContext)
        {
            ResultName = "CaptureTimeSummary";
            Initialize();

            _radioDevice = Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");

            _slotNumber = Data.SafeGet<SAListParameter<double>>("First PCG Index Vector per Slot");
            _slotRmsEvm = Data.SafeGet<SAListParameter<double>>("RMS EVM Vector per Slot");
            _slotPeakCdeValue = Data.SafeGet<SAListParameter<double>>("Slot Peak CDE Value");
            _slotPeakCdeCodeLevel = Data.SafeGet<SAListParameter<double>>("Slot Peak CDE Code Level");
            _slotPeakCdeCodeIndex = Data.SafeGet<SAListParameter<double>>("Slot Peak CDE Code Index");
            _slotPeakCdeIqPart = Data.SafeGet<SAListParameter<double>>("Slot Peak CDE I/Q Part");
            _slotFreqError = Data.SafeGet<SAListParameter<double>>("Frequency Error per Slot");
            _slotCpichPower = Data.SafeGet<SAListParameter<double>>("Slot CPICH Power Vector");
            _slotTotalPower = Data.SafeGet<SAListParameter<double>>("Slot Average Total Power Vector");
            _activeSlotFlagVector = Data.SafeGet<IListParameter>("Active Slot Flag Vector");

            // All 15 rows start hidden; SetRowVisibility at the end of the constructor replaces
            // this array with one based on the slot count.
            IsRowVisibles = new bool[15] { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };

            IDoubleParameter captureLengthParam = Data.SafeGet<IDoubleParameter>("Frame Capture Interval");

            for (int i = 0; i < 15; ++i)
            {
                // A fresh copy per iteration is needed because every lambda below captures it; the
                // shared loop variable i would read 15 in every closure after the loop ends.
                int index = i;
                // Label
                var symbol = new ResultValueEx(IndexString + i + LabelString)
                {
                    GetFunction = () => { return GetSlotNumberString(index); }
                };
                AddValue(symbol);

                // EVM
                AddResultValueForDoubleArray(IndexString + index + EvmString, index, _slotRmsEvm, 3, false);

                // PkCde
                AddResultValueForDoubleArray(IndexString + index + PkCdeString, index, _slotPeakCdeValue, 2, false);

                // At
                AddResultValueForCdeCodeInfoArray(IndexString + i + AtString, index, _slotPeakCdeValue, false);

                // Freq Error
                AddResultValueForDoubleArray(IndexString + index + FreqErrorString, index, _slotFreqError, 3, true);

                // Cpich
                AddResultValueForCpichArray(IndexString + i + CpichString, index, _slotCpichPower, 2, false);

                // Total Power
                AddResultValueForDoubleArray(IndexString + index + TotalPowerString, index, _slotTotalPower, 2, false);
            }

            // Avg
            var avgLabel = new ResultValueEx("AvgLabel")
            {
                GetFunction = () => { return SoftpanelResources.Methods.Avg(); }
            };
            // The averages row mirrors the slot columns: AvgLabel, AvgEvm, AvgPkCde, AvgAt,
            // AvgFreqError, AvgCpich, AvgTotalPower.
            AddValue(avgLabel);

            AddResultValueForDouble("AvgEvm", "RMS EVM Avg", 3, null);
            AddResultValueForDouble("AvgPkCde", "Peak Cde Result Avg", 2, null);

            // The At column has no average, so this cell always returns a fixed blank.
            var avgAt = new ResultValueEx("AvgAt")
            {
                GetFunction = () => { return ""; }
            };
            AddValue(avgAt);

            AddResultValueForDouble("AvgFreqError", "Frequency Error Avg", 3, null);
            // The CPICH average comes from a separate amplitude parameter and goes through the
            // same UEAntenna check as the per-slot CPICH cells.
            var cpichAvgReadable = Data.SafeGet<IRelativeAmplitudeParameter>("CPICH Power over a Slot");
            AddResultValueForAvgCpich("AvgCpich", _radioDevice, cpichAvgReadable, 2);
            AddResultValueForDouble("AvgTotalPower", "Total Power over a Slot", 2, null);

            // When the frame capture interval changes, the number of slots can change, so row
            // visibility is recomputed.
            AddValue(new DependencyValue(Data, "RhoCaptureIntervalDependency", true, captureLengthParam)
            {
                ChangedAction = () => { SetRowVisibility(); }
            });             

            AddLabel("SlotLabel", () => GetSlotLabelString());

            AddLabel("EvmLabel", SoftpanelResources.Methods.EVM);
            AddLabel("EvmUnitLabel", () => GetLabelStringForEvmUnit());
            AddLabel("PkCdeLabel", SoftpanelResources.Methods.PkCde);
            AddLabel("PkCdeUnitLabel", () => GetLabelStringForPkCdeUnit());
            AddLabel("AtLabel", SoftpanelResources.Methods.At);
            AddLabel("FreqErrorLabel", () => GetLabelStringForFreqError());
            AddLabel("FreqErrorUnitLabel", () => GetLabelStringForFreqErrorUnit());
            AddLabel("CpichLabel", SoftpanelResources.Methods.Cpich);
            AddLabel("CpichUnitLabel", () => GetLabelStringForCpichUnit());
            AddLabel("TotalPowerLabel", SoftpanelResources.Methods.TotalPower);
            AddLabel("TotalPowerUnitLabel", () => GetLabelStringForTotalPowerUnit());
            // Runs once here so that the rows match the current slot count before any interval
            // change arrives.
            SetRowVisibility();
            WindowTitle.LabelFunc = () => 
            {
                return GetWindowTitle(SoftpanelResources.Methods.CaptureTimeSummary);
            };

            Name.GetFunction = SoftpanelResources.Methods.CaptureTimeSummary;
        }
        #endregion

        #region Metrics Methods
        /// <summary>
        /// Returns the highlight style for the row equal to maxIndex and the normal style for the
        /// others. With no view attached, the resource key string itself is returned rather than a
        /// looked-up resource.
        /// </summary>
        private object GetBrushForMetricsText(int index, int maxIndex)
        {
            if (View == null)
                return "XFramework.Metrics.Text.Static";

            string resouceKey = index == maxIndex ? "XFramework.Metrics.SelectedCellText.Static" : "XFramework.Metrics.Text.Static";
            return View.FindResource(resouceKey);
        }

        private object GetBrushForMetricsText(int index, SAListParameter<double> dataListParameter, bool isAbs)
        {
            // For example, EVM values [1.2, 3.4, 3.4, 0.8] give maxIndex 1, so only row 1 is
            // highlighted; the repeated value at index 2 is not highlighted because Array.IndexOf
            // stops at the first match.
            int maxIndex = CalcMaxIndex(dataListParameter.Value, isAbs);
            return GetBrushForMetricsText(index, maxIndex);
        }

        /// <summary>
        /// Registers one metric cell whose text and highlight are both recomputed from slotDataList
        /// on every read; OnChange refreshes the cell's metadata.
        /// </summary>
        private void AddResultValueForDoubleArray(string name, int index, SAListParameter<double> slotDataList, int precision, bool isAbs)
        {
            var ret = new ResultValueEx(name)
            {
                GetFunction = () => { return GetResultValueForDouble(index, slotDataList, precision); },
                StyleFunc = () => { return GetBrushForMetricsText(index, slotDataList, isAbs); },
            };

            ret.OnChange = () =>
            {
                ret.RefreshMetadata();
            };
            AddValue(ret);
        }

        /// <summary>
        /// The isAbs argument only affects the highlight. The text goes through
        /// GetResultValueForCpich, which shows values only for UEAntenna.
        /// </summary>
        private void AddResultValueForCpichArray(string name, int index, SAListParameter<double> slotDataList, int precision, bool isAbs)
        {
            var ret = new ResultValueEx(name)
            {
                GetFunction = () => { return GetResultValueForCpich(index, _radioDevice, slotDataList, precision); },
                StyleFunc = () => { return GetBrushForMetricsText(index, slotDataList, isAbs); }
            };

            ret.OnChange = () =>
            {
                ret.RefreshMetadata();
            };
            AddValue(ret);
        }

        /// <summary>
        /// The slotDataList argument drives only the highlight; the cell text is built from the
        /// code level, code index and I/Q part lists.
        /// </summary>
        private void AddResultValueForCdeCodeInfoArray(string name, int index, SAListParameter<double> slotDataList, bool isAbs)
        {
            var ret = new ResultValueEx(name)
            {
                GetFunction = () => { return GetResultValueForCdeCodeInfo(index, _radioDevice, _slotPeakCdeCodeLevel, _slotPeakCdeCodeIndex, _slotPeakCdeIqPart, _activeSlotFlagVector); },
                StyleFunc = () => { return GetBrushForMetricsText(index, slotDataList, isAbs); }
            };

            ret.OnChange = () =>
            {
                ret.RefreshMetadata();
            };
            AddValue(ret);
        }
        #endregion

        #region GetResultValue Methods
        /// <summary>
        /// Reads the slot numbers from "First PCG Index Vector per Slot" rather than using the row
        /// index, so row labels follow the measured data.
        /// </summary>
        private string GetSlotNumberString(int index)
        {
            int totalNumSlots = RhoCommon.GetTotalNumSlots(Data);
            if (IsSlotTraceValid(totalNumSlots) && !RhoCommon.IsPrachPreambleEVM(Data) && index < _slotNumber.Value.Length)
            {
                double slotNumber = _slotNumber.Value[index];
                int num = Convert.ToInt32(slotNumber);
                // Convert.ToInt32 rounds the stored double, so 4.0 shows as "4", while a stored
                // -999 shows as "---".
                return num == -999 ? ThreeHyphens : num.ToString();
            }

            return ThreeHyphens;
        }

        private string GetSlotLabelString()
        {
            return SoftpanelResources.SlotNumberSign;
        }

        private string GetLabelStringForEvmUnit()
        {
            return "(" + SoftpanelResources.Methods.PercentUnit() + ")";
        }

        /// <summary>
        /// Text is produced only when the slot is active and the value is strictly greater than
        /// InvalidValue. The value is then formatted by a unitless NumericConverter at the given
        /// precision.
        /// </summary>
        private string GetDoubleValueString(bool isSlotActive, double val, int precision)
        {
            ValueConverter numConverter = new NumericConverter(Units.NoUnits, precision);
            return (isSlotActive && (val > InvalidValue)) ? numConverter.ConvertToString(val, ValueConverterCulture.Default, null) : ThreeHyphens;
        }

        private string GetResultValueForDouble(int index, SAListParameter<double> dataListParameter, int precision)
        {
            int totalNumSlots = RhoCommon.GetTotalNumSlots(Data);
            // The bounds checks on both lists keep a short vector from throwing when its length is
            // below the row index.
            if (IsSlotTraceValid(totalNumSlots) && !RhoCommon.IsPrachPreambleEVM(Data) && index < _activeSlotFlagVector.Value.Length && index < dataListParameter.Value.Length)
            {
                return GetDoubleValueString(Convert.ToBoolean(_activeSlotFlagVector.Value[index]), Convert.ToDouble(dataListParameter.Value[index]), precision);
            }

            return ThreeHyphens;
        }

        /// <summary>
        /// Returns the position of the column's extreme value. If that value is not found in the
        /// array, Array.IndexOf gives -1, which matches no row, so nothing is highlighted.
        /// </summary>
        private int CalcMaxIndex(ListValue list, bool isAbs)
        {
            //get index of the maximum value of the data
            WcdmaCommonUtil.CopyToArray(list, ref _ar);
            double maxValue;
            if (isAbs) // in case of abs (Freq)
            {
                // For frequency error, the chosen value comes from MathUtilities.MinOrMax rather
                // than Max, so a large negative error can be the one highlighted.
                maxValue = MathUtilities.MinOrMax(_ar);
            }
            else
            {
                maxValue = MathUtilities.Max(_ar);
            }
            return Array.IndexOf(_ar, maxValue);
        }

        /// <summary>
        /// Validity covers the slot-number, active-flag and all eight metric lists together, so a
        /// single short or null list blanks every per-slot cell.
        /// </summary>
        private bool IsSlotTraceValid(int totalNumSlots)
        {
            IListParameter[] metricsArray =
            {
                _slotNumber,
                _activeSlotFlagVector,

                _slotRmsEvm,
                _slotPeakCdeValue,
                _slotPeakCdeCodeLevel,
                _slotPeakCdeCodeIndex,
                _slotPeakCdeIqPart,
                _slotFreqError,
                _slotCpichPower,
                _slotTotalPower
            };

            return metricsArray.All(item =>
            {
                // A list longer than the slot count still passes, for example 15 entries with 10
                // slots.
                return item != null && item.Value.Length >= totalNumSlots;
            });
        }

        private string GetLabelStringForPkCdeUnit()
        {
            return "(" + SoftpanelResources.Methods.dBUnit() + ")";
        }

        private string GetResultValueForCdeCodeInfo(int index, IEnumParameter radioDevice, SAListParameter<double> slotPeakCdeCodeLevel,
                                            SAListParameter<double> slotPeakCdeCodeIndex, SAListParameter<double> slotPeakCdeIqPart, IListParameter activeSlotFlagVector)
        {
            int totalNumSlots = RhoCommon.GetTotalNumSlots(Data);
            if (IsSlotTraceValid(totalNumSlots) && !RhoCommon.IsPrachPreambleEVM(Data) && index < activeSlotFlagVector.Value.Length && index < slotPeakCdeCodeLevel.Value.Length
                && index < slotPeakCdeCodeIndex.Value.Length && index < slotPeakCdeIqPart.Value.Length)
            {
                // Formatting of the code level, index and I/Q part, and the active-slot handling,
                // are left to RhoCommon.CreateCdeCodeInfo.
                return RhoCommon.CreateCdeCodeInfo(index, Convert.ToBoolean(activeSlotFlagVector.Value[index]), radioDevice, slotPeakCdeCodeLevel, slotPeakCdeCodeIndex, slotPeakCdeIqPart);
            }

            return ThreeHyphens;
        }

        private string GetLabelStringForFreqError()
        {
            return SoftpanelResources.Freq + " " + SoftpanelResources.ErrorLc;
        }

        private string GetLabelStringForFreqErrorUnit()
        {
            return "(" + SoftpanelResources.Hz + ")";
        }

        private string GetLabelStringForCpichUnit()
        {
            return "(" + SoftpanelResources.Methods.dBUnit() + ")";
        }

        private string GetResultValueForCpich(int index, IEnumParameter radioDevice, SAListParameter<double> slotCpichPower, int precision)
        {
            int totalNumSlots = RhoCommon.GetTotalNumSlots(Data);
            if (IsSlotTraceValid(totalNumSlots) && !RhoCommon.IsPrachPreambleEVM(Data) && index < _activeSlotFlagVector.Value.Length && index < slotCpichPower.Value.Length)
            {
                bool isSlotActive = Convert.ToBoolean(_activeSlotFlagVector.Value[index]);
                // The enum value is cast to RadioDevice and compared with
                // WcdmaRadioDevice.UEAntenna cast the same way.
                if ((RadioDevice)radioDevice.Value == ((RadioDevice)WcdmaRadioDevice.UEAntenna))
                {
                    return GetDoubleValueString(isSlotActive, Convert.ToDouble(slotCpichPower.Value[index]), precision);
                }
                // For any other radio device, passing false as the active flag makes
                // GetDoubleValueString return "---" whatever the value.
                return GetDoubleValueString(false, Convert.ToDouble(slotCpichPower.Value[index]), precision);
            }
            return ThreeHyphens;
        }

        private void AddResultValueForAvgCpich(string name, IEnumParameter radioDevice, IRelativeAmplitudeParameter cpichPowerSlotAvg, int precision)
        {
            var ret = new ResultValueEx(name)
            {
                GetFunction = () => { return GetResultAvgValueForCpich(radioDevice, cpichPowerSlotAvg, precision); }
            };
            AddValue(ret);
        }

        private string GetResultAvgValueForCpich(IEnumParameter radioDevice, IRelativeAmplitudeParameter cpichPowerSlotAvg, int precision)
        {
            // The average is treated as active, so for UEAntenna it is shown unless it is not
            // above InvalidValue.
            if ((RadioDevice)radioDevice.Value == ((RadioDevice)WcdmaRadioDevice.UEAntenna))
            {
                return GetDoubleValueString(true, Convert.ToDouble(cpichPowerSlotAvg.Value), precision);
            }
            return ThreeHyphens;
        }

        private string GetLabelStringForTotalPowerUnit()
        {
            return "(" + SoftpanelResources.Methods.dBm() + ")";
        }
        #endregion

        #region Row visibility
        /// <summary>
        /// One flag per row, 0 to 14; the whole array is replaced rather than changed in place, and
        /// a change notification follows.
        /// </summary>
        public bool[] IsRowVisibles { get; private set; }

        /// <summary>
        /// A change notification is raised only when the value actually changes.
        /// </summary>
        public bool IsRowAvgVisible
        {
            get
            {
                return _isRowAvgVisible;
            }
            set
            {
                if (_isRowAvgVisible != value)
                {
                    _isRowAvgVisible = value;
                    NotifyOfPropertyChange(() => IsRowAvgVisible);
                }
            }
        }

        private void SetRowVisibility()
        {
            var totalSlots = RhoCommon.GetTotalNumSlots(Data);
            // With 10 slots, rows 0 to 9 are true and rows 10 to 14 false; a slot count of 0 or
            // less hides all rows.
            IsRowVisibles = Enumerable.Range(0, 15).Select(slotIndex => slotIndex < totalSlots).ToArray();
            NotifyOfPropertyChange(() => IsRowVisibles);

            // Unlike the slot rows, the averages row does not depend on the slot count.
            IsRowAvgVisible = true;
        }

        #endregion
    }

    /// <summary>
    /// Converter to convert RowVisibility to GridHeight
    /// </summary>
    public class BoolToRowHeightConverter : IValueConverter
    {
        /// <summary>
        /// Convert function
        /// </summary>
        /// <param name="value">as a boolean</param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boolean: true becomes a 1-star height that shares the space, and
            // false becomes a zero height that collapses the row.
            return ((bool)value ? new GridLength(1, GridUnitType.Star) : new GridLength(0));
        }

        /// <summary>
        /// Converts a GridHeight back to RowVisibility.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any height other than zero, whether star or absolute, converts back to true; only a
            // zero absolute height gives false.
            return (((GridLength)value != new GridLength(0) ? 1 : 0) != 0);
        }
    }
}
