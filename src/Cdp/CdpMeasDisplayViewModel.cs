/*
 * Builds the CDP measurement display settings panel. Its four values are a composite on/off
 * switch, the composite symbol rate, a composite chip power switch, and a binary or hex format for
 * demodulated bits, each bound to a named parameter. Initialize adds them in that order and sets
 * the panel name. When the selected result changes, each value is shown only for the result type
 * it applies to: composite and symbol rate for a proxied CDP bar graph, chip power for symbol
 * power, and bit format for demod bits.
 */
using System.Linq;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.Cdp
{
    [View(typeof(CdpMeasDisplayView))]
    class CdpMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        #region CONSTRUCTORS
        public CdpMeasDisplayViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext context)
            : base(meas, parent, locator, context)
        {
			// Initialize runs here only for this exact type, so a derived type does not have it
			// run from this constructor.
			if (GetType() == typeof(CdpMeasDisplayViewModel))
				Initialize();
        }
        protected void Initialize()
        {
            base.Initialize();

            AddComposite();
            AddSymbolRate();
            AddCompositeChipPower();
			AddDemodBitsFormat();
			Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
		}

		private void AddDemodBitsFormat()
		{
			// Anonymous pairs map each enum member, boxed as object, to the label provider shown
			// for it. ToDictionary throws if a key repeats.
			var dict = new[]
			{
				new {
					key = DemodBitsFormatType.Binary as object,
					labelProvider = new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Binary }
				},
				new {
					key = DemodBitsFormatType.Hexidecimal as object,
					labelProvider = new LabelProvider()	{ LabelFunc = SoftpanelResources.Methods.Hex }
				}
			}.ToDictionary(x => x.key, x => x.labelProvider);

			// The dictionary limits the choices to Binary and Hexidecimal, each with its own
			// label.
			var angleUnitsVM = new EnumParamValue(Data, NameStrings.DemodBitsFormat, dict)
			{
				LabelFunc = SoftpanelResources.Methods.DemodBitsFormat
			};
			AddValue(angleUnitsVM);
		}

		private void AddCompositeChipPower()
        {
            // The modifier is given this parameter and makes chip power read-only when its value
            // exceeds 3. For example, 3 stays editable while 3.5 is read-only.
            var captureInterval = Data.SafeGet<IDoubleParameter>(NameStrings.CaptureIntervalScpi);

            var value = new BooleanParamValue(Data, DisplayNameStrings.ChipPowerComposite)
            {
                InitLabelType = BoolLabelType.OnOff,
                LabelFunc = SoftpanelResources.Methods.CompositeChipPwr,
                Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = captureInterval.Value > 3,
                    captureInterval)
            };
            AddValue(value);
        }

        private void AddSymbolRate()
        {
            // Symbol rate uses its own unit terms and converter instead of the default numeric
            // formatting.
            var valueParam = new NumericParamValue(Data, DisplayNameStrings.CodeDomainCompositeSymbolRate, forceOnSwap: true)
            {
                LabelFunc = SoftpanelResources.Methods.SymbolRate,
                Units = Units.ParseWithoutSemantics(UnitTerminations.SymbolRateTerms),
                Converter = new SymbolRateConverter()
            };
            AddValue(valueParam);
        }

        private void AddComposite()
        {
            var valueParam = new BooleanParamValue(Data, DisplayNameStrings.CodeDomainComposite)
            {
                InitLabelType = BoolLabelType.OnOff,
                LabelFunc = SoftpanelResources.Methods.Composite,
            };
            AddValue(valueParam);
        }
        #endregion
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
			var currentViewModel = NavigationService.GetViewModel(e.Selection);
			if (currentViewModel == null)
				return;

			// Each value is looked up by the same name used when it was added in Initialize.
			var compositeValue = Values.SafeGetValue<BooleanParamValue>(DisplayNameStrings.CodeDomainComposite);
			var compositeSymbolRateValue = Values.SafeGetValue<NumericParamValue>(DisplayNameStrings.CodeDomainCompositeSymbolRate);
			var chipPowerCompositeValue = Values.SafeGetValue<BooleanParamValue>(DisplayNameStrings.ChipPowerComposite);
			var demodBitsValue = Values.SafeGetValue<EnumParamValue>(NameStrings.DemodBitsFormat);
			// The panel requires a proxy wrapping a CDP bar graph, so a bar graph selected without
			// a proxy hides composite and symbol rate.
			var isMeasErrorViewSelected = currentViewModel is ProxyResultViewModel &&
			                           ((ProxyResultViewModel)currentViewModel).ViewModelValue.Value is CdpBarGraphViewModelBase;
			compositeValue.IsVisible = isMeasErrorViewSelected;
			compositeSymbolRateValue.IsVisible = isMeasErrorViewSelected;
			// These two checks test the selected view model directly and do not unwrap a proxy.
			chipPowerCompositeValue.IsVisible = currentViewModel is CdpSymbolPowerViewModel;
			demodBitsValue.IsVisible = currentViewModel is CdpDemodBitsViewModel;
		}
    }
}
