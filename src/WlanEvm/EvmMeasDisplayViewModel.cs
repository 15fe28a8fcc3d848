/*
 * Builds the settings panel of display parameters for an EVM measurement and shows or hides groups
 * of them according to which trace result is selected. Initialize reads the radio standard and
 * constellation parameters, builds three visibility modifiers over two private boolean flags, then
 * adds the panel values, each tied to one modifier. OnSelectedResultChanged sets those flags: the
 * IQ polar result reveals the IQ group, the EVM-versus-symbol result reveals smoothing, and any
 * other selection hides both. A dependency on the radio standard switches the IQ offset and point
 * count between chip and symbol units.
 */
namespace Xsa.Presentation.WlanEvm
{
    using System;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    using Keysight.SA.Data;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.WlanEvm;
    using Agilent.SA.Types;

    [View(typeof(EvmMeasDisplayView))]
    internal class EvmMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// True only while the IQ polar result is selected; read by dispSettingModifier and,
        /// together with the constellation, by fullVectorModifier.
        /// </summary>
        private IBooleanParameter _iqPolarSettingVisible = new BooleanParameter();
        /// <summary>
        /// True only while the EVM-versus-symbol result is selected; read by smoothModifier for the
        /// smoothing toggle and its window length.
        /// </summary>
        private IBooleanParameter _smoothSettingVisible = new BooleanParameter();

        private IEnumParameter _radioStd;
        private IEnumParameter _vecConstln;
        
        /// <summary>
        /// Each modifier applies its lambda to the values that hold it, and is given the parameters
        /// that lambda reads as its further arguments.
        /// </summary>
        private ValueModifier<ParamValue> dispSettingModifier;
        private ValueModifier<ParamValue> fullVectorModifier;
        private ValueModifier<ParamValue> smoothModifier;

