/*
 * Settings-panel view model for the Y-axis amplitude scale of Power vs Time traces. It exposes
 * four values: reference level, scale per division, reference position and auto scaling. The
 * constructor runs Initialize, which pulls those values from the view data and gives reference
 * level dBm units and scale per division dB units. On each later selection change, it resolves the
 * selected view model through the navigation service. If that is a PvtTraceResultViewModel with a
 * known leaf token, the four values are rebound to that trace's own parameters; otherwise they are
 * hidden.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Pvt
{
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The View attribute pairs this view model with PvtAmplitudeYScaleView.
    /// </summary>
    [View(typeof(PvtAmplitudeYScaleView))]
    internal class PvtAmplitudeYScaleViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// The scale of amplitude unit will be displayed in dBm
        /// </summary>
        private ValueConverter dBmConverter = new NumericConverter(Units.dBm, 2);

        /// <summary>
        /// The scale of amplitude unit will be displayed in dB
        /// </summary>
        private ValueConverter dBConverter = new NumericConverter(new Units("dB"), 2);

        public PvtAmplitudeYScaleViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the exact runtime type is this class, so a derived class
            // skips it here and can call the protected Initialize itself.
            if (this.GetType() == typeof(PvtAmplitudeYScaleViewModel))
            {
                this.Initialize(viewData);
            }
        }
        /// <summary>
        /// Perform initial settings
        /// </summary>
        /// <param name="viewData">ViewData to be concatenated to map SCPI with UI values</param>
        protected void Initialize(IViewDataEx viewData)
        {
            // Initializes the base class object
            base.Initialize();
            // The values must be added from the view data before the SafeGetValue lookups below,
            // which read them back by name.
            ValueUtils.AddValuesByName(this, viewData);

            var referenceLevel = this.Values.SafeGetValue<NumericParamValue>("ReferenceLevel");
            var scalePerDivision = this.Values.SafeGetValue<NumericParamValue>("ScalePerDivision");

            // Reference level takes dBm-only unit terminations and scale per division takes dB
            // ones, each shown through its matching converter field.
            referenceLevel.Units = UnitTerminations.DbmOnlyUnits;
            referenceLevel.Converter = this.dBmConverter;
            scalePerDivision.Units = UnitTerminations.DbUnits;
            scalePerDivision.Converter = this.dBConverter;
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            var referenceLevel = this.Values.SafeGetValue<NumericParamValue>("ReferenceLevel");
            var scalePerDivision = this.Values.SafeGetValue<NumericParamValue>("ScalePerDivision");
            var yRefPosition = this.Values.SafeGetValue<ParamValue>("YRefPosition");
            var yAutoScaling = this.Values.SafeGetValue<ParamValue>("YAutoScaling");

            // A null change argument leaves result null, which falls into the hide branch below
            // just like a selection that is not a PVT trace.
            IViewModel result = null;
            if (e != null)
            {
                result = this.NavigationService.GetViewModel(e.Selection);
            }

            PvtTraceResultViewModel vm = result as PvtTraceResultViewModel;

            if (vm == null)
            {
                referenceLevel.IsVisible = false;
                scalePerDivision.IsVisible = false;
                yRefPosition.IsVisible = false;
                yAutoScaling.IsVisible = false;
                return;
            }
            else
            {
                // Visibility is restored first, and the default case of the switch hides the
                // values again when the trace kind is not one of the four known tokens.
                referenceLevel.IsVisible = true;
                scalePerDivision.IsVisible = true;
                yRefPosition.IsVisible = true;
                yAutoScaling.IsVisible = true;
            }

            // Get map from scpi to key name.
            var keyMap = this.ViewData.ValuesInfo.KeyMap;

            // The leaf token picks the parameter set: RfEnvelope uses the plain names, while the
            // rise, fall and multi-slot traces use names with a Rise, Fall or MultiSlot suffix, so
            // each trace has its own scale parameters. For example, a FallTraceResult selection
            // binds the reference level to YReferenceLevelFall.
            switch (vm.ViewLocator.LeafTokenName)
            {
                case "RfEnvelope":
                    // SafeSwapParam rebinds the existing value to the named parameter in Data and
                    // is given the key map for the name lookup, so the control keeps its place on
                    // the panel while its backing parameter changes.
                    referenceLevel.SafeSwapParam<IDoubleParameter>(this.Data, "ReferenceLevel", keyMap);
                    scalePerDivision.SafeSwapParam<IDoubleParameter>(this.Data, "ScalePerDivision", keyMap);
                    yRefPosition.SafeSwapParam<IEnumParameter>(this.Data, "YRefPosition", keyMap);
                    yAutoScaling.SafeSwapParam<IBooleanParameter>(this.Data, "YAutoScaling", keyMap);

                    break;
                case "RiseTraceResult":
                    referenceLevel.SafeSwapParam<IDoubleParameter>(this.Data, "YReferenceLevelRise", keyMap);
                    scalePerDivision.SafeSwapParam<IDoubleParameter>(this.Data, "YScalePerDivisionRise", keyMap);
                    yRefPosition.SafeSwapParam<IEnumParameter>(this.Data, "YRefPositionRise", keyMap);
                    yAutoScaling.SafeSwapParam<IBooleanParameter>(this.Data, "YAutoScalingRise", keyMap);
                    break;
                case "FallTraceResult":
                    referenceLevel.SafeSwapParam<IDoubleParameter>(this.Data, "YReferenceLevelFall", keyMap);
                    scalePerDivision.SafeSwapParam<IDoubleParameter>(this.Data, "YScalePerDivisionFall", keyMap);
                    yRefPosition.SafeSwapParam<IEnumParameter>(this.Data, "YRefPositionFall", keyMap);
                    yAutoScaling.SafeSwapParam<IBooleanParameter>(this.Data, "YAutoScalingFall", keyMap);
                    break;
                case "MultiSlotTraceResult":
                    referenceLevel.SafeSwapParam<IDoubleParameter>(this.Data, "YReferenceLevelMultiSlot", keyMap);
                    scalePerDivision.SafeSwapParam<IDoubleParameter>(this.Data, "YScalePerDivisionMultiSlot", keyMap);
                    yRefPosition.SafeSwapParam<IEnumParameter>(this.Data, "YRefPositionMultiSlot", keyMap);
                    yAutoScaling.SafeSwapParam<IBooleanParameter>(this.Data, "YAutoScalingMultiSlot", keyMap);
                    break;
                default:
                    referenceLevel.IsVisible = false;
                    scalePerDivision.IsVisible = false;
                    yRefPosition.IsVisible = false;
                    yAutoScaling.IsVisible = false;
                    break;
            }
        }
    }
}
