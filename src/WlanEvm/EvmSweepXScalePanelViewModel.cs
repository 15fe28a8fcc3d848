/*
 * Rebinds the X-scale panel's four controls to the parameters of whichever result the user
 * selects. A selection change goes through SwitchContexts, which looks up the four shared values
 * by name. For a trace result it picks that result's reference, per-division, reference-position
 * and auto parameters, and it also sets matching units and a converter. Non-trace results, or no
 * selection, hide the panel. The values come from Initialize, which must run before any selection
 * change. Every unit and converter is created once per instance and reused on each switch.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// This will be the ViewModel for the Sweep X-Scale panel of the WLAN EVM Meas
    /// All Traces that display the EVM result are included in this panel
    /// </summary>
    [View(typeof(EvmSweepXScalePanelView))]
    class EvmSweepXScalePanelViewModel : SweepXScalePanelViewModel
    {
        /// <summary>
        /// Time units are used only by the preamble frequency error trace, which also gets a null
        /// converter.
        /// </summary>
        Units timeUnit = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);

        /// <summary>
        /// Each Units field has a SingleUnitConverter built from the same resource string, so a
        /// branch that assigns both keeps the displayed unit and the conversion in agreement.
        /// </summary>
        Units symbolUnit = Units.ParseWithoutSemantics(new string[] { SoftpanelResources.SymbolUnit });
        SingleUnitConverter symbolUnitConverter = new SingleUnitConverter(SoftpanelResources.SymbolUnit);

        Units carrUnit = Units.ParseWithoutSemantics(new string[] { SoftpanelResources.CarrierUnits });
        SingleUnitConverter carrUnitConverter = new SingleUnitConverter(SoftpanelResources.CarrierUnits);

        Units chipUnit = Units.ParseWithoutSemantics(new string[] { SoftpanelResources.ChipsUnit });
        SingleUnitConverter chipUnitConverter = new SingleUnitConverter(SoftpanelResources.ChipsUnit);

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="viewData"></param>
        /// <param name="parent"></param>
        /// <param name="viewLocator"></param>
        /// <param name="serviceContext"></param>
        public EvmSweepXScalePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) 
        {
            // Initialize runs here only when the object is exactly this type. For a derived type
            // this constructor skips it, which leaves the call to the derived class.
            if (this.GetType() == typeof(EvmSweepXScalePanelViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Base setup runs first, then values are added by name from ViewData. SwitchContexts later
        /// looks up XScaleRef, XScalePerDiv, XScaleRefPos and XScaleAuto in Values, so those
        /// lookups depend on this step having run.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // AddValues is overridden to do nothing, so this call is where ViewData is mapped into
            // Values for this panel.
            ValueUtils.AddValuesByName(this, this.ViewData);
        }

        /// <summary>
        /// The base ViewModel implements functionality to auto-populate the ViewModel.Values() collection with values that map to the ViewData.Labels() collection 
        /// That functionality can be overriden by overriding this. The implementer might do nothing or might add their own values and FrameworkValueClass members
        /// </summary>
        protected override void AddValues()
        {
            // Do nothing by default
        }

        /// <summary>
        /// called when selection changes. Triggers an update of the contents.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            // Every selection change goes through SwitchContexts, including a null change info,
            // which hides the panel.
            SwitchContexts(e);
        }

        /// <summary>
        /// The four values are shared across all results and are repointed in place rather than
        /// recreated. For example, selecting EvmVsCarrier binds XScaleRef to XScaleRefEvmCarrier
        /// and XScalePerDiv to XScaleDivEvmCarrier, both with carrier units. Selecting EvmVsSymbol
        /// afterwards rebinds the same objects to the symbol parameters.
        /// </summary>
        private void SwitchContexts(SelectionChangeInfo e)
        {
            // Reference and per-division are cast to NumericParamValue because their Units and
            // Converter are set below. Reference position and auto only need visibility and a
            // parameter swap, so ParamValue suffices. A value of another type makes the cast
            // throw.
            NumericParamValue xScaleRefValue = (NumericParamValue)Values["XScaleRef"];
            NumericParamValue xScalePerDivValue = (NumericParamValue)Values["XScalePerDiv"];
            ParamValue xScaleRefPosValue = (ParamValue)Values["XScaleRefPos"];
            ParamValue xScaleAutoValue = (ParamValue)Values["XScaleAuto"];

            // With null change info, resultViewModel stays null and falls into the hide branch
            // below.
            IViewModel resultViewModel = null;
            if (e != null)
            {
                resultViewModel = NavigationService.GetViewModel(e.Selection);
            }

            // The as-cast yields null for any result that is not a trace view model, so a missing
            // selection and a non-trace result both hide the panel.
            TraceResultViewModelBase traceResultViewModel = resultViewModel as TraceResultViewModelBase;
            if (traceResultViewModel == null)
            {
                // Hide x-Scale Panel for the Result which does not display a trace
                xScaleRefValue.IsVisible = false;
                xScalePerDivValue.IsVisible = false;
                xScaleRefPosValue.IsVisible = false;
                xScaleAutoValue.IsVisible = false;
            }
            else 
            {
                // Results are told apart by their resource display name. A trace whose name
                // matches no branch leaves all four values as they were, so the panel keeps the
                // visibility and bindings of the previous selection.
                string selection = traceResultViewModel.Name.Value;
                // This result is a trace view model but has no trace to scale, so it is hidden
                // like a non-trace result.
                if (selection == SoftpanelResources.IQMeasuredPolar)
                {
                    // Hide x-Scale Panel for the Result which displays only X-Y-Axis without any trace
                    xScaleRefValue.IsVisible = false;
                    xScalePerDivValue.IsVisible = false;
                    xScaleRefPosValue.IsVisible = false;
                    xScaleAutoValue.IsVisible = false;
                }
                else if (selection == SoftpanelResources.EvmVsSymbol)
                {
                    xScaleRefValue.IsVisible = true;
                    // Each swap passes Data and the result-specific parameter name, and the
                    // generic argument gives the expected parameter type. Doubles are used for
                    // reference and per division, an enum for reference position and a boolean for
                    // auto.
                    xScaleRefValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleRefEvmSymbol);
                    // Units and converter are assigned together on both numeric values so that
                    // entry and display use the same symbol unit.
                    xScaleRefValue.Units = this.symbolUnit;
                    xScaleRefValue.Converter = this.symbolUnitConverter;

                    xScalePerDivValue.IsVisible = true;
                    xScalePerDivValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleDivEvmSymbol);
                    xScalePerDivValue.Units = this.symbolUnit;
                    xScalePerDivValue.Converter = this.symbolUnitConverter;

                    xScaleRefPosValue.IsVisible = true;
                    // Reference position and auto carry no units, so only their parameter binding
                    // changes.
                    xScaleRefPosValue.SafeSwapParam<IEnumParameter>(Data, NameStrings.XScaleRefPosEvmSymbol);

                    xScaleAutoValue.IsVisible = true;
                    xScaleAutoValue.SafeSwapParam<IBooleanParameter>(Data, NameStrings.XScaleAutoEvmSymbol);
                }
                else if (selection == SoftpanelResources.EvmVsCarrier)
                {
                    xScaleRefValue.IsVisible = true;
                    // Carrier units are shared by EvmVsCarrier, IQGainImbalance, IqQuadratureSkew
                    // and UnusedToneError.
                    xScaleRefValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleRefEvmCarrier);
                    xScaleRefValue.Units = this.carrUnit;
                    xScaleRefValue.Converter = this.carrUnitConverter;

                    xScalePerDivValue.IsVisible = true;
                    xScalePerDivValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleDivEvmCarrier);
                    xScalePerDivValue.Units = this.carrUnit;
                    xScalePerDivValue.Converter = this.carrUnitConverter;

                    xScaleRefPosValue.IsVisible = true;
                    xScaleRefPosValue.SafeSwapParam<IEnumParameter>(Data, NameStrings.XScaleRefPosEvmCarrier);

                    xScaleAutoValue.IsVisible = true;
                    xScaleAutoValue.SafeSwapParam<IBooleanParameter>(Data, NameStrings.XScaleAutoEvmCarrier);
                }
                else if (selection == SoftpanelResources.MagError)
                {
                    xScaleRefValue.IsVisible = true;
                    // MagError, PhaseError and EvmVsChip all use the chip unit and converter, each
                    // bound to its own parameter set.
                    xScaleRefValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleRefMag);
                    xScaleRefValue.Units = this.chipUnit;
                    xScaleRefValue.Converter = this.chipUnitConverter;

                    xScalePerDivValue.IsVisible = true;
                    xScalePerDivValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleDivMag);
                    xScalePerDivValue.Units = this.chipUnit;
                    xScalePerDivValue.Converter = this.chipUnitConverter;

                    xScaleRefPosValue.IsVisible = true;
                    xScaleRefPosValue.SafeSwapParam<IEnumParameter>(Data, NameStrings.XScaleRefPosMag);

                    xScaleAutoValue.IsVisible = true;
                    xScaleAutoValue.SafeSwapParam<IBooleanParameter>(Data, NameStrings.XScaleAutoMag);
                }
                else if (selection == SoftpanelResources.PhaseError)
                {
                    xScaleRefValue.IsVisible = true;
                    xScaleRefValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleRefPhase);
                    xScaleRefValue.Units = this.chipUnit;
                    xScaleRefValue.Converter = this.chipUnitConverter;

                    xScalePerDivValue.IsVisible = true;
                    xScalePerDivValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleDivPhase);
                    xScalePerDivValue.Units = this.chipUnit;
                    xScalePerDivValue.Converter = this.chipUnitConverter;

                    xScaleRefPosValue.IsVisible = true;
                    xScaleRefPosValue.SafeSwapParam<IEnumParameter>(Data, NameStrings.XScaleRefPosPhase);

                    xScaleAutoValue.IsVisible = true;
                    xScaleAutoValue.SafeSwapParam<IBooleanParameter>(Data, NameStrings.XScaleAutoPhase);
                }
                else if (selection == SoftpanelResources.EvmVsChip)
                {
                    xScaleRefValue.IsVisible = true;
                    xScaleRefValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleRefEvm);
                    xScaleRefValue.Units = this.chipUnit;
                    xScaleRefValue.Converter = this.chipUnitConverter;

                    xScalePerDivValue.IsVisible = true;
                    xScalePerDivValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleDivEvm);
                    xScalePerDivValue.Units = this.chipUnit;
                    xScalePerDivValue.Converter = this.chipUnitConverter;

                    xScaleRefPosValue.IsVisible = true;
                    xScaleRefPosValue.SafeSwapParam<IEnumParameter>(Data, NameStrings.XScaleRefPosEvm);

                    xScaleAutoValue.IsVisible = true;
                    xScaleAutoValue.SafeSwapParam<IBooleanParameter>(Data, NameStrings.XScaleAutoEvm);
                }
                else if (selection == SoftpanelResources.IQGainImbalance)
                {
                    // Gain imbalance is scaled in carrier units, like EvmVsCarrier.
                    xScaleRefValue.IsVisible = true;
                    xScaleRefValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleRefGainImbalance);
                    xScaleRefValue.Units = this.carrUnit;
                    xScaleRefValue.Converter = this.carrUnitConverter;

                    xScalePerDivValue.IsVisible = true;
                    xScalePerDivValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleDivGainImbalance);
                    xScalePerDivValue.Units = this.carrUnit;
                    xScalePerDivValue.Converter = this.carrUnitConverter;

                    xScaleRefPosValue.IsVisible = true;
                    xScaleRefPosValue.SafeSwapParam<IEnumParameter>(Data, NameStrings.XScaleRefPosGainImbalance);

                    xScaleAutoValue.IsVisible = true;
                    xScaleAutoValue.SafeSwapParam<IBooleanParameter>(Data, NameStrings.XScaleAutoGainImbalance);
                }
                else if (selection == SoftpanelResources.IqQuadratureSkew)
                {
                    xScaleRefValue.IsVisible = true;
                    xScaleRefValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleRefQuadSkew);
                    xScaleRefValue.Units = this.carrUnit;
                    xScaleRefValue.Converter = this.carrUnitConverter;

                    xScalePerDivValue.IsVisible = true;
                    xScalePerDivValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleDivQuadSkew);
                    xScalePerDivValue.Units = this.carrUnit;
                    xScalePerDivValue.Converter = this.carrUnitConverter;

                    xScaleRefPosValue.IsVisible = true;
                    xScaleRefPosValue.SafeSwapParam<IEnumParameter>(Data, NameStrings.XScaleRefPosQuadSkew);

                    xScaleAutoValue.IsVisible = true;
                    xScaleAutoValue.SafeSwapParam<IBooleanParameter>(Data, NameStrings.XScaleAutoQuadSkew);
                }
                else if (selection == SoftpanelResources.PreambleFreqError)
                {
                    xScaleRefValue.IsVisible = true;
                    xScaleRefValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleRefPFE);
                    xScaleRefValue.Units = this.timeUnit;
                    // The converter is cleared because the values are shared: otherwise a symbol,
                    // carrier or chip converter set by an earlier selection would stay attached to
                    // a time-scaled axis.
                    xScaleRefValue.Converter = null;

                    xScalePerDivValue.IsVisible = true;
                    xScalePerDivValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleDivPFE);
                    xScalePerDivValue.Units = this.timeUnit;
                    xScalePerDivValue.Converter = null;

                    xScaleRefPosValue.IsVisible = true;
                    xScaleRefPosValue.SafeSwapParam<IEnumParameter>(Data, NameStrings.XScaleRefPosPFE);

                    xScaleAutoValue.IsVisible = true;
                    xScaleAutoValue.SafeSwapParam<IBooleanParameter>(Data, NameStrings.XScaleAutoPFE);
                }
                else if (selection == SoftpanelResources.UnusedToneError)
                {
                    xScaleRefValue.IsVisible = true;
                    xScaleRefValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleRefUnusedToneError);
                    xScaleRefValue.Units = this.carrUnit;
                    xScaleRefValue.Converter = this.carrUnitConverter;

                    xScalePerDivValue.IsVisible = true;
                    xScalePerDivValue.SafeSwapParam<IDoubleParameter>(Data, NameStrings.XScaleDivUnusedToneError);
                    xScalePerDivValue.Units = this.carrUnit;
                    xScalePerDivValue.Converter = this.carrUnitConverter;

                    xScaleRefPosValue.IsVisible = true;
                    xScaleRefPosValue.SafeSwapParam<IEnumParameter>(Data, NameStrings.XScaleRefPosUnusedToneError);

                    xScaleAutoValue.IsVisible = true;
                    xScaleAutoValue.SafeSwapParam<IBooleanParameter>(Data, NameStrings.XScaleAutoUnusedToneError);
                }
            }

            // All four values notify on every path, including the hide branches, so the view picks
            // up visibility and binding changes together.
            xScaleRefValue.NotifyChange();
            xScalePerDivValue.NotifyChange();
            xScaleRefPosValue.NotifyChange();
            xScaleAutoValue.NotifyChange();
        }
    }
}
