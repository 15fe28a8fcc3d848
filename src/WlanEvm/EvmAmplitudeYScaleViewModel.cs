/*
 * Shows four Y-axis scale controls (reference level, scale per division, reference position and
 * auto-scaling) and rebinds them to the settings of whichever trace result is selected. A change
 * of selection leads to SwitchContexts, which asks the navigation service for the selected view
 * model. If that view model is not a trace result, or is the IQ measured polar trace, all four
 * controls are hidden. Otherwise the trace name picks a set of per-trace parameters, units and
 * converters. All four controls then raise change notifications.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.WlanEvm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.WlanEvm;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;

    [ViewAttribute(typeof(EvmAmplitudeYScaleView))]
    internal class EvmAmplitudeYScaleViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// The converters are built once per panel and shared by the reference and per-division
        /// controls. Each trace case picks the one that matches its unit: dB, %, °, Hz or dBm.
        /// </summary>
        private NumericConverter dBmConverter = new NumericConverter(Units.dBm, 3);
        private NumericConverter dBConverter = new NumericConverter(new Units("dB"), 4);
        private NumericConverter freqConverter = new NumericConverter(Units.Hz, 3);
        private NumericConverter degreeConverter = new NumericConverter(new Units("°"), 2);
        private NumericConverter percentConverter = new NumericConverter(new Units("%"), 2);

        public EvmAmplitudeYScaleViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the exact type is this class, so a derived class must call
            // Initialize itself.
            if (GetType() == typeof(EvmAmplitudeYScaleViewModel))
            {
                this.Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            // SwitchContexts looks up ReferenceLevel, ScalePerDivision, YRefPosition and
            // YAutoScaling in Values, so these names must be among the values added here from the
            // view data.
            ValueUtils.AddValuesByName(this, viewData, null, null);
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            // Called on every change of selected result, so the controls always follow the trace
            // currently selected.
            this.SwitchContexts(e);
        }

        private void SwitchContexts(SelectionChangeInfo e)
        {
            // The first two controls are read as NumericParamValue because they also take units
            // and a converter. Reference position and auto-scaling are plain ParamValue, since
            // they only change visibility and their bound parameter.
            NumericParamValue scaleRef = (NumericParamValue) base.Values["ReferenceLevel"];
            NumericParamValue scaleDiv = (NumericParamValue) base.Values["ScalePerDivision"];
            ParamValue refPosition = (ParamValue) base.Values["YRefPosition"];
            ParamValue yAutoScale = (ParamValue) base.Values["YAutoScaling"];
            IViewModel viewModel = null;
            // A null selection leaves viewModel null, which takes the hide-all branch below.
            if (e != null)
            {
                viewModel = base.NavigationService.GetViewModel(e.Selection);
            }
            // The as-cast gives null for any selected view model that is not a trace result, such
            // as a table or a non-trace display, so those hide the controls too.
            TraceResultViewModelBase traceViewModel = viewModel as TraceResultViewModelBase;
            if (traceViewModel == null)
            {
                scaleRef.IsVisible = false;
                scaleDiv.IsVisible = false;
                refPosition.IsVisible = false;
                yAutoScale.IsVisible = false;
            }
            else
            {
                string name = traceViewModel.Name.Value;
                // Names are matched by exact string equality against resource strings. A name that
                // matches none of the cases below leaves the controls shown and bound as they were
                // for the previous selection.
                if (name == SoftpanelResources.IQMeasuredPolar)
                {
                    scaleRef.IsVisible = false;
                    scaleDiv.IsVisible = false;
                    refPosition.IsVisible = false;
                    yAutoScale.IsVisible = false;
                }
                else if (name == SoftpanelResources.EvmVsSymbol)
                {
                    // Each trace case follows the same pattern. It shows the control and swaps its
                    // backing parameter in Data for the trace-specific one, so edits go to that
                    // trace's setting. For numeric controls it then sets the display units and the
                    // converter. Example: selecting EVM vs symbol binds the reference to
                    // YScaleRefEvmSymb, shown in dB through dBConverter.
                    scaleRef.IsVisible = true;
                    scaleRef.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleRefEvmSymb, null);
                    scaleRef.Units = UnitTerminations.DbUnits;
                    scaleRef.Converter = this.dBConverter;
                    scaleDiv.IsVisible = true;
                    scaleDiv.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleDivEvmSymb, null);
                    scaleDiv.Units = UnitTerminations.DbUnits;
                    scaleDiv.Converter = this.dBConverter;
                    refPosition.IsVisible = true;
                    refPosition.SafeSwapParam<IEnumParameter>(base.Data, NameStrings.YScaleRefPosEvmSymb, null);
                    yAutoScale.IsVisible = true;
                    yAutoScale.SafeSwapParam<IBooleanParameter>(base.Data, NameStrings.YScaleAutoEvmSymb, null);
                }
                else if (name == SoftpanelResources.EvmVsCarrier)
                {
                    // EVM vs carrier uses the same dB units as EVM vs symbol but binds to the
                    // carrier-specific parameters.
                    scaleRef.IsVisible = true;
                    scaleRef.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleRefEvmCarr, null);
                    scaleRef.Units = UnitTerminations.DbUnits;
                    scaleRef.Converter = this.dBConverter;
                    scaleDiv.IsVisible = true;
                    scaleDiv.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleDivEvmCarr, null);
                    scaleDiv.Units = UnitTerminations.DbUnits;
                    scaleDiv.Converter = this.dBConverter;
                    refPosition.IsVisible = true;
                    refPosition.SafeSwapParam<IEnumParameter>(base.Data, NameStrings.YScaleRefPosEvmCarr, null);
                    yAutoScale.IsVisible = true;
                    yAutoScale.SafeSwapParam<IBooleanParameter>(base.Data, NameStrings.YScaleAutoEvmCarr, null);
                }
                else if (name == SoftpanelResources.MagError)
                {
                    // Magnitude error is scaled in percent, so both numeric controls use
                    // percentConverter.
                    scaleRef.IsVisible = true;
                    scaleRef.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleRefMagErr, null);
                    scaleRef.Units = new Units("%");
                    scaleRef.Converter = this.percentConverter;
                    scaleDiv.IsVisible = true;
                    scaleDiv.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleDivMagErr, null);
                    scaleDiv.Units = new Units("%");
                    scaleDiv.Converter = this.percentConverter;
                    refPosition.IsVisible = true;
                    refPosition.SafeSwapParam<IEnumParameter>(base.Data, NameStrings.YScaleRefPosMagErr, null);
                    yAutoScale.IsVisible = true;
                    yAutoScale.SafeSwapParam<IBooleanParameter>(base.Data, NameStrings.YScaleAutoMagErr, null);
                }
                else if (name == SoftpanelResources.PhaseError)
                {
                    // Phase error is scaled in degrees through degreeConverter.
                    scaleRef.IsVisible = true;
                    scaleRef.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleRefPhaseErr, null);
                    scaleRef.Units = new Units("°");
                    scaleRef.Converter = this.degreeConverter;
                    scaleDiv.IsVisible = true;
                    scaleDiv.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleDivPhaseErr, null);
                    scaleDiv.Units = new Units("°");
                    scaleDiv.Converter = this.degreeConverter;
                    refPosition.IsVisible = true;
                    refPosition.SafeSwapParam<IEnumParameter>(base.Data, NameStrings.YScaleRefPosPhaseErr, null);
                    yAutoScale.IsVisible = true;
                    yAutoScale.SafeSwapParam<IBooleanParameter>(base.Data, NameStrings.YScaleAutoPhaseErr, null);
                }
                else if (name == SoftpanelResources.EvmVsChip)
                {
                    // EVM vs chip is scaled in percent and binds to the EvmErr-named parameters.
                    scaleRef.IsVisible = true;
                    scaleRef.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleRefEvmErr, null);
                    scaleRef.Units = new Units("%");
                    scaleRef.Converter = this.percentConverter;
                    scaleDiv.IsVisible = true;
                    scaleDiv.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleDivEvmErr, null);
                    scaleDiv.Units = new Units("%");
                    scaleDiv.Converter = this.percentConverter;
                    refPosition.IsVisible = true;
                    refPosition.SafeSwapParam<IEnumParameter>(base.Data, NameStrings.YScaleRefPosEvmErr, null);
                    yAutoScale.IsVisible = true;
                    yAutoScale.SafeSwapParam<IBooleanParameter>(base.Data, NameStrings.YScaleAutoEvmErr, null);
                }
                else if (name == SoftpanelResources.IQGainImbalance)
                {
                    // IQ gain imbalance is scaled in dB.
                    scaleRef.IsVisible = true;
                    scaleRef.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleRefGainImbalance, null);
                    scaleRef.Units = UnitTerminations.DbUnits;
                    scaleRef.Converter = this.dBConverter;
                    scaleDiv.IsVisible = true;
                    scaleDiv.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleDivGainImbalance, null);
                    scaleDiv.Units = UnitTerminations.DbUnits;
                    scaleDiv.Converter = this.dBConverter;
                    refPosition.IsVisible = true;
                    refPosition.SafeSwapParam<IEnumParameter>(base.Data, NameStrings.YScaleRefPosGainImbalance, null);
                    yAutoScale.IsVisible = true;
                    yAutoScale.SafeSwapParam<IBooleanParameter>(base.Data, NameStrings.YScaleAutoGainImbalance, null);
                }
                else if (name == SoftpanelResources.IqQuadratureSkew)
                {
                    // IQ quadrature skew is scaled in degrees, like phase error.
                    scaleRef.IsVisible = true;
                    scaleRef.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleRefQuadSkew, null);
                    scaleRef.Units = new Units("°");
                    scaleRef.Converter = this.degreeConverter;
                    scaleDiv.IsVisible = true;
                    scaleDiv.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleDivQuadSkew, null);
                    scaleDiv.Units = new Units("°");
                    scaleDiv.Converter = this.degreeConverter;
                    refPosition.IsVisible = true;
                    refPosition.SafeSwapParam<IEnumParameter>(base.Data, NameStrings.YScaleRefPosQuadSkew, null);
                    yAutoScale.IsVisible = true;
                    yAutoScale.SafeSwapParam<IBooleanParameter>(base.Data, NameStrings.YScaleAutoQuadSkew, null);
                }
                else if (name == SoftpanelResources.PreambleFreqError)
                {
                    // Preamble frequency error is scaled in Hz through freqConverter.
                    scaleRef.IsVisible = true;
                    scaleRef.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleRefPFE, null);
                    scaleRef.Units = Units.Hz;
                    scaleRef.Converter = this.freqConverter;
                    scaleDiv.IsVisible = true;
                    scaleDiv.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleDivPFE, null);
                    scaleDiv.Units = Units.Hz;
                    scaleDiv.Converter = this.freqConverter;
                    refPosition.IsVisible = true;
                    refPosition.SafeSwapParam<IEnumParameter>(base.Data, NameStrings.YScaleRefPosPFE, null);
                    yAutoScale.IsVisible = true;
                    yAutoScale.SafeSwapParam<IBooleanParameter>(base.Data, NameStrings.YScaleAutoPFE, null);
                }
                else if (name == SoftpanelResources.UnusedToneError)
                {
                    // This is the only case where the two numeric controls differ. The reference
                    // is an absolute level in dBm, while the per-division step uses dB with
                    // dBConverter.
                    scaleRef.IsVisible = true;
                    scaleRef.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleRefUnusedToneError, null);
                    scaleRef.Units = UnitTerminations.DbmUnits;
                    scaleRef.Converter = this.dBmConverter;
                    scaleDiv.IsVisible = true;
                    scaleDiv.SafeSwapParam<IDoubleParameter>(base.Data, NameStrings.YScaleDivUnusedToneError, null);
                    scaleDiv.Units = UnitTerminations.DbUnits;
                    scaleDiv.Converter = this.dBConverter;
                    refPosition.IsVisible = true;
                    refPosition.SafeSwapParam<IEnumParameter>(base.Data, NameStrings.YScaleRefPosUnusedToneError, null);
                    yAutoScale.IsVisible = true;
                    yAutoScale.SafeSwapParam<IBooleanParameter>(base.Data, NameStrings.YScaleAutoUnusedToneError, null);
                }
            }
            // Notifications are raised after every path, including the hide-all ones, so the view
            // picks up both the visibility and any rebinding.
            scaleRef.NotifyChange();
            scaleDiv.NotifyChange();
            refPosition.NotifyChange();
            yAutoScale.NotifyChange();
        }
    }
}
