/*
 * Feeds a results table of signal-quality metrics to its bound view. Construction runs Initialize,
 * which does the base setup, sets the window title and name, then calls ConfigTable. ConfigTable
 * registers keyed entries: numeric readouts for average and maximum values, localized row and
 * column labels, and four fail markers. Each readout holds a getter that reads a parameter from
 * Data by key at display time and turns it into text through GetDoubleResult or GetFailIndicator.
 * The private getter methods at the end produce the same text as the table's getters.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Binds this view model to DsssPolarMetricsView, which displays the entries that ConfigTable
    /// registers.
    /// </summary>
    [View(typeof(DsssPolarMetricsView))]
    internal class DsssPolarMetricsResultViewModel : ResultViewModelEx
    {
        public DsssPolarMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) 
            :base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs only when the object is exactly this type. For a derived type, this
            // constructor skips it, so none of the title or table setup happens from here.
            if (GetType() == typeof(DsssPolarMetricsResultViewModel)) Initialize();
        }

        /// <summary>
        /// Does the one-time setup in a fixed order: base initialization, then the title, then the
        /// table entries.
        /// </summary>
        private void Initialize()
        {
            // The base setup runs before any title function or table value is attached.
            base.Initialize();

            #region window title

            // The title string is read once here and captured by both lambdas below, so the window
            // title and the name always show the same text.
            var title = SoftpanelResources.IqErrorMetrics;
            // GetWindowTitle is called each time the label is asked for, with the captured title
            // as its input.
            WindowTitle.LabelFunc = () => GetWindowTitle(title);
            Name.GetFunction = () => title;
            #endregion

            ConfigTable();
        }

        /// <summary>
        /// Registers every table entry under a string key, reusing one local for each new entry.
        /// Each object is added before the variable is reassigned, so all entries are kept. The
        /// lambdas read Data only when they are called, so each read reflects the current results
        /// rather than values from setup time.
        /// </summary>
        void ConfigTable()
        {
            #region Average

            // Each average row pairs a view key with a result key and a unit. For example, the RMS
            // EVM average becomes the formatted value, a space and "%".
            IViewValue viewValue = new ResultValueEx("RmsEvmAverage") { GetFunction = () => GetDoubleResult(NameStrings.RmsEvmAvg, "%") };
            AddValue(viewValue);
            viewValue = new ResultValueEx("PeakEvmAverage") { GetFunction = () => GetDoubleResult(NameStrings.PeakEvmAvg, "%") };
            AddValue(viewValue);
            viewValue = new ResultValueEx("KChipEvmAverage") { GetFunction = () => GetDoubleResult(NameStrings.ChipPeakEvmAvg, "%") };
            AddValue(viewValue);
            viewValue = new ResultValueEx("RmsMagErrorAverage") { GetFunction = () => GetDoubleResult(NameStrings.RmsMagErrorAvg, "%") };
            AddValue(viewValue);
            viewValue = new ResultValueEx("RmsPhaseErrorAverage") { GetFunction = () => GetDoubleResult(NameStrings.RmsPhaseErrorAvg, "°") };
            AddValue(viewValue);
            // Frequency error passes no unit, so the text is the formatted value followed by a
            // single space.
            viewValue = new ResultValueEx("FreqErrorAverage") { GetFunction = () => GetDoubleResult(NameStrings.FreqErrorAvgHz) };
            AddValue(viewValue);
            viewValue = new ResultValueEx("IqOriginalOffsetAverage") { GetFunction = () => GetDoubleResult(NameStrings.IQOffsetAvg, "dB") };
            AddValue(viewValue);
            viewValue = new ResultValueEx("PeakBurstPowerAverage") { GetFunction = () => GetDoubleResult(NameStrings.PeakBurstPowerAvg, "dBm") };
            AddValue(viewValue);
            viewValue = new ResultValueEx("AverageBurstPowerAverage") { GetFunction = () => GetDoubleResult(NameStrings.AvgBurstPowerAvg, "dBm") };
            AddValue(viewValue);
            #endregion

            #region Max
            // The maximum rows repeat the average rows with the same units and order, but use the
            // Max result keys.
            viewValue = new ResultValueEx("RmsEvmMax") { GetFunction = () => GetDoubleResult(NameStrings.RmsEvmMax, "%") };
            AddValue(viewValue);
            viewValue = new ResultValueEx("PeakEvmMax") { GetFunction = () => GetDoubleResult(NameStrings.PeakEvmMax, "%") };
            AddValue(viewValue);
            viewValue = new ResultValueEx("KChipEvmMax") { GetFunction = () => GetDoubleResult(NameStrings.ChipPeakEvmMax, "%") };
            AddValue(viewValue);
            viewValue = new ResultValueEx("RmsMagErrorMax") { GetFunction = () => GetDoubleResult(NameStrings.RmsMagErrorMax, "%") };
            AddValue(viewValue);
            viewValue = new ResultValueEx("RmsPhaseErrorMax") { GetFunction = () => GetDoubleResult(NameStrings.RmsPhaseErrorMax, "°") };
            AddValue(viewValue);
            viewValue = new ResultValueEx("FreqErrorMax") { GetFunction = () => GetDoubleResult(NameStrings.FreqErrorMaxHz) };
            AddValue(viewValue);
            viewValue = new ResultValueEx("IqOriginalOffsetMax") { GetFunction = () => GetDoubleResult(NameStrings.IQOffsetMax, "dB") };
            AddValue(viewValue);
            viewValue = new ResultValueEx("PeakBurstPowerMax") { GetFunction = () => GetDoubleResult(NameStrings.PeakBurstPowerMax, "dBm") };
            AddValue(viewValue);
            viewValue = new ResultValueEx("AverageBurstPowerMax") { GetFunction = () => GetDoubleResult(NameStrings.AvgBurstPowerMax, "dBm") };
            AddValue(viewValue);
            #endregion

            #region labels
            // LabelFunc receives a method group rather than a string, so the resource text is
            // looked up each time the label is shown.
            viewValue = new LocalLabel("RmsEvmLabel") { LabelFunc =SoftpanelResources.Methods.RMSEVM};
            AddValue(viewValue);
            viewValue = new LocalLabel("PeakEvmLabel") { LabelFunc =SoftpanelResources.Methods.PeakEVM};
            AddValue(viewValue);
            viewValue = new LocalLabel("KChipEvmLabel") { LabelFunc =SoftpanelResources.Methods.KChipsEvm1};
            AddValue(viewValue);
            viewValue = new LocalLabel("RmsMagErrorLabel") { LabelFunc =SoftpanelResources.Methods.RmsMagError1};
            AddValue(viewValue);
            viewValue = new LocalLabel("RmsPhaseErrorLabel") { LabelFunc =SoftpanelResources.Methods.RmsPhaseError1};
            AddValue(viewValue);
            viewValue = new LocalLabel("FreqErrorLabel") { LabelFunc =SoftpanelResources.Methods.FrequencyError1};
            AddValue(viewValue);
            viewValue = new LocalLabel("IqOriginalOffsetLabel") { LabelFunc =SoftpanelResources.Methods.IqOriginOffset1};
            AddValue(viewValue);
            viewValue = new LocalLabel("PeakBurstPowerLabel") { LabelFunc =SoftpanelResources.Methods.PeakBurstPower1};
            AddValue(viewValue);
            viewValue = new LocalLabel("AverageBurstPowerLabel") { LabelFunc =SoftpanelResources.Methods.AvgBurstPower1};
            AddValue(viewValue);
            // These two labels head the maximum and average columns. The other labels name the
            // metric rows.
            viewValue = new LocalLabel("MaxLabel") { LabelFunc =SoftpanelResources.Methods.Max};
            AddValue(viewValue);
            viewValue = new LocalLabel("AvgLabel") { LabelFunc =SoftpanelResources.Methods.Avg};
            AddValue(viewValue);
            #endregion

            #region Pass/Fail
            // Only four metrics have a fail marker. The getter yields "F" or an empty string, and
            // StyleFunc is set to FilledColorMethods.Red for each of these cells.
            viewValue = new ResultValueEx("IsRmsEvmPass") { GetFunction = () => GetFailIndicator(NameStrings.RmsEvmFailStatus), StyleFunc = FilledColorMethods.Red};
            AddValue(viewValue);
            viewValue = new ResultValueEx("IsFreqErrorPass") { GetFunction = () => GetFailIndicator(NameStrings.FreqErrorFailStatus), StyleFunc = FilledColorMethods.Red};
            AddValue(viewValue);
            viewValue = new ResultValueEx("IsIqOriginalOffsetPass") { GetFunction = () => GetFailIndicator(NameStrings.IQOffsetFailStatus), StyleFunc = FilledColorMethods.Red};
            AddValue(viewValue);
            viewValue = new ResultValueEx("Is1kChipEvmPass") { GetFunction = () => GetFailIndicator(NameStrings.ChipsEvmFailStatus), StyleFunc = FilledColorMethods.Red};
            AddValue(viewValue);
            #endregion
        }

        /// <summary>
        /// Builds the display text by joining the parameter's FormattedValue, one space and the
        /// unit. SafeGet fetches the numeric parameter by key from Data.
        /// </summary>
        private string GetDoubleResult(string key, string unit = "")
        {
            return Data.SafeGet<INumericParameter>(key).FormattedValue + " " + unit;
        }

        /// <summary>
        /// Turns a boolean result into a marker. A value equal to false gives an empty string, and
        /// any other value gives "F".
        /// </summary>
        private string GetFailIndicator(string key)
        {
            var result = Data.SafeGet<IBooleanParameter>(key).Value;
            // The comparison is written as result == false rather than a plain negation. Only an
            // exact false gives the empty string.
            return result == false ? string.Empty : "F";
        }

        #region result text getters
        // These helpers return the same text as the table's getter functions, one per key. Keep
        // their keys and units in step with ConfigTable.
        // ReSharper disable UnusedMember.Local
        private object GetRmsEvmAvg() { return GetDoubleResult(NameStrings.RmsEvmAvg, "%"); }
        private object GetPeakEvmAvg() { return GetDoubleResult(NameStrings.PeakEvmAvg, "%"); }
        private object GetChipPeakEvmAvg() { return GetDoubleResult(NameStrings.ChipPeakEvmAvg, "%"); }
        private object GetRmsMagErrorAvg() { return GetDoubleResult(NameStrings.RmsMagErrorAvg, "%"); }
        private object GetRmsPhaseErrorAvg() { return GetDoubleResult(NameStrings.RmsPhaseErrorAvg, "°"); }
        private object GetFreqErrorAvg() { return GetDoubleResult(NameStrings.FreqErrorAvgHz); }
        private object GetIqOffsetAvg() { return GetDoubleResult(NameStrings.IQOffsetAvg, "dB"); }
        private object GetPeakBurstPowerAvg() { return GetDoubleResult(NameStrings.PeakBurstPowerAvg, "dBm"); }
        private object GetAvgBurstPowerAvg() { return GetDoubleResult(NameStrings.AvgBurstPowerAvg, "dBm"); }
        /// <summary>
        /// The maximum getters mirror the average getters above, one for one, with matching units.
        /// </summary>
        private object GetRmsEvmMax() { return GetDoubleResult(NameStrings.RmsEvmMax, "%"); }
        private object GetPeakEvmMax() { return GetDoubleResult(NameStrings.PeakEvmMax, "%"); }
        private object GetChipPeakEvmMax() { return GetDoubleResult(NameStrings.ChipPeakEvmMax, "%"); }
        private object GetRmsMagErrorMax() { return GetDoubleResult(NameStrings.RmsMagErrorMax, "%"); }
        private object GetRmsPhaseErrorMax() { return GetDoubleResult(NameStrings.RmsPhaseErrorMax, "°"); }
        private object GetFreqErrorMax() { return GetDoubleResult(NameStrings.FreqErrorMaxHz); }
        private object GetIqOffsetMax() { return GetDoubleResult(NameStrings.IQOffsetMax, "dB"); }
        private object GetPeakBurstPowerMax() { return GetDoubleResult(NameStrings.PeakBurstPowerMax, "dBm"); }
        private object GetAvgBurstPowerMax() { return GetDoubleResult(NameStrings.AvgBurstPowerMax, "dBm"); }
        /// <summary>
        /// These four return the same marker as the Pass/Fail rows, using the same fail-status
        /// keys.
        /// </summary>
        private object GetRmsEvmFail() { return GetFailIndicator(NameStrings.RmsEvmFailStatus); }
        private object GetFreqErrorFail() { return GetFailIndicator(NameStrings.FreqErrorFailStatus); }
        private object GetIqOffsetFail() { return GetFailIndicator(NameStrings.IQOffsetFailStatus); }
        /// <summary>
        /// Returns object, like the other getters here, although the value is the string from
        /// GetFailIndicator.
        /// </summary>
        private object GetChipsEvmFail() { return GetFailIndicator(NameStrings.ChipsEvmFailStatus); }
        // ReSharper restore UnusedMember.Local
        #endregion
    }
}
