/*
 * Publishes WLAN EVM metrics as display values for a table view: each measurement result is read
 * as a numeric or boolean parameter and formatted as text. The values in the table are added once
 * during setup, and each value is a delegate that reads its parameter again whenever it is
 * evaluated. Two enum parameters, the radio standard and the standard mode, are watched through
 * dependency values, and their change callbacks raise property-change notifications for IsAcAx and
 * IsTriggerBased. Setup runs from the constructor only when the object is exactly this type.
 */
using Keysight.SA.Data;
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.WlanEvm;
using Xsa.Presentation.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Table view model for the OFDM metrics; the View attribute binds it to OfdmPolarMetricsView.
    /// </summary>
    [View(typeof(OfdmPolarMetricsView))]
    internal class OfdmPolarMetricsResultViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Assigned during Initialize; IsAcAx reads it on every get, so that getter relies on
        /// Initialize having run.
        /// </summary>
        private IEnumParameter _radioStd;
        /// <summary>
        /// Assigned during Initialize; IsTriggerBased casts its current Value to StdModeEnum on
        /// every get.
        /// </summary>
        private IEnumParameter _stdMode;

        /// <summary>
        /// True when the radio standard passes either the 11ac check or the 11ax check; refreshed
        /// in the view through RadioStd_ValueChanged.
        /// </summary>
        public bool IsAcAx
        {
            get { return Utilities.Is11ac(_radioStd) || Utilities.Is11ax(_radioStd); }
        }

        /// <summary>
        /// Compares the enum parameter's raw Value, cast to StdModeEnum, with TriggerBased; any
        /// other mode gives false.
        /// </summary>
        public bool IsTriggerBased
        {
            get { return ((StdModeEnum)_stdMode.Value) == StdModeEnum.TriggerBased; }
        }

        public OfdmPolarMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // The exact-type check means a derived type does not run this class's private setup
            // from this constructor.
            if (GetType() == typeof(OfdmPolarMetricsResultViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            // Runs the base setup before the title, name and values below are attached.
            base.Initialize();
            string title = SoftpanelResources.OfdmEvmMetrics;
            // The title string is captured once, and the window title is computed from it by
            // GetWindowTitle each time the label is read.
            this.WindowTitle.LabelFunc = () => GetWindowTitle(title);
            this.Name.GetFunction = () => title;

            // The dependency value added below holds this same parameter object, so the field and
            // the change callback track one instance.
            _radioStd = this.Data.SafeGet<IEnumParameter>("WLANRadioStd");
            // Setting ChangedAction connects the radio-standard parameter to
            // RadioStd_ValueChanged.
            this.AddValue(new DependencyValue(Data, 
                "RasioStdDependency", _radioStd)
                {
                    ChangedAction = RadioStd_ValueChanged
                });
            // The standard-mode parameter is wired the same way, so changes reach
            // StdMode_ValueChanged and then IsTriggerBased.
            _stdMode = this.Data.SafeGet<IEnumParameter>("ofdm11acStdMode");
            this.AddValue(new DependencyValue(Data, 
                "StdModeDependency", _stdMode)
                {
                    ChangedAction = StdMode_ValueChanged
                });
            // Runs after both fields are assigned, so the table values are added last.
            ConfigTable();
        }

        /// <summary>
        /// Only raises the notification; IsTriggerBased computes its value again when it is read.
        /// </summary>
        void StdMode_ValueChanged()
        {
            this.NotifyOfPropertyChange(() => IsTriggerBased);
        }

        /// <summary>
        /// Only raises the notification for IsAcAx, which reads _radioStd again on its next get.
        /// </summary>
        void RadioStd_ValueChanged()
        {
            this.NotifyOfPropertyChange(() => IsAcAx);
        }

        /// <summary>
        /// Adds every table entry under a string key: result values, row and column labels, and
        /// fail indicators. Each entry sits in its own brace block so the local name can be reused,
        /// and its getter reads the data only when it is evaluated.
        /// </summary>
        private void ConfigTable()
        {
            {
                var result = new ResultValueEx("RmsEvmAverage");
                result.GetFunction = () => GetDoubleResult(NameStrings.RmsEvmAvg, "dB");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("PeakEvmAverage");
                result.GetFunction = () => GetDoubleResult(NameStrings.PeakEvmAvg, "dB");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("PilotEvmAverage");
                result.GetFunction = () => GetDoubleResult(NameStrings.PilotEvmAvg, "dB");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("DataEvmAverage");
                result.GetFunction = () => GetDoubleResult(NameStrings.DataEvmAvg, "dB");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("FreqErrorAverage");
                // No unit is passed here, so GetDoubleResult appends an empty unit after the
                // separating space.
                result.GetFunction = () => GetDoubleResult(NameStrings.FreqErrorAvgHz);
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("SymbolClockErrorAverage");
                result.GetFunction = () => GetDoubleResult(NameStrings.ClockErrorAvg, "ppm");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("IqOriginalOffsetAverage");
                result.GetFunction = () => GetDoubleResult(NameStrings.IQOffsetAvg, "dB");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("PeakBurstPowerAverage");
                result.GetFunction = () => GetDoubleResult(NameStrings.PeakBurstPowerAvg, "dBm");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("AverageBurstPowerAverage");
                result.GetFunction = () => GetDoubleResult(NameStrings.AvgBurstPowerAvg, "dBm");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("RmsEvmMax");
                result.GetFunction = () => GetDoubleResult(NameStrings.RmsEvmMax, "dB");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("PeakEvmMax");
                result.GetFunction = () => GetDoubleResult(NameStrings.PeakEvmMax, "dB");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("PilotEvmMax");
                result.GetFunction = () => GetDoubleResult(NameStrings.PilotEvmMax, "dB");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("DataEvmMax");
                result.GetFunction = () => GetDoubleResult(NameStrings.DataEvmMax, "dB");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("FreqErrorMax");
                result.GetFunction = () => GetDoubleResult(NameStrings.FreqErrorMaxHz);
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("SymbolClockErrorMax");
                result.GetFunction = () => GetDoubleResult(NameStrings.ClockErrorMax, "ppm");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("IqOriginalOffsetMax");
                result.GetFunction = () => GetDoubleResult(NameStrings.IQOffsetMax, "dB");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("PeakBurstPowerMax");
                result.GetFunction = () => GetDoubleResult(NameStrings.PeakBurstPowerMax, "dBm");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("AverageBurstPowerMax");
                result.GetFunction = () => GetDoubleResult(NameStrings.AvgBurstPowerMax, "dBm");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("CommonPilotErrorMax");
                // These two entries pass literal data keys rather than NameStrings constants, with
                // "%rms" as the unit text.
                result.GetFunction = () => GetDoubleResult("CommonPilotErrorMax", "%rms");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("CommonPilotErrorAverage");
                result.GetFunction = () => GetDoubleResult("CommonPilotErrorAvg", "%rms");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("InbandEmissionMax");
                // The in-band emission values read the keys MaxInBandEmissionMax and
                // MaxInBandEmissionAvg.
                result.GetFunction = () => GetDoubleResult("MaxInBandEmissionMax", "dB");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("InbandEmissionAverage");
                result.GetFunction = () => GetDoubleResult("MaxInBandEmissionAvg", "dB");
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("TimeOffset");
                result.GetFunction = () => GetDoubleResult(NameStrings.TimeOffset, "us");
                this.AddValue(result);
            }

            {
                // The label block supplies the display text for each row, taking it from resource
                // methods through LabelFunc.
                var label = new LocalLabel("RmsEvmLabel");
                label.LabelFunc = SoftpanelResources.Methods.RMSEVM;
                this.AddValue(label);
            }

            {
                var label = new LocalLabel("PeakEvmLabel");
                label.LabelFunc = SoftpanelResources.Methods.PeakEVM;
                this.AddValue(label);
            }

            {
                var label = new LocalLabel("PilotEvmLabel");
                label.LabelFunc = SoftpanelResources.Methods.PilotEVM;
                this.AddValue(label);
            }

            {
                var label = new LocalLabel("DataEvmLabel");
                label.LabelFunc = SoftpanelResources.Methods.DataEVM;
                this.AddValue(label);
            }

            {
                var label = new LocalLabel("FreqErrorLabel");
                label.LabelFunc = SoftpanelResources.Methods.FrequencyError1;
                this.AddValue(label);
            }

            {
                var label = new LocalLabel("SymbolClockErrorLabel");
                label.LabelFunc = SoftpanelResources.Methods.SymbolClockError1;
                this.AddValue(label);
            }

            {
                var label = new LocalLabel("IqOriginalOffsetLabel");
                label.LabelFunc = SoftpanelResources.Methods.IqOriginOffset1;
                this.AddValue(label);
            }

            {
                var label = new LocalLabel("PeakBurstPowerLabel");
                label.LabelFunc = SoftpanelResources.Methods.PeakBurstPower1;
                this.AddValue(label);
            }

            {
                var label = new LocalLabel("AverageBurstPowerLabel");
                label.LabelFunc = SoftpanelResources.Methods.AvgBurstPower1;
                this.AddValue(label);
            }

            {
                var label = new LocalLabel("CommonPilotErrorLabel");
                label.LabelFunc = SoftpanelResources.Methods.CommonPilotError1;
                this.AddValue(label);
            }

            {
                var label = new LocalLabel("InbandEmissionLabel");
                label.LabelFunc = SoftpanelResources.Methods.PeakRmsUnusedToneError1;
                this.AddValue(label);
            }

            {
                var label = new LocalLabel("TimeOffsetLabel");
                label.LabelFunc = SoftpanelResources.Methods.TimeOffset;
                this.AddValue(label);
            }

            {
                // The Max and Avg labels come from resources in the same way as the row labels.
                var label = new LocalLabel("MaxLabel");
                label.LabelFunc = SoftpanelResources.Methods.Max;
                this.AddValue(label);
            }
            {
                var label = new LocalLabel("AvgLabel");
                label.LabelFunc = SoftpanelResources.Methods.Avg;
                this.AddValue(label);
            }

            {
                // The fail-indicator entries show "F" or an empty string, as decided by
                // GetFailIndicator, and a StyleFunc is set on each.
                var result = new ResultValueEx("IsRmsEvmPass");
                result.GetFunction = () => GetFailIndicator(NameStrings.RmsEvmFailStatus);
                // The style is attached through StyleFunc in the same way for all four indicators.
                result.StyleFunc = FilledColorMethods.Red;
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("IsFreqErrorPass");
                result.GetFunction = () => GetFailIndicator(NameStrings.FreqErrorFailStatus);
                result.StyleFunc = FilledColorMethods.Red;
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("IsSymbolClockErrorPass");
                result.GetFunction = () => GetFailIndicator(NameStrings.ClockErrorFailStatus);
                result.StyleFunc = FilledColorMethods.Red;
                this.AddValue(result);
            }

            {
                var result = new ResultValueEx("IsIqOriginalOffsetPass");
                result.GetFunction = () => GetFailIndicator(NameStrings.IQOffsetFailStatus);
                result.StyleFunc = FilledColorMethods.Red;
                this.AddValue(result);
            }
        }

        /// <summary>
        /// The unit defaults to empty, so callers that omit it still get the formatting below.
        /// </summary>
        private string GetDoubleResult(string key, string unit = "")
        {
            // Joins the parameter's FormattedValue, one space and the unit. For example, "-35.2"
            // with "dB" gives "-35.2 dB", and with the default unit the text ends in the space.
            return Data.SafeGet<INumericParameter>(key).FormattedValue + " " + unit;
        }

        /// <summary>
        /// Maps the boolean status parameter to text: true gives "F" and false gives an empty
        /// string.
        /// </summary>
        private string GetFailIndicator(string key)
        {
            if (!Data.SafeGet<IBooleanParameter>(key).Value)
            {
                return string.Empty;
            }
            return "F";
        }
    }
}
