/*
 * Builds the QPSK metrics panel by looking up named result parameters in Data once, at
 * construction, and registering one formatted result value for each metric, a set of localized
 * labels, and four red fail markers. Each value's GetFunction reads its captured parameter's Value
 * only when it is called, so the text follows the parameter's current value rather than a copy
 * taken in the constructor. All numeric text goes through the three private helpers at the end,
 * which share the converter fields and show "---" for NaN. Frequency error and clock error choose
 * between ppm and Hz text on every read, according to an enum parameter.
 */
using System;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Keysight.XFramework.Common;
using Agilent.SA.Measurements.DDemod;
using Keysight.SA.Hooks;
using Keysight.SA.Data;
using Keysight.XFramework;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.DDemod
{
	/// <summary>
	/// A ViewModel class to display QPSK vector modulation analysis result.
	/// </summary>
	[View(typeof(QpskMetricsView))]
	public class QpskMetricsViewModel : DDemodMetricsResultViewModelBase
	{
		#region Fields

		/// <summary>
		/// Used for every metric that carries a fixed unit; the unit text is appended by
		/// GetFixedUnitFormattedValue, not produced by this converter.
		/// </summary>
		private Keysight.XFramework.Common.ValueConverter _noUnitValueConverter;
		/// <summary>
		/// Used only for Rho; it is built with 5 instead of the 2 used by the other converters, and
		/// no unit text is appended to its output.
		/// </summary>
		private Keysight.XFramework.Common.ValueConverter _rhoValueConverter;
		private Keysight.XFramework.Common.ValueConverter _frequencyValueConverter;

		#endregion	// Fields

		#region Constructors

		/// <summary>
		/// Constructs QpskMetricsViewModel class
		/// </summary>
		/// <param name="viewData">view data</param>
		/// <param name="parent">parent view-model</param>
		/// <param name="locator">locator</param>
		/// <param name="serviceContext">service context</param>
		/// <param name="resultName">view result name</param>
		/// <param name="windowTitleFunc">window title function</param>
		/// <param name="traceData">xData/yData trace to display</param>
		/// <param name="traceFormat">TraceFormatType of the xData/yData trace to display</param>
		/// <param name="isCascadingResultMenu">True if it is a sub result of main result view</param>
		public QpskMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext,
            string resultName, Func<string> windowTitleFunc, TraceDataType traceData, TraceFormatType traceFormat, bool isCascadingResultMenu = true)
            : base(viewData, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu)
		{
			_noUnitValueConverter = new NumericConverter(Units.NoUnits, 2);
			_rhoValueConverter = new NumericConverter(Units.NoUnits, 5);
			// The unit list lets this converter produce the unit text itself, so
			// GetFrequencyFormattedValue adds no suffix.
			_frequencyValueConverter = new NumericConverter(new Units("Hz,kHz,mHz,µHz"), 2);

			// Create ViewModel values according to the view file
			this.ResultName = resultName;
			this.Initialize();

			// The window title passes windowTitleFunc through GetWindowTitle, while Name below
			// uses windowTitleFunc unchanged.
			this.WindowTitle.LabelFunc = () => this.GetWindowTitle(windowTitleFunc);
			this.Name.GetFunction = windowTitleFunc;

			// These lookups run once; the lambdas below capture the returned parameter objects and
			// read Value each time the display asks for text.
			var txPower = this.Data.SafeGet<IDoubleParameter>("ResTxPower");
			var rmsEvm = this.Data.SafeGet<IDoubleParameter>("ResRmsEvm");
			var pkEvm = this.Data.SafeGet<IDoubleParameter>("ResPkEvm");
			var rmsMagErr = this.Data.SafeGet<IDoubleParameter>("ResRmsMagErr");
			var pkMagErr = this.Data.SafeGet<IDoubleParameter>("ResPkMagErr");
			var rmsPhaseErr = this.Data.SafeGet<IDoubleParameter>("ResRmsPhaseErr");
			var pkPhaseErr = this.Data.SafeGet<IDoubleParameter>("ResPkPhaseErr");
			// Decides which of the next two parameters FreqError shows; the clock error unit at
			// clkErrUnit plays the same role for ClockError.
			var freqErrUnit = this.Data.SafeGet<IEnumParameter>("FreqErrorTestUnit");
			var freqErrInPpm = this.Data.SafeGet<IDoubleParameter>("ResFreqErrInPpm");
			var freqErrInHz = this.Data.SafeGet<IDoubleParameter>("ResFreqErrInHz");
			var snr = this.Data.SafeGet<IDoubleParameter>("ResSNR");
			var clkErrUnit = this.Data.SafeGet<IEnumParameter>("ClockErrorTestUnit");
			var clkErrInHz = this.Data.SafeGet<IDoubleParameter>("ResClkErrInHz");
			var clkErrInPpm = this.Data.SafeGet<IDoubleParameter>("ResClkErrInPpm");
			var iqOffset = this.Data.SafeGet<IDoubleParameter>("ResIqOffset");
			var quadErr = this.Data.SafeGet<IDoubleParameter>("ResQuadErr");
			var gainErr = this.Data.SafeGet<IDoubleParameter>("ResGainImb");
			var rho = this.Data.SafeGet<IDoubleParameter>("ResRho");

			this.AddValue(new ResultValueEx("TxPower")
			{
				GetFunction = () =>
				{
					// The displayed text is the converter output, a space, then "dBm"; a NaN power
					// gives "---" with no unit.
					return GetFixedUnitFormattedValue(txPower.Value, "dBm");
				}
			});

			this.AddValue(new ResultValueEx("RmsEvm")
			{
				GetFunction = () =>
				{
					return GetFixedUnitFormattedValue(rmsEvm.Value, "%rms");
				}
			});

			this.AddValue(new ResultValueEx("PeakEvm")
			{
				GetFunction = () =>
				{
					return GetFixedUnitFormattedValue(pkEvm.Value, "%pk");
				}
			});

			this.AddValue(new ResultValueEx("RmsMagError")
			{
				GetFunction = () =>
				{
					return GetFixedUnitFormattedValue(rmsMagErr.Value, "%rms");
				}
			});

			this.AddValue(new ResultValueEx("PeakMagError")
			{
				GetFunction = () =>
				{
					return GetFixedUnitFormattedValue(pkMagErr.Value, "%pk");
				}
			});

			this.AddValue(new ResultValueEx("RmsPhaseError")
			{
				GetFunction = () =>
				{
					return GetFixedUnitFormattedValue(rmsPhaseErr.Value, "°rms");
				}
			});

			this.AddValue(new ResultValueEx("PeakPhaseError")
			{
				GetFunction = () =>
				{
					return GetFixedUnitFormattedValue(pkPhaseErr.Value, "°pk");
				}
			});

			this.AddValue(new ResultValueEx("FreqError")
			{
				GetFunction = () =>
				{
					// Only HertzPpm.Ppm selects the ppm parameter; any other unit value falls
					// through to the Hz parameter, whose unit text comes from the frequency
					// converter.
					return freqErrUnit.Value.Equals(HertzPpm.Ppm) ?
						GetFixedUnitFormattedValue(freqErrInPpm.Value, "ppm") :
						GetFrequencyFormattedValue(freqErrInHz.Value);
				}
			});

			this.AddValue(new ResultValueEx("SNR")
			{
				GetFunction = () =>
				{
					return GetFixedUnitFormattedValue(snr.Value, "dB");
				}
			});

			this.AddValue(new ResultValueEx("ClockError")
			{
				GetFunction = () =>
				{
					// Follows the same rule as FreqError, but uses the clock error unit and the
					// clock error parameters.
					return clkErrUnit.Value.Equals(HertzPpm.Ppm) ?
						GetFixedUnitFormattedValue(clkErrInPpm.Value, "ppm") :
						GetFrequencyFormattedValue(clkErrInHz.Value);
				}
			});

			this.AddValue(new ResultValueEx("IqOffset")
			{
				GetFunction = () =>
				{
					return GetFixedUnitFormattedValue(iqOffset.Value, "dB");
				}
			});

			this.AddValue(new ResultValueEx("QuadError")
			{
				GetFunction = () =>
				{
					return GetFixedUnitFormattedValue(quadErr.Value, "°");
				}
			});

			this.AddValue(new ResultValueEx("GainImb")
			{
				GetFunction = () =>
				{
					return GetFixedUnitFormattedValue(gainErr.Value, "dB");
				}
			});

			this.AddValue(new ResultValueEx("Rho")
			{
				GetFunction = () =>
				{
					// Rho is the only metric without a unit suffix and uses the separate rho
					// converter.
					return GetRhoFormattedValue(rho.Value);
				}
			});

			// Add Labels
			this.AddValue(new LocalLabel("EvmLabel")
			{
				LabelFunc = () => SoftpanelResources.EVM
			});
			// Whether a method group or a lambda is assigned, LabelFunc holds a delegate, so the
			// resource text is fetched when the label is read and not in the constructor.
			this.AddValue(new LocalLabel("MagErrorLabel")
			{
				LabelFunc = SoftpanelResources.Methods.MagError
			});
			this.AddValue(new LocalLabel("PhaseErrorLabel")
			{
				LabelFunc = SoftpanelResources.Methods.PhaseError
			});
			this.AddValue(new LocalLabel("TxPowerLabel")
			{
				LabelFunc = SoftpanelResources.Methods.TxPower
			});
			// The label is built from two resources joined by a single space.
			this.AddValue(new LocalLabel("FreqErrorLabel")
			{
				LabelFunc = () => SoftpanelResources.Freq + " " + SoftpanelResources.ErrorLc
			});
			this.AddValue(new LocalLabel("ClockErrorLabel")
			{
				LabelFunc = SoftpanelResources.Methods.ClockError
			});
			this.AddValue(new LocalLabel("IqOffsetLabel")
			{
				LabelFunc = SoftpanelResources.Methods.IQOffset
			});
			this.AddValue(new LocalLabel("SnrLabel")
			{
				LabelFunc = () => SoftpanelResources.SnrMer
			});
			this.AddValue(new LocalLabel("QuadErrorLabel")
			{
				LabelFunc = SoftpanelResources.Methods.QuadError
			});
			this.AddValue(new LocalLabel("GainImbLabel")
			{
				LabelFunc = SoftpanelResources.Methods.GainImb
			});
			this.AddValue(new LocalLabel("RhoLabel")
			{
				LabelFunc = () => SoftpanelResources.Rho
			});

			// Each fail marker reads a boolean pass parameter and is shown only while that
			// parameter is false. When the measurement passes, the marker is hidden, not changed.
			var isEvmPassParameter = this.Data.SafeGet<BooleanParameter>("IsRmsEvmAvgPass");
			this.AddValue(new ResultValueEx("IsEvmPass")
			{
				GetFunction = () =>
				{
					// The text is always "F"; whether a failure is shown depends only on IsVisible
					// and the red style.
					return "F";
				},
				Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isEvmPassParameter.Value, isEvmPassParameter),
				StyleFunc = FilledColorMethods.Red
			});

			// The same pattern, driven by IsTxPowerAvgPass for the TxPower result.
			var isTxPowerPassParameter = this.Data.SafeGet<BooleanParameter>("IsTxPowerAvgPass");
			this.AddValue(new ResultValueEx("IsTxPowerPass")
			{
				GetFunction = () =>
				{
					return "F";
				},
				Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isTxPowerPassParameter.Value, isTxPowerPassParameter),
				StyleFunc = FilledColorMethods.Red
			});

			// The same pattern, driven by IsFreqErrorAvgPass, regardless of whether FreqError is
			// currently shown in ppm or Hz.
			var isFreqErrorPassParameter = this.Data.SafeGet<BooleanParameter>("IsFreqErrorAvgPass");
			this.AddValue(new ResultValueEx("IsFreqErrorPass")
			{
				GetFunction = () =>
				{
					return "F";
				},
				Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isFreqErrorPassParameter.Value, isFreqErrorPassParameter),
				StyleFunc = FilledColorMethods.Red
			});
			
			// The same pattern, driven by IsClockErrorAvgPass for the ClockError result.
			var isClkErrorPassParameter = this.Data.SafeGet<BooleanParameter>("IsClockErrorAvgPass");
			this.AddValue(new ResultValueEx("IsClockErrorPass")
			{
				GetFunction = () =>
				{
					return "F";
				},
				Modifier = new ValueModifier<ResultValueEx>(value => value.IsVisible = !isClkErrorPassParameter.Value, isClkErrorPassParameter),
				StyleFunc = FilledColorMethods.Red
			});
		}
		
		/// <summary>
		/// Formats Rho with the rho converter alone, and returns "---" for NaN so that no number is
		/// shown.
		/// </summary>
		private string GetRhoFormattedValue(double value)
		{
			if (double.IsNaN(value)) { return "---"; }
			return _rhoValueConverter.ConvertToString(value);
		}

		/// <summary>
		/// Returns "---" for NaN, with no unit, so a missing result never shows a bare unit;
		/// otherwise it returns the converter text, a space and the caller's unit, for example the
		/// converter text followed by " %rms".
		/// </summary>
		private string GetFixedUnitFormattedValue(double value, string unit)
		{
			if (double.IsNaN(value)) { return "---"; }
			return _noUnitValueConverter.ConvertToString(value) + " " + unit;
		}

		/// <summary>
		/// Returns "---" for NaN; otherwise it returns the frequency converter's text, which
		/// already carries the unit.
		/// </summary>
		private string GetFrequencyFormattedValue(double value)
		{
			if (double.IsNaN(value)) { return "---"; }
			return _frequencyValueConverter.ConvertToString(value);
		}

		#endregion	// Constructors
	}
}
