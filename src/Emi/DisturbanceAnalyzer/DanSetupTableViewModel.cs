/*
 * Builds the setup-table dialog page in three groups: measurement setup, duration and the click
 * test procedure, followed by a touch-setting label. Initialize caches the hours, minutes,
 * seconds, click-rate-type and frequency-range parameters before the add methods run, because
 * their modifiers and the duration label read those fields. Modifiers show the manual frequency
 * only when the frequency range is Manual, and show the user-defined click rate only when the
 * click-rate type is Manual. The duration heading is rebuilt from the three time parameters in a
 * StringBuilder that is reused each time.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DisturbanceAnalyzer;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Text;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    /// <summary>
    /// View model for the Setup table view
    /// </summary>
    [View(typeof(DanSetupTableView))]
    public class DanSetupTableViewModel : DialogPageViewModelEx
    {
        #region Localization

        /// <summary>
        /// The time parameters are cached so the duration label's modifier and the hour, minute and
        /// second values use the same parameter objects.
        /// </summary>
        private IIntParameter _hours;
        private IIntParameter _minutes;
        private IIntParameter _seconds;
        /// <summary>
        /// The buffer is reused by GetDuration, which clears it on each call.
        /// </summary>
        private StringBuilder _duration;
        /// <summary>
        /// The click-rate type and frequency range are cached so the visibility modifiers can test
        /// their values.
        /// </summary>
        private IEnumParameter<ClickRateLqType> _clickRateLqType;
        private IEnumParameter<FrequencyRange> _frequencyRange;

        #endregion  Localization

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DanSetupTableViewModel" /> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent view.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public DanSetupTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this class, leaving derived classes
            // to initialize themselves.
            if (GetType() == typeof(DanSetupTableViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Initializes the view model
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // These fields must be set before the add methods below, because those methods pass
            // them to values and modifiers.
            _hours = Data.SafeGet<IIntParameter>(NameStrings.Hours);
            _minutes = Data.SafeGet<IIntParameter>(NameStrings.Minutes);
            _seconds = Data.SafeGet<IIntParameter>(NameStrings.Seconds);
            _clickRateLqType = Data.SafeGet<IEnumParameter<ClickRateLqType>>(NameStrings.ClickRateLqType);
            _frequencyRange = Data.SafeGet<IEnumParameter<FrequencyRange>>(NameStrings.FrequencyRange);
            // GetDuration appends to this buffer, so it must exist before the duration label can
            // produce its text.
            _duration = new StringBuilder();

            // The groups are added in this sequence: measurement setup, then duration, then test
            // procedure.
            AddMeasurementSetupValues();
            AddDurationValues();
            AddTestProcedureValues();

            // Touch Setting 
            //
            LocalLabel touchSetting = new LocalLabel("TouchSetting")
            {
                LabelFunc = SoftpanelResources.Methods.TouchSetting
            };
            AddValue(touchSetting);
        }

        /// <summary>
        /// Configure and add Measurement Setup values
        /// </summary>
        private void AddMeasurementSetupValues()
        {
            // Measurement Setup Group
            //
            LocalLabelEx measSetup = new LocalLabelEx("MeasSetup")
            {
                LabelFunc = SoftpanelResources.Methods.MeasurementSetup
            };
            AddValue(measSetup);

            // AUTO/Manual Choice
            //
            EnumParamValue frequencyRange = new EnumParamValue(_frequencyRange)
            {
                LabelFunc = SoftpanelResources.Methods.Frequency
            };
            // The value wraps the cached _frequencyRange, the same parameter the manual-frequency
            // modifier tracks.
            AddValue(frequencyRange);

            // Manual Frequency
            NumericParamValue manFrequency = new NumericParamValue(Data, NameStrings.Frequency)
            {
                LabelFunc = SoftpanelResources.Methods.ManualFrequency,
                Units = UnitTerminations.FrequencyUnits
            };
            // The manual frequency is Visible only when the range is Manual; for any other range
            // it is Collapsed.
            manFrequency.Modifier = new ValueModifier<ParamValue>(pv => { pv.Visibility = _frequencyRange.Value == FrequencyRange.Manual ? VisibilityType.Visible : VisibilityType.Collapsed; }, _frequencyRange);
            AddValue(manFrequency);

            // Limit
            NumericParamValue distLimit = new NumericParamValue(Data, NameStrings.Limit)
            {
                LabelFunc = SoftpanelResources.Methods.Limit,
            };
            AddValue(distLimit);

            // Limit Line 
            BooleanParamValue distLimitLineBox = new BooleanParamValue(Data, NameStrings.LimitState, BoolLabelType.YesNo)
            {
            };
            // No label function is set for the limit-line switch, which uses Yes/No labels.
            AddValue(distLimitLineBox);

            // Attenuation
            //
            NumericParamValue attenuation = new NumericParamValue(Data, NameStrings.Attenuation)
            {
                LabelFunc = SoftpanelResources.Methods.Attenuation,
                Units = UnitTerminations.DbUnits
            };

            AddValue(attenuation);

            //Attenuation Auto/Manual
            //
            BooleanParamValue attenuationState = new BooleanParamValue(Data, NameStrings.AttenuationState, BoolLabelType.YesNo)
            {
            };

            // The attenuation Auto/Manual switch also has no label function and uses Yes/No
            // labels.
            AddValue(attenuationState);

            // Terminal type
            //
            EnumParamValue terminal = new EnumParamValue(Data, NameStrings.TerminalType)
            {
                LabelFunc = SoftpanelResources.Methods.Terminal
            };
            AddValue(terminal);

            // Correction
            //
            NumericParamValue clickCorrection = new NumericParamValue(Data, NameStrings.Correction)
            {
                LabelFunc = SoftpanelResources.Methods.ClickCorrection,
                Units = UnitTerminations.DbUnits
            };
            // The click correction is entered in dB, the same units as attenuation.
            AddValue(clickCorrection);

            //
            // End Measurement Setup Group
        }

        /// <summary>
        /// Configure and add values for the Duration group
        /// </summary>
        private void AddDurationValues()
        {
            // Duration
            //
            LocalLabelEx durationLabel = new LocalLabelEx("Duration")
            {
                LabelFunc = GetDuration
            };
            // When hours, minutes or seconds change, the modifier sets GetDuration as the label
            // function again, so the heading is built from the new values.
            durationLabel.Modifier = new ValueModifier<LocalLabelEx>(lb => { lb.LabelFunc = GetDuration; }, _hours, _minutes, _seconds);
            AddValue(durationLabel);

            // Hour
            //
            NumericParamValue hours = new NumericParamValue(_hours)
            {
                LabelFunc = SoftpanelResources.Methods.Hours
            };
            // Hours, minutes and seconds wrap the cached parameters rather than looking them up
            // again by name.
            AddValue(hours);

            // Minutes
            //
            NumericParamValue minutes = new NumericParamValue(_minutes)
            {
                LabelFunc = SoftpanelResources.Methods.Minutes
            };
            AddValue(minutes);

            // Seconds
            //
            NumericParamValue seconds = new NumericParamValue(_seconds)
            {
                LabelFunc = SoftpanelResources.Methods.Seconds
            };
            AddValue(seconds);

            //
            // End Duration Group
        }

        /// <summary>
        /// Get the duration of the measurement
        /// </summary>
        /// <returns>The measurement duration</returns>
        private string GetDuration()
        {
            // The shared buffer is cleared first; without this, each call would append to the
            // previous heading.
            _duration.Clear();
            // The heading is the localized "Duration" text, then " (hh:mm:ss)  ", then the value
            // from EmiDisplayUtil.
            _duration.Append(SoftpanelResources.Methods.Duration()).Append(" (hh:mm:ss)  ");
            _duration.Append(EmiDisplayUtil.GetDurationValue(Data));
            return _duration.ToString();
        }

        /// <summary>
        /// Configure and add values for the Click Test Procedure
        /// </summary>
        private void AddTestProcedureValues()
        {
            // Test Procedure Group
            //
            LocalLabelEx testProcedure = new LocalLabelEx("TestProcedure")
            {
                LabelFunc = () => "Test Procedure"
            };

            // The test-procedure header uses a fixed English text rather than a resource method.
            AddValue(testProcedure);

            // Click Rate of Disturbances
            //
            EnumParamValue clickRateLqType = new EnumParamValue(Data, NameStrings.ClickRateLqType)
            {
                LabelFunc = SoftpanelResources.Methods.ClickRate
            };
            AddValue(clickRateLqType);

            // The label has two lines: the click-rate text on the first and the user-defined text
            // in parentheses on the second.
            NumericParamValue clickRateLq = new NumericParamValue(Data, NameStrings.ClickRateLq)
            {
                LabelFunc = () => SoftpanelResources.Methods.ClickRate() + "\r\n(" + SoftpanelResources.Methods.UserDefined() + ")"
            };

            // The user-defined click rate is Visible only when the click-rate type is Manual;
            // otherwise it is Collapsed.
            clickRateLq.Modifier = new ValueModifier<ParamValue>(pv => { pv.Visibility = _clickRateLqType.Value == ClickRateLqType.Manual ? VisibilityType.Visible : VisibilityType.Collapsed; }, _clickRateLqType);
            AddValue(clickRateLq);

            // Click Count
            //
            NumericParamValue clickRateLimit = new NumericParamValue(Data, NameStrings.ClickLimit)
            {
                LabelFunc = SoftpanelResources.Methods.ClickCount
            };
            AddValue(clickRateLimit);

            BooleanParamValue clickRateLimitState = new BooleanParamValue(Data, NameStrings.ClickLimitState, BoolLabelType.OnOff)
            {
            };
            // The click-limit switch shows On/Off labels and has no label function.
            AddValue(clickRateLimitState);

            // FactorF
            //
            EnumParamValue factorFLqType = new EnumParamValue(Data, NameStrings.Factorf)
            {
                LabelFunc = SoftpanelResources.Methods.FactorF
            };
            // The factor-f setting is an enum value bound by name to the Factorf parameter.
            AddValue(factorFLqType);

            //
            // End Test Procedure Group
        }

        #endregion  Constructors
    }
}
