/*
 * Y-scale panel that rebinds four shared scale controls to a different set of measurement
 * parameters depending on which trace result is selected. Magnitude error, phase error and EVM
 * each map to their own parameter keys and unit. Any other selection, or an empty one, hides the
 * controls. The reference level and scale per division controls also get that unit and a
 * two-decimal format.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.QpskEvm
{
    [View(typeof(AmplitudeYScaleView))]
    internal sealed class QpskEvmYScalePanelViewModel : SettingsPanelViewModelEx
    {
        public QpskEvmYScalePanelViewModel(IViewDataEx viewData, ViewModelBase parent)
            : base(viewData, parent, parent.ViewLocator.CreateChild("YScale"), parent.ServiceContext)
        {
            this.Initialize();
            ValueUtils.AddValuesByName(this, viewData);
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            // These defaults leave the controls hidden and unbound when the selection is empty.
            var anyResultsSelected = false;
            var refLevelKey = string.Empty;
            var divLevelKey = string.Empty;
            var refPosKey = string.Empty;
            var autoKey = string.Empty;
            var unit = string.Empty;
            if (e.Selection != Locator.Empty)
            {
                // Example: selecting PhaseError binds ReferenceLevel to YScaleRefPhase and
                // ScalePerDivision to YScaleDivPhase, and shows both in degrees.
                switch (e.Selection.LeafTokenName)
                {
                    case "MagError":
                        refLevelKey = "YScaleRefMag";
                        divLevelKey = "YScaleDivMag";
                        refPosKey = "YScaleRefPosMag";
                        autoKey = "YScaleAutoMag";
                        unit = "%";
                        anyResultsSelected = true;
                        break;
                    case "PhaseError":
                        refLevelKey = "YScaleRefPhase";
                        divLevelKey = "YScaleDivPhase";
                        refPosKey = "YScaleRefPosPhase";
                        autoKey = "YScaleAutoPhase";
                        unit = "°";
                        anyResultsSelected = true;
                        break;
                    case "Evm":
                        refLevelKey = "YScaleRefEvm";
                        divLevelKey = "YScaleDivEvm";
                        refPosKey = "YScaleRefPosEvm";
                        autoKey = "YScaleAutoEvm";
                        unit = "%";
                        anyResultsSelected = true;
                        break;
                    // Any other result gives the same values as an empty selection, so the
                    // controls are hidden.
                    default:
                        refLevelKey = string.Empty;
                        divLevelKey = string.Empty;
                        refPosKey = string.Empty;
                        autoKey = string.Empty;
                        unit = string.Empty;
                        anyResultsSelected = false;
                        break;
                }
            }

            ViewModelUtils.ToggleVMVisibility(anyResultsSelected, this.Values, "ReferenceLevel");
            ViewModelUtils.ToggleVMVisibility(anyResultsSelected, this.Values, "ScalePerDivision");
            ViewModelUtils.ToggleVMVisibility(anyResultsSelected, this.Values, "YRefPosition");
            ViewModelUtils.ToggleVMVisibility(anyResultsSelected, this.Values, "YAutoScaling");
            // Units and bindings change only when a known result is selected; while hidden, the
            // controls keep their previous binding.
            if (anyResultsSelected)
            {
                // Only the two level controls get a unit; the position and auto controls are
                // rebound without one.
                this.SetUnit("ReferenceLevel", unit);
                this.SetUnit("ScalePerDivision", unit);
                ViewModelUtils.SetParameter(this.Values, "ReferenceLevel", this.Data, refLevelKey);
                ViewModelUtils.SetParameter(this.Values, "ScalePerDivision", this.Data, divLevelKey);
                ViewModelUtils.SetParameter(this.Values, "YRefPosition", this.Data, refPosKey);
                ViewModelUtils.SetParameter(this.Values, "YAutoScaling", this.Data, autoKey);
            }
        }

        /// <summary>
        /// The value under the key is cast to NumericParamValue, so a value of another type makes
        /// the cast throw.
        /// </summary>
        void SetUnit(string paramValueKey, string unit)
        {
            var paramValue = (NumericParamValue)this.Values[paramValueKey];
            paramValue.Units = new Units(unit);

            // The F2 format shows two decimals, so 1.5 is displayed as 1.50.
            paramValue.Converter = new SingleUnitConverter(unit, "{0:F2}");
        }
    }
}
