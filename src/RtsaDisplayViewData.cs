/*
 * Three display-panel view-data classes, each adding all of its entries in its constructor.
 * RtsaDisplayViewData covers persistence, density histogram hue positions and weight, the colour
 * palette, an auto density-level action and a swept-density flag. PvtDisplayViewData covers the
 * powergram hue settings, and DensityDisplayViewData the spectrogram hue settings. Hue positions
 * and weights go through PercentConverter with a format string: "{0:f3}" gives three decimal
 * places, while "{0}" uses default formatting. RtsaViewData merges the first two classes into a
 * swept display view data that shares one ValuesInfo.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    internal class RtsaDisplayViewData : MeasurementViewData
    {
        public RtsaDisplayViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Persistence is a time value, so its units accept the time terminations.
            AddNumericValue(PropertyNames.Persistence, Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations), SoftpanelResources.Methods.Persistence);
            AddBooleanValue(PropertyNames.MaxPersistence, null, SoftpanelResources.Methods.Infinite, SoftpanelResources.Methods.Finite);
            // The highest- and lowest-density hue positions share the "{0:f3}" format, so, for
            // example, 12.5 renders as 12.500.
            AddNumericValue(PropertyNames.HistogramHuePosition, Keysight.XFramework.Common.Units.NoUnits, SoftpanelResources.Methods.HighestDensityHue1Line, converter: new PercentConverter("{0:f3}"));
            AddNumericValue(PropertyNames.HistogramBottomHuePosition, Keysight.XFramework.Common.Units.NoUnits, SoftpanelResources.Methods.LowestDensityHue1Line, converter: new PercentConverter("{0:f3}"));
            // The curve weight uses plain "{0}" formatting, unlike the two hue positions above it.
            AddNumericValue(PropertyNames.HistogramWeight, Keysight.XFramework.Common.Units.NoUnits, SoftpanelResources.Methods.CurveNonlinearity1Line, converter: new PercentConverter("{0}"));
			AddEnumValue(PropertyNames.RtsaColorPalette, typeof(RtsaColorPalette), SoftpanelResources.Methods.ColorPalettes1Line);
			AddImmediateActionValue(PropertyNames.AutoDensityLevels, SoftpanelResources.Methods.AutoAdjDenLev);
            // Added by its literal key only, with no label method and no PropertyNames constant.
            AddBooleanValue("SweptDensityActive");
        }
    }

	internal class PvtDisplayViewData : MeasurementViewData
	{
		/// <summary>
		/// Adds the powergram auto-adjust action first, then the unitless reference hue, then the
		/// reference and bottom hue positions shown as percentages.
		/// </summary>
		public PvtDisplayViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{
			AddImmediateActionValue(PropertyNames.PowergramAutoAdjustHuePosition,
										SoftpanelResources.Methods.AutoAdjustHuePosition);
			AddNumericValue(PropertyNames.PowergramHue,
							Keysight.XFramework.Common.Units.NoUnits,
							SoftpanelResources.Methods.ReferenceHue);
			AddNumericValue(PropertyNames.PowergramRefHuePosition, Keysight.XFramework.Common.Units.NoUnits,
							 SoftpanelResources.Methods.ReferenceHuePosn, converter: new PercentConverter("{0}"));
			AddNumericValue(PropertyNames.PowergramBottomHuePosition, Keysight.XFramework.Common.Units.NoUnits,
							 SoftpanelResources.Methods.BottomHuePosition, converter: new PercentConverter("{0}"));
		}
	}

	internal class DensityDisplayViewData : MeasurementViewData
    {
        /// <summary>
        /// Same four-entry pattern as the powergram panel, but bound to the spectrogram parameters.
        /// </summary>
        public DensityDisplayViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            AddImmediateActionValue(PropertyNames.SpectrogramAutoAdjustHuePosition,
                                        SoftpanelResources.Methods.AutoAdjustHuePosition);
            AddNumericValue(PropertyNames.SpectrogramHue,
                            Keysight.XFramework.Common.Units.NoUnits,
                            SoftpanelResources.Methods.ReferenceHue);
            AddNumericValue(PropertyNames.SpectrogramRefHuePosition, Keysight.XFramework.Common.Units.NoUnits,
                             SoftpanelResources.Methods.ReferenceHuePosn, converter: new PercentConverter("{0}"));
            AddNumericValue(PropertyNames.SpectrogramBottomHuePosition, Keysight.XFramework.Common.Units.NoUnits,
                             SoftpanelResources.Methods.BottomHuePosition, converter: new PercentConverter("{0}"));
        }
    }
}
