/*
 * Defines the Y-scale settings panel for analog demod results and its view model. Initialize reads
 * the demod type and adds the view-data values. For the Wfm type only, it binds two phase-unit
 * enums whose change handlers retune the units of ReferenceLevel and ScalePerDivision while a
 * matching trace is selected. When the selected result changes, SwitchContexts repoints the shared
 * ReferenceLevel, ScalePerDivision and YRefPosition values at the parameters numbered 1 to 5 for
 * the selected trace kind. It also picks units and converters from the trace kind and demod type,
 * and shows or hides the scale-type and unit selectors.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using PresentationBase = Keysight.XFramework.Presentation.PresentationBase;
using SelectionService = Keysight.XFramework.Model.Common.SelectionService;
using SsettingsPanelPresentationBase = Keysight.XFramework.Presentation.SettingsPanelPresentationBase;
using ViewLoadedEventArgs = Keysight.XFramework.Presentation.ViewLoadedEventArgs;
using PresentationException = Keysight.XFramework.Presentation.PresentationException;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
	#region View
	/// <summary>
	/// Interaction logic for YScalePanelView.xaml
	/// </summary>
	[SelectionService.SaAppCitPassByValueAttribute(typeof(SelectionService.SelectionChangedEventArgs))] [SelectionService.SaAppCitPassByValueAttribute(typeof(Keysight.XFramework.Model.Common.SelectionChangedEventArgs))] [SelectionService.SaAppCitPassByValueAttribute(typeof(ViewLoadedEventArgs))] [ServedType("SaPresentationBase")]
    [SelectionService.SaAppCitRequestMarshalDeclaration(typeof(ADemodYScalePanelViewModel), typeof(Connection_685db4236a5a47288efb529f0d06ea36))]
	[View("ADemodAmplitudeYScaleView")]
	public partial class ADemodAmplitudeYScaleView : SettingsPanelPresentationBase
	{
		public ADemodAmplitudeYScaleView()
		{
			this.InitializeComponent();
		}
	}

	#endregion

	#region ViewModel

	/// <summary>
	/// Maintains the settings that equal YScale settings
	/// </summary>
    [ViewAttribute(typeof(ADemodAmplitudeYScaleView))]
    internal class ADemodYScalePanelViewModel : SettingsPanelViewModelEx
    {
		#region Member Variables
        /// <summary>
        /// Phase-unit parameters for the demod waveform and AF spectrum traces. They are set only
        /// for the Wfm demod type and only when the data has them; otherwise they stay null, and
        /// the unit logic falls back to radians.
        /// </summary>
        IEnumParameter _demodWfmUnitPm;
        IEnumParameter _afSpectrumUnitPm;

        /// <summary>
        /// Converters are built once per instance and reassigned to ReferenceLevel and
        /// ScalePerDivision as the selected trace or unit changes, so switching never allocates new
        /// ones.
        /// </summary>
        private Keysight.XFramework.Common.NumericConverter dBmConverter = new Keysight.XFramework.Common.NumericConverter(Units.dBm, 2);
        private Keysight.XFramework.Common.NumericConverter dBConverter = new Keysight.XFramework.Common.NumericConverter(new Units("dB"), 1);
        private Keysight.XFramework.Common.NumericConverter percentConverter = new Keysight.XFramework.Common.NumericConverter(new Units("%"), 3);
        private Keysight.XFramework.Common.NumericConverter freqConverter = new Keysight.XFramework.Common.NumericConverter(new Units("Hz, GHz, MHz, kHz"), 3);
        private Keysight.XFramework.Common.NumericConverter radianConverter = new Keysight.XFramework.Common.NumericConverter(new Units("rad"), 3);
        private Keysight.XFramework.Common.NumericConverter degreeConverter = new Keysight.XFramework.Common.NumericConverter(new Units("deg"), 3);
		/// <summary>
		/// Stays Undefined if Initialize never runs, as in a subclass that skips it. SwitchContexts
		/// then matches no demod case and leaves the waveform and AF spectrum units as they were.
		/// </summary>
		private DemodType _demodType = DemodType.Undefined;
		#endregion Member Variables

		#region Construction
		/// <summary>
		/// Constructs an instance of this class
		/// </summary>
		public ADemodYScalePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            //Suppress further initalization if sub-classed
            if (GetType() == typeof(ADemodYScalePanelViewModel))
            {
                // Only an exact instance initializes here; a subclass must call
                // Initialize(viewData) itself.
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
			base.Initialize();

			// demod type
			IDemodMeasInfoProvider infoProvider = base.Measurement.GetInterface<IDemodMeasInfoProvider>();
			// Read before the values are added, because the Wfm branch below and every later
			// SwitchContexts call depend on it.
			_demodType = infoProvider.DemodType;

			// Must supply ReferenceLevel, ScalePerDivision and YRefPosition, which the update
			// methods and SwitchContexts cast without null checks. YScaleType, YAxisUnit and
			// YAxisUnit2 are optional.
			this.AddValuesByName(viewData);

			if (_demodType == DemodType.Wfm)
			{
				// for digi phase modulation demod
				_demodWfmUnitPm = base.Data.SafeGet<Keysight.SA.Data.IEnumParameter>("DemodWaveformUnitPM");
				if (_demodWfmUnitPm != null)
				{
					EnumParamValue<DemodWfmUnitPM> demodWfmUnitPM = new EnumParamValue<DemodWfmUnitPM>(_demodWfmUnitPm , "DemodWfmUnit");
					// A waveform unit change reapplies units on the panel through
					// UpdateDemodWfmYScalePanel.
					demodWfmUnitPM.OnChange = () => { this.UpdateDemodWfmYScalePanel(); };
					this.AddValue(demodWfmUnitPM);
				}

				// for digi phase modulation demod, AF Spectrum
				_afSpectrumUnitPm = base.Data.SafeGet<Keysight.SA.Data.IEnumParameter>("AfSpectrumUnitPM");
				if (_afSpectrumUnitPm != null)
				{
					EnumParamValue<AfSpectrumUnitPM> afSpectrumUnitPM = new EnumParamValue<AfSpectrumUnitPM>(_afSpectrumUnitPm, "AfSpectrumUnit");
					// An AF spectrum unit change reapplies units through UpdateAfSpecYScalePanel.
					afSpectrumUnitPM.OnChange = () => { this.UpdateAfSpecYScalePanel(); };
					this.AddValue(afSpectrumUnitPM);
				}
			}

        }


		#region update yscale panel unit
		/// <summary>
		/// Changes units only while the selected result is a demod waveform trace, since only then
		/// are ReferenceLevel and ScalePerDivision bound to that trace's parameters. With any other
		/// trace selected, it only sends NotifyChange. Deg gives degrees with degreeConverter on
		/// both values, and any other unit value gives radians.
		/// </summary>
		private void UpdateDemodWfmYScalePanel()
		{
			if (_demodWfmUnitPm != null)
			{
				// Reads the current selection from the navigation service, whereas SwitchContexts
				// resolves the selection passed in its argument.
				DemodWaveformTraceViewModel waveformTraceViewModel = base.NavigationService.SelectedResult as DemodWaveformTraceViewModel;
				if (waveformTraceViewModel != null)
				{
					if ((DemodWfmUnitPM)_demodWfmUnitPm.Value == DemodWfmUnitPM.Deg)
					{
						((NumericParamValue)base.Values["ReferenceLevel"]).Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.DegreeTerminations);
						((NumericParamValue)base.Values["ReferenceLevel"]).Converter = this.degreeConverter;
						((NumericParamValue)base.Values["ScalePerDivision"]).Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.DegreeTerminations);
						((NumericParamValue)base.Values["ScalePerDivision"]).Converter = this.degreeConverter;
					}
					else
					{
						((NumericParamValue)base.Values["ReferenceLevel"]).Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
						((NumericParamValue)base.Values["ReferenceLevel"]).Converter = this.radianConverter;
						((NumericParamValue)base.Values["ScalePerDivision"]).Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
						((NumericParamValue)base.Values["ScalePerDivision"]).Converter = this.radianConverter;
					}
				}
			}
			((NumericParamValue)base.Values["ReferenceLevel"]).NotifyChange();
			((NumericParamValue)base.Values["ScalePerDivision"]).NotifyChange();
		}

		/// <summary>
		/// Deg or RmsDeg sets degrees on ReferenceLevel, and any other unit sets radians.
		/// ScalePerDivision gets dB either way, so only the reference level follows the phase unit.
		/// </summary>
		private void UpdateAfSpecYScalePanel()
		{
			if (_afSpectrumUnitPm != null)
			{
				AfSpectrumTraceViewModel afSpecTraceViewModel = base.NavigationService.SelectedResult as AfSpectrumTraceViewModel;
				if (afSpecTraceViewModel != null)
				{
					if ((AfSpectrumUnitPM)_afSpectrumUnitPm.Value == AfSpectrumUnitPM.Deg || (AfSpectrumUnitPM)_afSpectrumUnitPm.Value == AfSpectrumUnitPM.RmsDeg)
					{
						((NumericParamValue)base.Values["ReferenceLevel"]).Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.DegreeTerminations);
						((NumericParamValue)base.Values["ReferenceLevel"]).Converter = this.degreeConverter;

						((NumericParamValue)base.Values["ScalePerDivision"]).Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
						((NumericParamValue)base.Values["ScalePerDivision"]).Converter = this.dBConverter;
					}
					else
					{
						((NumericParamValue)base.Values["ReferenceLevel"]).Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
						((NumericParamValue)base.Values["ReferenceLevel"]).Converter = this.radianConverter;

						((NumericParamValue)base.Values["ScalePerDivision"]).Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
						((NumericParamValue)base.Values["ScalePerDivision"]).Converter = this.dBConverter;
					}
				}
			}
			((NumericParamValue)base.Values["ReferenceLevel"]).NotifyChange();
			((NumericParamValue)base.Values["ScalePerDivision"]).NotifyChange();
		}

		#endregion

		#endregion Construction

		#region Event Handling
		protected override void OnSelectedResultChanged(SelectionChangeInfo e)
		{
			// Every selected-result change rebinds the whole panel for the new trace.
			SwitchContexts(e);
		}
		#endregion Event Handling

		#region Private Methods

		/// <summary>
		/// The type checks run in order and the first match wins. Each branch swaps the three
		/// shared values onto parameters with the same numeric suffix; for example, an AF spectrum
		/// trace uses ReferenceLevel3, YScalePerDiv3 and YReferencePosition3. A result not listed
		/// hides all six controls.
		/// </summary>
		void SwitchContexts(SelectionChangeInfo e)
		{
			NumericParamValue yTraceRefLevel = (NumericParamValue)base.Values["ReferenceLevel"];
			NumericParamValue yScalePerDiv = (NumericParamValue)base.Values["ScalePerDivision"];
			ParamValue yRefPosition = (ParamValue)base.Values["YRefPosition"];
			ParamValue yScaleType = (ParamValue)base.Values["YScaleType"];
			ParamValue yRefUnit = (ParamValue)base.Values["YAxisUnit"];
			ParamValue yRefUnit2 = (ParamValue)base.Values["YAxisUnit2"];
			// A null or unlisted view model matches none of the type checks and falls through to
			// the final else.
			IViewModel selectedResult = base.NavigationService.GetViewModel(e.Selection);

			if (selectedResult is RfSpectrumTraceViewModel)
			{
				// RF spectrum: the reference level is shown in dBm and the scale per division in
				// dB. The scale-type and unit selectors are hidden.
				yTraceRefLevel.IsVisible = true;
				yTraceRefLevel.SafeSwapParam<IDoubleParameter>(base.Data, "ReferenceLevel1");
				yTraceRefLevel.Units = UnitTerminations.DbmOnlyUnits;
				yTraceRefLevel.Converter = dBmConverter;

				yScalePerDiv.IsVisible = true;
				yScalePerDiv.SafeSwapParam<IDoubleParameter>(base.Data, "YScalePerDiv1");
				yScalePerDiv.Units = UnitTerminations.DbUnits;
				yScalePerDiv.Converter = dBConverter;

				yRefPosition.IsVisible = true;
				yRefPosition.SafeSwapParam<IEnumParameter>(base.Data, "YReferencePosition1");

				if (yScaleType != null)
					yScaleType.IsVisible = false;
				if (yRefUnit != null)
					yRefUnit.IsVisible = false;
				if (yRefUnit2 != null)
					yRefUnit2.IsVisible = false;
			}
			else if (selectedResult is DemodWaveformTraceViewModel)
			{
				// Demod waveform: units follow the demod type. AM gives percent, and FM or FSK
				// give frequency. Wfm gives degrees when the waveform unit is Deg, and radians
				// otherwise, including when that parameter is missing.
				yTraceRefLevel.IsVisible = true;
				yTraceRefLevel.SafeSwapParam<IDoubleParameter>(base.Data, "ReferenceLevel2");

				switch (_demodType)
				{
					case DemodType.AM:
						yTraceRefLevel.Units = UnitTerminations.PercentUnits;
						yTraceRefLevel.Converter = percentConverter;
						break;

					case DemodType.FM:
					case DemodType.FSK:
						yTraceRefLevel.Units = UnitTerminations.FrequencyUnits;
						yTraceRefLevel.Converter = freqConverter;
						break;

					case DemodType.Wfm:
						if (_demodWfmUnitPm != null && (DemodWfmUnitPM)_demodWfmUnitPm.Value == DemodWfmUnitPM.Deg)
						{
							yTraceRefLevel.Units = UnitTerminations.DegreeUnits;
							yTraceRefLevel.Converter = degreeConverter;
						}
						else
						{
							yTraceRefLevel.Units = UnitTerminations.RadianUnits;
							yTraceRefLevel.Converter = radianConverter;
						}
						break;
				}

				// y scale per div
				yScalePerDiv.IsVisible = true;
				// For each listed demod type, the scale per division gets the same unit choice as
				// the reference level, so the two always match here.
				yScalePerDiv.SafeSwapParam<IDoubleParameter>(base.Data, "YScalePerDiv2");
				switch (_demodType)
				{
					case DemodType.AM:
						yScalePerDiv.Units = UnitTerminations.PercentUnits;
						yScalePerDiv.Converter = percentConverter; 
						break;

					case DemodType.FM:
					case DemodType.FSK:
						yScalePerDiv.Units = UnitTerminations.FrequencyUnits;
						yScalePerDiv.Converter = freqConverter;
						break;

					case DemodType.Wfm:
						if (_demodWfmUnitPm != null && (DemodWfmUnitPM)_demodWfmUnitPm.Value == DemodWfmUnitPM.Deg)
						{
							yScalePerDiv.Units = UnitTerminations.DegreeUnits;
							yScalePerDiv.Converter = degreeConverter;
						}
						else
						{
							yScalePerDiv.Units = UnitTerminations.RadianUnits;
							yScalePerDiv.Converter = radianConverter;
						}
						break;
				}

				yRefPosition.IsVisible = true;
				yRefPosition.SafeSwapParam<IEnumParameter>(base.Data, "YReferencePosition2");

				// hide
				if (yScaleType != null)
					yScaleType.IsVisible = false;
				if (yRefUnit != null)
					yRefUnit.IsVisible = false;
				// YAxisUnit2 is shown only for Wfm, the one type for which this class binds a
				// waveform unit parameter.
				if (yRefUnit2 != null)
					yRefUnit2.IsVisible = (_demodType == DemodType.Wfm);
			}
			else if (selectedResult is AfSpectrumTraceViewModel)
			{
				// AF spectrum: the reference level follows the demod type as for the waveform,
				// except that Wfm reads the AF spectrum unit, where Deg or RmsDeg both mean
				// degrees. The scale per division is always dB, and YScaleType and YAxisUnit are
				// shown.
				yTraceRefLevel.IsVisible = true;
				yTraceRefLevel.SafeSwapParam<IDoubleParameter>(base.Data, "ReferenceLevel3");

				switch (_demodType)
				{
					case DemodType.AM:
						yTraceRefLevel.Units = UnitTerminations.PercentUnits;
						yTraceRefLevel.Converter = percentConverter;
						break;

					case DemodType.FM:
					case DemodType.FSK:
						yTraceRefLevel.Units = UnitTerminations.FrequencyUnits;
						yTraceRefLevel.Converter = freqConverter;
						break;

					case DemodType.Wfm:
						if (_afSpectrumUnitPm != null && ((AfSpectrumUnitPM)_afSpectrumUnitPm.Value == AfSpectrumUnitPM.Deg || (AfSpectrumUnitPM)_afSpectrumUnitPm.Value == AfSpectrumUnitPM.RmsDeg))
						{
							yTraceRefLevel.Units = UnitTerminations.DegreeUnits;
							yTraceRefLevel.Converter = degreeConverter;
						}
						else
						{
							yTraceRefLevel.Units = UnitTerminations.RadianUnits;
							yTraceRefLevel.Converter = radianConverter;
						}
						break;
				}

				// y scale per div
				yScalePerDiv.IsVisible = true;
				yScalePerDiv.SafeSwapParam<IDoubleParameter>(base.Data, "YScalePerDiv3");
				yScalePerDiv.Units = UnitTerminations.DbUnits;
				yScalePerDiv.Converter = dBConverter;

				yRefPosition.IsVisible = true;
				yRefPosition.SafeSwapParam<IEnumParameter>(base.Data, "YReferencePosition3");

				// unhide
				if (yScaleType != null)
					yScaleType.IsVisible = true;
				if (yRefUnit != null)
					yRefUnit.IsVisible = true;
				if (yRefUnit2 != null)
					yRefUnit2.IsVisible = false;

			}
			else if (selectedResult is RfEnvelopeTraceViewModel)
			{
				// RF envelope: same units as the RF spectrum, but the parameters are swapped in as
				// amplitude and relative amplitude types rather than plain doubles.
				yTraceRefLevel.IsVisible = true;
				yTraceRefLevel.SafeSwapParam<IAmplitudeParameter>(base.Data, "ReferenceLevel4");
				yTraceRefLevel.Units = UnitTerminations.DbmOnlyUnits;
				yTraceRefLevel.Converter = dBmConverter;

				yScalePerDiv.IsVisible = true;
				yScalePerDiv.SafeSwapParam<IRelativeAmplitudeParameter>(base.Data, "YScalePerDiv4");
				yScalePerDiv.Units = UnitTerminations.DbUnits;
				yScalePerDiv.Converter = dBConverter;

				yRefPosition.IsVisible = true;
				yRefPosition.SafeSwapParam<IEnumParameter>(base.Data, "YReferencePosition4");

				// hide
				if (yScaleType != null)
					yScaleType.IsVisible = false;
				if (yRefUnit != null)
					yRefUnit.IsVisible = false;
				if (yRefUnit2 != null)
					yRefUnit2.IsVisible = false;
			}
			else if (selectedResult is RawDemodWaveformTraceViewModel)
			{
				// Raw demod waveform: both the level and the scale per division are frequency
				// parameters shown in frequency units, whatever the demod type.
				yTraceRefLevel.IsVisible = true;
				yTraceRefLevel.SafeSwapParam<IFrequencyParameter>(base.Data, "ReferenceLevel5");
				yTraceRefLevel.Units = UnitTerminations.FrequencyUnits;
				yTraceRefLevel.Converter = freqConverter;

				yScalePerDiv.IsVisible = true;
				yScalePerDiv.SafeSwapParam<IFrequencyParameter>(base.Data, "YScalePerDiv5");
				yScalePerDiv.Units = UnitTerminations.FrequencyUnits;
				yScalePerDiv.Converter = freqConverter;

				yRefPosition.IsVisible = true;
				yRefPosition.SafeSwapParam<IEnumParameter>(base.Data, "YReferencePosition5");

				// hide
				if (yScaleType != null)
					yScaleType.IsVisible = false;
				if (yRefUnit != null)
					yRefUnit.IsVisible = false;
				if (yRefUnit2 != null)
					yRefUnit2.IsVisible = false;
			}
			else
			{
				// No listed trace matched: this hides all six controls and leaves their bindings
				// and units as they were.
				yTraceRefLevel.IsVisible = false;
				yScalePerDiv.IsVisible = false;
				yRefPosition.IsVisible = false;

				// hide
				if (yScaleType != null)
					yScaleType.IsVisible = false;
				if (yRefUnit != null)
					yRefUnit.IsVisible = false;
				if (yRefUnit2 != null)
					yRefUnit2.IsVisible = false;
			}

			// Sent after every branch, so bound views pick up the new parameters, units and
			// visibility together.
			yTraceRefLevel.NotifyChange();
			yScalePerDiv.NotifyChange();
			yRefPosition.NotifyChange();
		}

		#endregion Private Methods
    }

	#endregion
}
