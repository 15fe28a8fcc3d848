/*
 * Rebinds the shared sweep X scale and amplitude Y scale controls to the parameters of whichever
 * result is selected, through the "ResultSetOrResultChanged" callback. Each call first makes all
 * eight controls visible and clears the Y units and converters. For MagError, PhaseError and Evm
 * it swaps the controls onto that window's parameters and sets percent or degree units; for any
 * other result it hides all eight.
 */
using System;
using System.Windows;
using Xsa.Presentation.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;


namespace Xsa.Presentation.EdgeEvm
{
    public partial class EdgeEvmViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// The special callback function for MagError, PhaseError, or EVM result.
        /// Those three result need to swap specific X and Y scale parameters or
        /// enable/disable visibility according to current ViewType.
        /// </summary>
        /// <param name="viewModel">The result view model.</param>
        private void OnResultSetOrResultChanged(IViewModel viewModel)
        {
            // Visibility is reset to true first, so controls hidden by an earlier default case
            // reappear when an error graph is selected.
            var xScaleRef = ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRef");
            var xScalePerDiv = ViewData.Sweep.SafeGetValue<ParamValue>("XScalePerDiv");
            var xScaleRefPos = ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRefPos");
            var xScaleAuto = ViewData.Sweep.SafeGetValue<ParamValue>("XScaleAuto");
            xScaleRef.IsVisible = true;
            xScalePerDiv.IsVisible = true;
            xScaleRefPos.IsVisible = true;
            xScaleAuto.IsVisible = true;

            var yRef = ViewData.Amplitude.SafeGetValue<NumericParamValue>("ReferenceLevel");
            var yScalePerDiv = ViewData.Amplitude.SafeGetValue<NumericParamValue>("ScalePerDivision");
            var yRefPos = ViewData.Amplitude.SafeGetValue<ParamValue>("YRefPosition");
            var yScaleAuto = ViewData.Amplitude.SafeGetValue<ParamValue>("YAutoScaling");
            yRef.IsVisible = true;
            yScalePerDiv.IsVisible = true;
            yRefPos.IsVisible = true;
            yScaleAuto.IsVisible = true;

            // Units and converters are cleared so a previous result's percent or degree format
            // does not carry over; only the three error cases set them again.
            yRef.Units = null;
            yRef.Converter = null;
            yScalePerDiv.Units = null;
            yScalePerDiv.Converter = null;

            // The leaf token is the child locator name given in AddIqErrorView ("MagError",
            // "PhaseError", "Evm").
            switch (viewModel.ViewLocator.LeafTokenName)
            {
                case "MagError":
                    // Each SafeSwapParam rebinds a control to the named parameter in Data, using
                    // the parameter type shown (double, enum or boolean).
                    xScaleRef.SafeSwapParam<IDoubleParameter>(Data, "XScaleRefMagErrorWindow");
                    xScalePerDiv.SafeSwapParam<IDoubleParameter>(Data, "XScaleDivMagErrorWindow");
                    xScaleRefPos.SafeSwapParam<IEnumParameter>(Data, "XScaleRefPosMagErrorWindow");
                    xScaleAuto.SafeSwapParam<IBooleanParameter>(Data, "XScaleAutoMagErrorWindow");
                    yRef.SafeSwapParam<IDoubleParameter>(Data, "YScaleRefMagErrorWindow");
                    yScalePerDiv.SafeSwapParam<IDoubleParameter>(Data, "YScaleDivMagErrorWindow");
                    yRefPos.SafeSwapParam<IEnumParameter>(Data, "YScaleRefPosMagErrorWindow");
                    yScaleAuto.SafeSwapParam<IBooleanParameter>(Data, "YScaleAutoMagErrorWindow");
                    yRef.Units = new Units("%");
                    yRef.Converter = _percentUnitConverter;
                    yScalePerDiv.Units = new Units("%");
                    yScalePerDiv.Converter = _percentUnitConverter;
                    break;
                case "PhaseError":
                    xScaleRef.SafeSwapParam<IDoubleParameter>(Data, "XScaleRefPhaseErrorWindow");
                    xScalePerDiv.SafeSwapParam<IDoubleParameter>(Data, "XScaleDivPhaseErrorWindow");
                    xScaleRefPos.SafeSwapParam<IEnumParameter>(Data, "XScaleRefPosPhaseErrorWindow");
                    xScaleAuto.SafeSwapParam<IBooleanParameter>(Data, "XScaleAutoPhaseErrorWindow");
                    yRef.SafeSwapParam<IDoubleParameter>(Data, "YScaleRefPhaseErrorWindow");
                    yScalePerDiv.SafeSwapParam<IDoubleParameter>(Data, "YScaleDivPhaseErrorWindow");
                    yRefPos.SafeSwapParam<IEnumParameter>(Data, "YScaleRefPosPhaseErrorWindow");
                    yScaleAuto.SafeSwapParam<IBooleanParameter>(Data, "YScaleAutoPhaseErrorWindow");
                    yRef.Units = new Units("°");
                    yRef.Converter = _degreeUnitConverter;
                    yScalePerDiv.Units = new Units("°");
                    yScalePerDiv.Converter = _degreeUnitConverter;
                    break;
                case "Evm":
                    xScaleRef.SafeSwapParam<IDoubleParameter>(Data, "XScaleRefEvmWindow");
                    xScalePerDiv.SafeSwapParam<IDoubleParameter>(Data, "XScaleDivEvmWindow");
                    xScaleRefPos.SafeSwapParam<IEnumParameter>(Data, "XScaleRefPosEvmWindow");
                    xScaleAuto.SafeSwapParam<IBooleanParameter>(Data, "XScaleAutoEvmWindow");
                    yRef.SafeSwapParam<IDoubleParameter>(Data, "YScaleRefEvmWindow");
                    yScalePerDiv.SafeSwapParam<IDoubleParameter>(Data, "YScaleDivEvmWindow");
                    yRefPos.SafeSwapParam<IEnumParameter>(Data, "YScaleRefPosEvmWindow");
                    yScaleAuto.SafeSwapParam<IBooleanParameter>(Data, "YScaleAutoEvmWindow");
                    yRef.Units = new Units("%");
                    yRef.Converter = _percentUnitConverter;
                    yScalePerDiv.Units = new Units("%");
                    yScalePerDiv.Converter = _percentUnitConverter;
                    break;
                // Any other result, such as metrics, polar or data bits, has no matching scale
                // parameters, so all X and Y scale controls are hidden.
                default:
                    xScaleRef.IsVisible = false;
                    xScalePerDiv.IsVisible = false;
                    xScaleRefPos.IsVisible = false;
                    xScaleAuto.IsVisible = false;
                    yRef.IsVisible = false;
                    yScalePerDiv.IsVisible = false;
                    yRefPos.IsVisible = false;
                    yScaleAuto.IsVisible = false;
                    break;
            }
        }
    }
}