        public EvmMeasDisplayViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext context)
            : base(meas, parent, locator, context)
        {
            // Initialize runs here only when the object is exactly this type; for a derived type
            // this constructor skips the call.
            if (this.GetType() == typeof(EvmMeasDisplayViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Both flags start false, so every value tied to a modifier starts hidden until a
            // result selection sets them.
            this._iqPolarSettingVisible.Value = false;
            this._smoothSettingVisible.Value = false;

            //get parameters
            this._radioStd = this.Data.SafeGet<IEnumParameter>("WLANRadioStd");
            this._vecConstln = this.Data.SafeGet<IEnumParameter>(NameStrings.VecConstln);
            
            //Add ParamModifier methods (setting visibility)
            this.dispSettingModifier =
                new ValueModifier<ParamValue>(
                    (pv) => { pv.IsVisible = _iqPolarSettingVisible.Value; },
                    this._iqPolarSettingVisible);

            // Built over both the IQ flag and the constellation parameter because
            // GetFullVectorVisibility reads both.
            this.fullVectorModifier =
                new ValueModifier<ParamValue>(
                    (pv) => { pv.Visibility = this.GetFullVectorVisibility(); },
                    this._iqPolarSettingVisible, this._vecConstln);

            // Maps the flag to Visible or Collapsed through Visibility, whereas
            // dispSettingModifier sets IsVisible directly.
            this.smoothModifier =
                new ValueModifier<ParamValue>(
                    (pv) => { pv.Visibility = (this._smoothSettingVisible.Value) ? VisibilityType.Visible : VisibilityType.Collapsed; },
                    this._smoothSettingVisible);

            //Add Values for Setting Panels
            this.AddIqPolarVecConst();
            this.AddIqPointsOffset();
            this.AddIqPoints();
            this.AddIqRotation();
            this.AddFullVector();
            this.AddSmooth();
            // Must come after AddIqPointsOffset and AddIqPoints, because its action looks those
            // values up by name in Values and casts them.
            this.AddDependency();

            this.Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;
        }

        private void AddDependency()
        {
            this.AddValue(new DependencyValue(this.Data, "RadioStdDependency", true, this._radioStd)
            {
                ChangedAction = () =>
                {
                    // The casts rely on both entries having been added as NumericParamValue by the
                    // earlier Add methods.
                    NumericParamValue iqOffset = (NumericParamValue)this.Values[NameStrings.ViewIQPointsOffset];
                    NumericParamValue iqPoints = (NumericParamValue)this.Values[NameStrings.ViewIQPoints];
                    Units symbUnit = new Units("symbols");
                    Units chipUnit = new Units("chips");
                    ValueConverter symbConv = new SingleUnitConverter("symbols");
                    ValueConverter chipConv = new SingleUnitConverter("chips");

                    // For example, the W11b standard gives both values chip units; every other
                    // standard gives them symbol units.
                    if ((WLANRadioStandard)this._radioStd.Value == WLANRadioStandard.W11b)
                    {
                        iqOffset.Units = chipUnit;
                        iqOffset.Converter = chipConv;

                        iqPoints.Units = chipUnit;
                        iqPoints.Converter = chipConv;
                    }
                    else
                    {
                        iqOffset.Units = symbUnit;
                        iqOffset.Converter = symbConv;

                        iqPoints.Units = symbUnit;
                        iqPoints.Converter = symbConv;
                    }

                    // Raised after the unit and converter swap so both displayed values refresh in
                    // the new unit.
                    iqOffset.NotifyChange();
                    iqPoints.NotifyChange();
                }
            });
        }

        private void AddIqPolarVecConst()
        {
            var viewIQItem = new EnumParamValue(this.Data.SafeGetIfExists<IEnumParameter>(NameStrings.VecConstln))
            {
                LabelFunc = SoftpanelResources.Methods.IqPolarVectorConstellation,
                Modifier = this.dispSettingModifier
            };
            this.AddValue(viewIQItem);
        }

        private void AddIqPointsOffset()
        {
            // Starts in SymbolsUnitFull units; the radio standard dependency later replaces this
            // with chips or symbols.
            var sweepViewpoints = new NumericParamValue(this.Data, NameStrings.ViewIQPointsOffset, displayDecimals: true)
            {
                LabelFunc = SoftpanelResources.Methods.IqPointsOffset,
                Units = new Units(SoftpanelResources.SymbolsUnitFull),
                Converter = new SingleUnitConverter(SoftpanelResources.SymbolsUnitFull),
                Modifier = this.dispSettingModifier
            };
            this.AddValue(sweepViewpoints);
        }

        private void AddIqPoints()
        {
            var iqPoints = new NumericParamValue(this.Data, NameStrings.ViewIQPoints, displayDecimals: true)
            {
                LabelFunc = SoftpanelResources.Methods.IqPoints,
                Units = new Units(SoftpanelResources.SymbolsUnitFull),
                Converter = new SingleUnitConverter(SoftpanelResources.SymbolsUnitFull),
                Modifier = this.dispSettingModifier
            };
            this.AddValue(iqPoints);
        }

        private void AddIqRotation()
        {
            var iqRotation = new NumericParamValue(this.Data, NameStrings.ViewIQRotation, displayDecimals: true)
            {
                LabelFunc = SoftpanelResources.Methods.IQRotation1,
                Units = new Units(SoftpanelResources.Degree),
                Converter = new SingleUnitConverter(SoftpanelResources.Degree),
                Modifier = this.dispSettingModifier
            };
            this.AddValue(iqRotation);

            // The rotation on/off state shares the IQ modifier, so it appears and hides together
            // with the rotation angle.
            var iqRoationState = new BooleanParamValue(this.Data, NameStrings.ViewIQRotationState, null, BoolLabelType.None)
            {
                InitLabelType = BoolLabelType.LabelOff,
                LabelFunc = SoftpanelResources.Methods.Plus45DegreeRotation,
                Modifier = this.dispSettingModifier
            };
            this.AddValue(iqRoationState);
        }

        private void AddFullVector()
        {
            // Uses fullVectorModifier, so it hides either when the IQ flag is off or when the
            // constellation is X32.
            var fullVector = new BooleanParamValue(this.Data, NameStrings.ViewFullVector, null, BoolLabelType.None)
            {
                InitLabelType = BoolLabelType.LabelOff,
                LabelFunc = SoftpanelResources.Methods.FullVectorBackground,
                Modifier = this.fullVectorModifier
            };
            this.AddValue(fullVector);
        }

        private void AddSmooth()
        {
            var smooth = new BooleanParamValue(this.Data, NameStrings.ViewSmoothTrace, null, BoolLabelType.None)
            {
                InitLabelType = BoolLabelType.LabelOff,
                LabelFunc = SoftpanelResources.Methods.TraceSmoothing,
                Modifier = this.smoothModifier
            };

            this.AddValue(smooth);

            // Shares the toggle's label and modifier, and keeps fixed symbol units that the radio
            // standard dependency does not change.
            var smoothWindowLength = new NumericParamValue(this.Data, NameStrings.ViewSmoothWindowLength, displayDecimals:true)
            {
                LabelFunc = SoftpanelResources.Methods.TraceSmoothing,
                Units = new Units("symbols"),
                Converter = new SingleUnitConverter("symbols"),
                Modifier = this.smoothModifier
            };
            this.AddValue(smoothWindowLength);
        }

        private VisibilityType GetFullVectorVisibility()
        {
            // The X32 check comes first: with X32 the background setting stays collapsed even
            // while the IQ polar result is selected.
            if ((VecConstlnEnum)this._vecConstln.Value == VecConstlnEnum.X32)
            {
                return VisibilityType.Collapsed;
            }

            // For any other constellation, visibility follows the IQ flag, for example Visible
            // when the IQ polar result is selected.
            if (!this._iqPolarSettingVisible.Value)
            {
                return VisibilityType.Collapsed;
            }
            return VisibilityType.Visible;
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            // A null selection leaves this null, which falls into the branch below that hides both
            // groups.
            IViewModel selectedResult = null;

            if (e != null)
            {
                selectedResult = NavigationService.GetViewModel(e.Selection);
            }

            // Selections that are not trace results also hide both groups.
            TraceResultViewModelBase newResultView = selectedResult as TraceResultViewModelBase;
            if (newResultView == null)
            {
                this._iqPolarSettingVisible.Value = false;
                this._smoothSettingVisible.Value = false;
                return;
            }

            // The choice is made by comparing the result's name string with the resource strings
            // below, so only those two names reveal a group.
            string colResultName = newResultView.Name.Value;

            if (colResultName == SoftpanelResources.IQMeasuredPolar)
            {
                this._iqPolarSettingVisible.Value = true;
                this._smoothSettingVisible.Value = false;
            }
            else if (colResultName == SoftpanelResources.EvmVsSymbol)
            {
                this._iqPolarSettingVisible.Value = false;
                this._smoothSettingVisible.Value = true;
            }
            else
            {
                this._iqPolarSettingVisible.Value = false;
                this._smoothSettingVisible.Value = false;
            }
        }
    }
}
