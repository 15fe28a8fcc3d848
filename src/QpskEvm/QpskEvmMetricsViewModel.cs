/*
 * Builds the QPSK EVM metrics table, in a view chosen by the type argument T. The constructor
 * fetches the "QPSK EVM Scalar Results" list once, then registers one result value per metric.
 * Each value holds a closure that reads its entry from that list each time it is shown. The scalar
 * list is ordered in pairs, average then maximum: RMS EVM 0/1, peak EVM 2/3, magnitude error 4/5,
 * phase error 6/7, frequency error 8/9, followed by IQ offset at 10. Localized row and column
 * labels are added, along with two red "F" markers that appear only when the RMS EVM or frequency
 * error average pass flag is false.
 */
using System;

using Assm = Xsa.Presentation.Common;
using ICore = Keysight.XFramework.Common;
using Core = Keysight.XFramework.Presentation;
using Qpsk = Agilent.SA.Measurements.QpskEvm;
using QpskSa = Agilent.SA.Measurements.QpskEvm.SA;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.QpskEvm
{
    sealed class QpskEvmMetricsViewModel<T> : ResultViewModelEx
        where T : Keysight.XFramework.Controls.View
    {
        /// <summary>
        /// Fetched once in the constructor; the formatters below read its Value on every call, so
        /// each display shows the current results without fetching the list again.
        /// </summary>
        private Keysight.SA.Data.IListParameter _scalarResultList;
        /// <summary>
        /// Formats percent, degree and dB values as bare numbers; the callers append the unit text.
        /// </summary>
        private ICore.ValueConverter _noUnitValueConverter;
        /// <summary>
        /// Formats frequency errors using the Hz/mHz/µHz unit list, so no unit is appended by the
        /// caller.
        /// </summary>
        private ICore.ValueConverter _frequencyValueConverter;

        public QpskEvmMetricsViewModel(
            IViewDataEx viewData,
            Keysight.XFramework.Presentation.IViewModel parent,
            ICore.Locator locator,
            ICore.ServiceContext serviceContext,
            string resultName,
            Func<string> windowTitleFunc)
            : base(viewData, parent, locator, serviceContext)
        {
            _noUnitValueConverter = new ICore.NumericConverter(ICore.Units.NoUnits, 2);
            _frequencyValueConverter = new ICore.NumericConverter(new ICore.Units("Hz,mHz,µHz"), 2);

            ResultName = resultName;
            Initialize();

            WindowTitle.LabelFunc = () => GetWindowTitle(windowTitleFunc);
            Name.GetFunction = windowTitleFunc;

            // The indexes passed to the formatters below refer to positions in this list.
            _scalarResultList = Data.SafeGet<Keysight.SA.Data.IListParameter>("QPSK EVM Scalar Results");

            {
                ResultValueEx resultValue = new ResultValueEx("RmsEvmMax");
                // Index 1 holds the maximum and index 0, in the next value, the average; the same
                // odd = max, even = average pattern holds up to index 9.
                resultValue.GetFunction = () => GetFixedUnitFormattedValue(1, "%");
                AddValue(resultValue);
            }

            {
                ResultValueEx resultValue = new ResultValueEx("RmsEvmAvg");
                resultValue.GetFunction = () => GetFixedUnitFormattedValue(0, "%");
                AddValue(resultValue);
            }

            {
                ResultValueEx resultValue = new ResultValueEx("PeakEvmMax");
                resultValue.GetFunction = () => GetFixedUnitFormattedValue(3, "%");
                AddValue(resultValue);
            }

            {
                ResultValueEx resultValue = new ResultValueEx("PeakEvmAvg");
                resultValue.GetFunction = () => GetFixedUnitFormattedValue(2, "%");
                AddValue(resultValue);
            }

            {
                ResultValueEx resultValue = new ResultValueEx("MagErrorMax");
                resultValue.GetFunction = () => GetFixedUnitFormattedValue(5, "%");
                AddValue(resultValue);
            }

            {
                ResultValueEx resultValue = new ResultValueEx("MagErrorAvg");
                resultValue.GetFunction = () => GetFixedUnitFormattedValue(4, "%");
                AddValue(resultValue);
            }

            {
                ResultValueEx resultValue = new ResultValueEx("PhaseErrorMax");
                resultValue.GetFunction = () => GetFixedUnitFormattedValue(7, "°");
                AddValue(resultValue);
            }

            {
                ResultValueEx resultValue = new ResultValueEx("PhaseErrorAvg");
                resultValue.GetFunction = () => GetFixedUnitFormattedValue(6, "°");
                AddValue(resultValue);
            }

            {
                ResultValueEx resultValue = new ResultValueEx("FreqErrorMax");
                resultValue.GetFunction = () => GetFrequencyFormattedValue(9);
                AddValue(resultValue);
            }

            {
                ResultValueEx resultValue = new ResultValueEx("FreqErrorAvg");
                resultValue.GetFunction = () => GetFrequencyFormattedValue(8);
                AddValue(resultValue);
            }

            {
                // IQ offset has a single entry at index 10 and no average/max pair.
                ResultValueEx resultValue = new ResultValueEx("IqOffset");
                resultValue.GetFunction = () => GetFixedUnitFormattedValue(10, "dB");
                AddValue(resultValue);
            }

            // The labels are static text, built from localized resources when they are displayed.
            AddValue(new Core.LocalLabel("RmsEvmLabel")
            {
                LabelFunc = () => SoftpanelResources.RmsUpperCase + " " + SoftpanelResources.EVM
            }
            );

            AddValue(new Core.LocalLabel("PeakEvmLabel")
            {
                LabelFunc = () => SoftpanelResources.Peak + " " + SoftpanelResources.EVM
            }
            );

            AddValue(new Core.LocalLabel("MagErrorLabel")
            {
                LabelFunc = SoftpanelResources.Methods.MagError
            }
            );

            AddValue(new Core.LocalLabel("PhaseErrorLabel")
            {
                LabelFunc = SoftpanelResources.Methods.PhaseError
            }
            );

            AddValue(new Core.LocalLabel("FreqErrorLabel")
            {
                LabelFunc = () => SoftpanelResources.Freq + " " + SoftpanelResources.ErrorLc
            }
            );

            AddValue(new Core.LocalLabel("IqOffsetLabel")
            {
                LabelFunc = SoftpanelResources.Methods.IQOriginOffset
            }
            );

            AddValue(new Core.LocalLabel("MaxLabel")
            {
                LabelFunc = SoftpanelResources.Methods.Max
            }
            );

            AddValue(new Core.LocalLabel("AvgLabel")
            {
                LabelFunc = SoftpanelResources.Methods.Avg
            }
            );

            AddValue(new Core.LocalLabel("AverageLabel")
            {
                LabelFunc = SoftpanelResources.Methods.Average
            }
            );

            Keysight.SA.Data.IBooleanParameter isRmsEvmAvgPassParameter = Data.SafeGet<Keysight.SA.Data.IBooleanParameter>("IsRmsEvmAvgPass");
            {
                ResultValueEx resultValue = new ResultValueEx("IsRmsEvmAvgPass");
                // The text is always "F"; only its visibility changes.
                resultValue.GetFunction = () => "F";
                // The modifier is tied to the pass parameter and shows the "F" only when the
                // parameter is false, that is, when the average fails.
                resultValue.Modifier = new ValueModifier<ResultValueEx>(e => e.IsVisible = !isRmsEvmAvgPassParameter.Value, isRmsEvmAvgPassParameter);
                resultValue.StyleFunc = Xsa.Presentation.Common.FilledColorMethods.Red;
                AddValue(resultValue);
            }

            Keysight.SA.Data.IBooleanParameter isFreqErrorAvgPassParameter = Data.SafeGet<Keysight.SA.Data.IBooleanParameter>("IsFreqErrorAvgPass");
            {
                ResultValueEx resultValue = new ResultValueEx("IsFreqErrorAvgPass");
                resultValue.GetFunction = () => "F";
                resultValue.Modifier = new ValueModifier<ResultValueEx>(e => e.IsVisible = !isFreqErrorAvgPassParameter.Value, isFreqErrorAvgPassParameter);
                resultValue.StyleFunc = Xsa.Presentation.Common.FilledColorMethods.Red;
                AddValue(resultValue);
            }
        }

        /// <summary>
        /// Returns the entry at index as a number plus a space and the unit, or an empty string
        /// when the list is too short; e.g. with 10 entries, index 10 (IQ offset) shows blank.
        /// </summary>
        private string GetFixedUnitFormattedValue(int index, string unit)
        {
            if (index < _scalarResultList.Value.Length)
            {
                return _noUnitValueConverter.ConvertToString(_scalarResultList.Value[index]) + " " + unit;
            }
            return string.Empty;
        }

        /// <summary>
        /// Same bounds rule as GetFixedUnitFormattedValue; the frequency converter adds the unit
        /// itself.
        /// </summary>
        private string GetFrequencyFormattedValue(int index)
        {
            if (index < _scalarResultList.Value.Length)
            {
                return _frequencyValueConverter.ConvertToString(_scalarResultList.Value[index]);
            }
            return string.Empty;
        }

        protected override Type ViewType
        {
            // The view class is taken from the type argument, so the caller picks the view when it
            // creates this view model.
            get { return typeof(T); }
        }
    }
}
