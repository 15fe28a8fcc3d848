/*
 * Builds the view model for a table of demodulation metrics. It looks up named result parameters
 * in the view's data and registers one display value per metric. Each value's getter formats the
 * parameter's current value, either with a fixed unit suffix or as a frequency. Localized labels
 * are added beside the values, along with red "F" markers that are visible only while the matching
 * average pass flag is false. All formatting goes through the two converter fields, and a NaN
 * value always displays as "---".
 */
using Agilent.SA.Vsa;
#pragma warning disable 1591

namespace Xsa.Presentation.DDemod
{
   using System;
   using Agilent.SA.Application.ResourceCatalog;
   using Agilent.SA.Measurements.DDemod;
   using Keysight.SA.Data;
   using Xsa.Presentation.Common;
   using Keysight.XFramework.Model.Common;
   using Keysight.XFramework.Presentation;
   using Keysight.XFramework.Common;

   [View(typeof(Apsk32MetricsView))]
   public class Apsk32MetricsViewModel : DDemodMetricsResultViewModelBase
   {
      /// <summary>
      /// windowTitleFunc feeds both the window title label, through GetWindowTitle, and the Name
      /// value, which uses the raw function.
      /// </summary>
      public Apsk32MetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, string resultName, Func<string> windowTitleFunc, TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true)
         : base(viewData, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
      {
            // ResultName is assigned and Initialize is called before any lookup in this.Data
            // below, so keep this order.
            this.ResultName = resultName;
            this.Initialize();

        // The label is a lambda, so the title is recomputed each time it is read rather than fixed
        // at construction.
        this.WindowTitle.LabelFunc = () => this.GetWindowTitle(windowTitleFunc);
            this.Name.GetFunction = windowTitleFunc;

            // Parameters are fetched once here. The getter lambdas below capture these references
            // and read .Value on every call, so the displayed text follows the current data.
            var txPower = this.Data.SafeGet<IDoubleParameter>("ResTxPower");
         var rmsEvm = this.Data.SafeGet<IDoubleParameter>("ResRmsEvm");
         var pkEvm = this.Data.SafeGet<IDoubleParameter>("ResPkEvm");
         var rmsMagErr = this.Data.SafeGet<IDoubleParameter>("ResRmsMagErr");
         var pkMagErr = this.Data.SafeGet<IDoubleParameter>("ResPkMagErr");
         var rmsPhaseErr = this.Data.SafeGet<IDoubleParameter>("ResRmsPhaseErr");
         var pkPhaseErr = this.Data.SafeGet<IDoubleParameter>("ResPkPhaseErr");
         var freqErrUnit = this.Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");
         var freqErrInPpm = this.Data.SafeGet<IDoubleParameter>("ResFreqErrInPpm");
         var freqErrInHz = this.Data.SafeGet<IDoubleParameter>("ResFreqErrInHz");
         var iqOffset = this.Data.SafeGet<IDoubleParameter>("ResIqOffset");
         var snr = this.Data.SafeGet<IDoubleParameter>("ResSNR");
         var quadErr = this.Data.SafeGet<IDoubleParameter>("ResQuadErr");
         var gainErr = this.Data.SafeGet<IDoubleParameter>("ResGainImb");

         // Each metric pairs a named value with a getter that adds a unit text suited to its kind:
         // dBm for power, %rms or %pk for EVM and magnitude errors, degrees for phase and
         // quadrature errors, and dB for offset, SNR and gain imbalance.
         this.AddValue(new ResultValueEx("TxPower") { GetFunction = () => this.GetFixedUnitFormattedValue(txPower.Value, "dBm") });
         this.AddValue(new ResultValueEx("RmsEvm") { GetFunction = () => this.GetFixedUnitFormattedValue(rmsEvm.Value, "%rms") });
         this.AddValue(new ResultValueEx("PeakEvm") { GetFunction = () => this.GetFixedUnitFormattedValue(pkEvm.Value, "%pk") });
         this.AddValue(new ResultValueEx("RmsMagError") { GetFunction = () => this.GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms") });
         this.AddValue(new ResultValueEx("PeakMagError") { GetFunction = () => this.GetFixedUnitFormattedValue(pkMagErr.Value, "%pk") });
         this.AddValue(new ResultValueEx("RmsPhaseError") { GetFunction = () => this.GetFixedUnitFormattedValue(rmsPhaseErr.Value, "°rms") });
         this.AddValue(new ResultValueEx("PeakPhaseError") { GetFunction = () => this.GetFixedUnitFormattedValue(pkPhaseErr.Value, "°pk") });
         // The FreqErrorTestUnit enum chooses the source and the format. When it equals
         // HertzPpm.Ppm, the ppm result gets a "ppm" suffix. Any other value sends the Hz result
         // through the frequency converter, which supplies its own unit text.
         this.AddValue(new ResultValueEx("FreqError") { GetFunction = () => freqErrUnit.Value.Equals(HertzPpm.Ppm) ? this.GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm") : this.GetFrequencyFormattedValue(freqErrInHz.Value) });
         this.AddValue(new ResultValueEx("IqOffset") { GetFunction = () => this.GetFixedUnitFormattedValue(iqOffset.Value, "dB") });
         this.AddValue(new ResultValueEx("SNR") { GetFunction = () => this.GetFixedUnitFormattedValue(snr.Value, "dB") });
         this.AddValue(new ResultValueEx("QuadError") { GetFunction = () => this.GetFixedUnitFormattedValue(quadErr.Value, "°") });
         this.AddValue(new ResultValueEx("GainImb") { GetFunction = () => this.GetFixedUnitFormattedValue(gainErr.Value, "dB") });

         // EVM, frequency error and SNR labels are built from resource strings inside lambdas. The
         // other labels use the resource method groups directly as their label functions.
         this.AddValue(new LocalLabel("EvmLabel") { LabelFunc = () => SoftpanelResources.EVM });
         this.AddValue(new LocalLabel("MagErrorLabel") { LabelFunc = SoftpanelResources.Methods.MagError });
         this.AddValue(new LocalLabel("PhaseErrorLabel") { LabelFunc = SoftpanelResources.Methods.PhaseError });
         this.AddValue(new LocalLabel("TxPowerLabel") { LabelFunc = SoftpanelResources.Methods.TxPower });
         this.AddValue(new LocalLabel("FreqErrorLabel") { LabelFunc = () => SoftpanelResources.Freq + " " + SoftpanelResources.ErrorLc });
         this.AddValue(new LocalLabel("IqOffsetLabel") { LabelFunc = SoftpanelResources.Methods.IQOffset });
         this.AddValue(new LocalLabel("SnrLabel") { LabelFunc = () => SoftpanelResources.SnrMer });
         this.AddValue(new LocalLabel("QuadErrorLabel") { LabelFunc = SoftpanelResources.Methods.QuadError });
         this.AddValue(new LocalLabel("GainImbLabel") { LabelFunc = SoftpanelResources.Methods.GainImb });


            var isEvmPassParameter = this.Data.SafeGet<BooleanParameter>("IsRmsEvmAvgPass");

            // The marker text is always "F" and its style is red. The modifier is tied to the pass
            // parameter and sets IsVisible to the negation of its value, so the marker shows only
            // while that pass flag is false.
            var isEvmPass = new ResultValueEx("IsEvmPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isEvmPassParameter.Value, isEvmPassParameter),
                StyleFunc = FilledColorMethods.Red
            };
            this.AddValue(isEvmPass);

            var isTxPowerPassParameter = this.Data.SafeGet<BooleanParameter>("IsTxPowerAvgPass");

            var isTxPowerPass = new ResultValueEx("IsTxPowerPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isTxPowerPassParameter.Value, isTxPowerPassParameter),
                StyleFunc = FilledColorMethods.Red
            };
            this.AddValue(isTxPowerPass);

            var isFreqErrorPassParameter = this.Data.SafeGet<BooleanParameter>("IsFreqErrorAvgPass");

            var isFreqErrorPass = new ResultValueEx("IsFreqErrorPass")
            {
                GetFunction = () => "F",
                Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isFreqErrorPassParameter.Value, isFreqErrorPassParameter),
                StyleFunc = FilledColorMethods.Red
            };
            this.AddValue(isFreqErrorPass);

            var isClockErrorAvgPass = this.Data.SafeGet<BooleanParameter>("IsClockErrorAvgPass");
      }

      #region Helper functions

      /// <summary>
      /// A NaN value returns "---" instead of a number with its unit. Otherwise the unitless
      /// converter formats the number, and a space plus the given unit text is appended.
      /// </summary>
      private string GetFixedUnitFormattedValue(double value, string unit)
      {
         if (double.IsNaN(value))
         {
            return "---";
         }

         return this._noUnitValueConverter.ConvertToString(value) + " " + unit;
      }

      /// <summary>
      /// No unit is appended here, because this converter is built with the Hz unit list and
      /// produces its own unit text.
      /// </summary>
      private string GetFrequencyFormattedValue(double value)
      {
         if (double.IsNaN(value))
         {
            return "---";
         }

         return this._frequencyValueConverter.ConvertToString(value);
      }
      #endregion

      /// <summary>
      /// Both converters are constructed with 2 as their second argument. Field initializers run
      /// before the constructor body, so both converters exist before any getter can call the
      /// helpers.
      /// </summary>
      private ValueConverter _noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
      private ValueConverter _frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"), 2);
   }
}

#pragma warning restore 1591
