/*
 * Builds the display settings for five WLAN demodulation error graphs: EVM versus symbol, EVM
 * versus carrier, magnitude error, phase error and unused tone error. Each static method fills a
 * fresh DemodErrorTraceViewModel.GraphViewInfo with a result name, title, trace name, Y units and
 * value converter, X unit, marker label functions, a marker adapter, a marker trace number and the
 * names of six axis scale parameters. The methods share no state, so they can be called in any
 * order. Each call returns a new object with its own WlanEvmMarkerAdapter.
 */
using Keysight.SA.Data;
using Keysight.XFramework;
using Keysight.XFramework.Model;

using SA = Agilent.SA;
using Xsa;
using W = Agilent.SA.Measurements.WlanEvm;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// It has no fields, and every member is static.
    /// </summary>
    internal class EvmResultUtil
    {
        /// <summary>
        /// Settings for the EVM-versus-symbol graph: values in dB on a symbol axis and marker trace
        /// 5. Its scale parameters come from dedicated EvmSymb name constants, not from the
        /// prefix-plus-suffix pattern the carrier graph uses. The optional markerDataHandler, null
        /// by default, is handed straight to the new marker adapter together with viewData.
        /// </summary>
        public static DemodErrorTraceViewModel.GraphViewInfo ConfigEvmVsSymbolGraphInfo(IViewDataEx viewData, W.WlanEVMMarkerDataHandler markerDataHandler = null)
        {
            // Y readouts use the dB unit with a two-decimal fixed-point .NET format string.
            var info = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "EvmVsSymbol",
                GraphTitle = SA.Application.ResourceCatalog.SoftpanelResources.Methods.EvmVsSymbol,
                TraceName = W.NameStrings.SmoothedEvmSymbolV,
                WindowNameSuffix = "",
                YScaleUnits = new Units("dB"),
                YScaleConverter = new SingleUnitConverter("dB", "{0:F2}"),
                XScaleUnit = SA.Application.ResourceCatalog.SoftpanelResources.SymbolUnit,
                MarkerXLabelFunc = SA.Application.ResourceCatalog.SoftpanelResources.Methods.MarkerSymbolTime,
                MarkerDeltaXLabelFunc = SA.Application.ResourceCatalog.SoftpanelResources.Methods.MarkerSymbolDeltaTime,
                MeasurementMarkerAdapter = new WlanEvmMarkerAdapter(viewData, markerDataHandler),
                MarkerTraceNumber = 5,
                YRef = W.NameStrings.YScaleRefEvmSymb,
                YScalePerDiv = W.NameStrings.YScaleDivEvmSymb,
                YRefPos = W.NameStrings.YScaleRefPosEvmSymb,
                XRef = W.NameStrings.XScaleRefEvmSymbol,
                XScalePerDiv = W.NameStrings.XScaleDivEvmSymbol,
                XRefPos = W.NameStrings.XScaleRefPosEvmSymbol
            };

            return info;
        }

        /// <summary>
        /// Settings for the EVM-versus-carrier graph on a carrier axis with marker trace 6. Each
        /// scale parameter name joins a generic prefix such as YScaleRef with the EvmCarrView1
        /// suffix, so the six names differ only in the prefix. Changing the suffix moves every axis
        /// setting to another parameter set at once.
        /// </summary>
        public static DemodErrorTraceViewModel.GraphViewInfo ConfigEvmVsCarrierGraphInfo(IViewDataEx viewData, W.WlanEVMMarkerDataHandler markerDataHandler = null)
        {
            var info = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "EvmVsCarrier",
                GraphTitle = SA.Application.ResourceCatalog.SoftpanelResources.Methods.EvmVsCarrier,
                TraceName = W.NameStrings.EvmCarrierV,
                WindowNameSuffix = "",
                YScaleUnits = new Units("dB"),
                YScaleConverter = new SingleUnitConverter("dB", "{0:F2}"),
                XScaleUnit = SA.Application.ResourceCatalog.SoftpanelResources.CarrierUnits,
                MarkerXLabelFunc = SA.Application.ResourceCatalog.SoftpanelResources.Methods.MarkerCarrierTime,
                MarkerDeltaXLabelFunc = SA.Application.ResourceCatalog.SoftpanelResources.Methods.MarkerCarrierDeltaTime,
                MeasurementMarkerAdapter = new WlanEvmMarkerAdapter(viewData, markerDataHandler),
                MarkerTraceNumber = 6,
                YRef = W.NameStrings.YScaleRef + W.NameStrings.EvmCarrView1,
                YScalePerDiv = W.NameStrings.YScaleDiv + W.NameStrings.EvmCarrView1,
                YRefPos = W.NameStrings.YScaleRefPos + W.NameStrings.EvmCarrView1,
                XRef = W.NameStrings.XScaleRef + W.NameStrings.EvmCarrView1,
                XScalePerDiv = W.NameStrings.XScaleDiv + W.NameStrings.EvmCarrView1,
                XRefPos = W.NameStrings.XScaleRefPos + W.NameStrings.EvmCarrView1
            };

            return info;
        }

        /// <summary>
        /// Settings for the magnitude error graph: the Y axis is in percent through a
        /// PercentConverter instead of a SingleUnitConverter, the X axis and marker labels count
        /// chips, and marker trace 3 is used. Scale parameter names follow the prefix-plus-suffix
        /// pattern with the MagErrorInSymbol suffix.
        /// </summary>
        public static DemodErrorTraceViewModel.GraphViewInfo ConfigMagErrorGraphInfo(IViewDataEx viewData, W.WlanEVMMarkerDataHandler markerDataHandler = null)
        {
            var info = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "MagError",
                GraphTitle = SA.Application.ResourceCatalog.SoftpanelResources.Methods.MagError,
                TraceName = W.NameStrings.MagErrorV,
                WindowNameSuffix = "",
                YScaleUnits = new Units("%"), 
                YScaleConverter = new PercentConverter("{0:F2}"),
                XScaleUnit = SA.Application.ResourceCatalog.SoftpanelResources.ChipsUnit,
                MarkerXLabelFunc = SA.Application.ResourceCatalog.SoftpanelResources.Methods.MarkerChipTime,
                MarkerDeltaXLabelFunc = SA.Application.ResourceCatalog.SoftpanelResources.Methods.MarkerChipDeltaTime,
                MeasurementMarkerAdapter = new WlanEvmMarkerAdapter(viewData, markerDataHandler),
                MarkerTraceNumber = 3,
                YRef = W.NameStrings.YScaleRef + W.NameStrings.MagErrorInSymbol,
                YScalePerDiv = W.NameStrings.YScaleDiv + W.NameStrings.MagErrorInSymbol,
                YRefPos = W.NameStrings.YScaleRefPos + W.NameStrings.MagErrorInSymbol,
                XRef = W.NameStrings.XScaleRef + W.NameStrings.MagErrorInSymbol,
                XScalePerDiv = W.NameStrings.XScaleDiv + W.NameStrings.MagErrorInSymbol,
                XRefPos = W.NameStrings.XScaleRefPos + W.NameStrings.MagErrorInSymbol
            };

            return info;
        }

        /// <summary>
        /// Settings for the phase error graph, which mirrors the magnitude error one with a chip
        /// axis and chip marker labels. It shows degrees with a two-decimal format and uses marker
        /// trace 4 with the PhaseErrorInSymbol suffix. In .NET the lowercase f2 in the format
        /// string gives the same fixed-point output as F2.
        /// </summary>
        public static DemodErrorTraceViewModel.GraphViewInfo ConfigPhaseErrorGraphInfo(IViewDataEx viewData, W.WlanEVMMarkerDataHandler markerDataHandler = null)
        {
            var info = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "PhaseError",
                GraphTitle = SA.Application.ResourceCatalog.SoftpanelResources.Methods.PhaseError,
                TraceName = W.NameStrings.PhaseErrorV,
                WindowNameSuffix = "",
                YScaleUnits = new Units("°"),
                YScaleConverter = new SingleUnitConverter("°", "{0:f2}"),
                XScaleUnit = SA.Application.ResourceCatalog.SoftpanelResources.ChipsUnit,
                MarkerXLabelFunc = SA.Application.ResourceCatalog.SoftpanelResources.Methods.MarkerChipTime,
                MarkerDeltaXLabelFunc = SA.Application.ResourceCatalog.SoftpanelResources.Methods.MarkerChipDeltaTime,
                MeasurementMarkerAdapter = new WlanEvmMarkerAdapter(viewData, markerDataHandler),
                MarkerTraceNumber = 4,
                YRef = W.NameStrings.YScaleRef + W.NameStrings.PhaseErrorInSymbol,
                YScalePerDiv = W.NameStrings.YScaleDiv + W.NameStrings.PhaseErrorInSymbol,
                YRefPos = W.NameStrings.YScaleRefPos + W.NameStrings.PhaseErrorInSymbol,
                XRef = W.NameStrings.XScaleRef + W.NameStrings.PhaseErrorInSymbol,
                XScalePerDiv = W.NameStrings.XScaleDiv + W.NameStrings.PhaseErrorInSymbol,
                XRefPos = W.NameStrings.XScaleRefPos + W.NameStrings.PhaseErrorInSymbol
            };

            return info;
        }

        /// <summary>
        /// Settings for the unused tone error graph: power in dBm on a carrier axis, marker trace
        /// 15, and dedicated UnusedToneError scale parameter names. Unlike the other four graphs,
        /// its trace name is a string literal rather than a NameStrings constant, so a rename of
        /// that trace must be made here by hand.
        /// </summary>
        public static DemodErrorTraceViewModel.GraphViewInfo ConfigUnusedToneErrorGraphInfo(IViewDataEx viewData, W.WlanEVMMarkerDataHandler markerDataHandler = null)
        {
            var info = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "UnusedToneErrorTrace",
                GraphTitle = SA.Application.ResourceCatalog.SoftpanelResources.Methods.UnusedToneError,
                TraceName = "Ofdm11axUnusedToneErrorVsRuV",
                WindowNameSuffix = "",
                YScaleUnits = new Units("dBm"),
                YScaleConverter = new SingleUnitConverter("dBm", "{0:F2}"),
                XScaleUnit = SA.Application.ResourceCatalog.SoftpanelResources.CarrierUnits,
                MarkerXLabelFunc = SA.Application.ResourceCatalog.SoftpanelResources.Methods.MarkerCarrierTime,
                MarkerDeltaXLabelFunc = SA.Application.ResourceCatalog.SoftpanelResources.Methods.MarkerCarrierDeltaTime,
                MeasurementMarkerAdapter = new WlanEvmMarkerAdapter(viewData, markerDataHandler),
                MarkerTraceNumber = 15,
                YRef = W.NameStrings.YScaleRefUnusedToneError,
                YScalePerDiv = W.NameStrings.YScaleDivUnusedToneError,
                YRefPos = W.NameStrings.YScaleRefPosUnusedToneError,
                XRef = W.NameStrings.XScaleRefUnusedToneError,
                XScalePerDiv = W.NameStrings.XScaleDivUnusedToneError,
                XRefPos = W.NameStrings.XScaleRefPosUnusedToneError
            };

            return info;
        }
    }
}
