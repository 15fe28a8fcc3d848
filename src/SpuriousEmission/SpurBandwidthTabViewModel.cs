/*
 * Builds the Bandwidth tab of the range settings dialog by appending per-range columns to the
 * table that the base class creates. Each column binds to one array parameter in Data under a key
 * from SpuriousEmissionNameStrings, so row i of the table edits element i of that array. The
 * columns added here follow the base's range number, enabled, start and stop frequency columns:
 * resolution bandwidth auto and value, video bandwidth auto and value, filter type, then centre
 * frequency and span.
 */
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.SpuriousEmission;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    [View(typeof(SpurBandwidthTabView))]
    internal class SpurBandwidthTabViewModel : SpurConfigurationTabViewModelBase
    {
        #region Ctor
        public SpurBandwidthTabViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            // The base constructor skips its own Initialize for this type, so this guard makes the
            // whole setup run once, here; for a subclass the guard is false and this constructor
            // runs no setup.
            if (GetType() == typeof(SpurBandwidthTabViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // Must come first, because the base Initialize creates DialogTable and its leading
            // columns, which the AddBand and AddColumn calls below rely on and append after.
            base.Initialize();

            // The tab caption comes from a resource lookup rather than a fixed string.
            Name.GetFunction = SoftpanelResources.Methods.BandWidth2;
            
#region Band - ResBw
            //---------Column ResBw States-------------
            DialogTable.AddBand(new TableBand("BandResBw") { LabelFunction = SoftpanelResources.Methods.ResBw });

            // Auto
            DialogTable.AddBand(new TableBand("BandResBwAuto") { LabelFunction = SoftpanelResources.Methods.Auto });
            // The Auto switch and the Value number bind to two separate arrays, a mode array and a
            // value array, each indexed by range row.
            DialogTable.AddColumn(new TableOnOffViewParameterArrayColumn("ResBwAuto", Data) { LabelFunction = SoftpanelResources.Methods.Auto, ParameterKeyName = SpuriousEmissionNameStrings.RangeResBwModeArray });

            // ResBw
            DialogTable.AddBand(new TableBand("BandResBwValue") { LabelFunction = SoftpanelResources.Methods.Value });
            // Values are entered and shown in frequency units with a Hz suffix, using the A4
            // format, where the centre frequency and span columns use A6.
            DialogTable.AddColumn(new TableNumericViewParameterArrayColumn("ResBw", Data) { Units = FreqUnits, FormatString = "{0:A4}Hz", 
                LabelFunction=SoftpanelResources.Methods.Value, ParameterKeyName = SpuriousEmissionNameStrings.RangeResBwArray });
            #endregion

            #region Band - VideoBW
            //---------Column VideoBw States-------------
            DialogTable.AddBand(new TableBand("BandVideoBw") { LabelFunction = SoftpanelResources.Methods.VideoBw });

            // Auto
            DialogTable.AddBand(new TableBand("BandVideoBwAuto") { LabelFunction = SoftpanelResources.Methods.Auto });
            DialogTable.AddColumn(new TableOnOffViewParameterArrayColumn("VideoBwAuto", Data) { LabelFunction = SoftpanelResources.Methods.Auto, ParameterKeyName = SpuriousEmissionNameStrings.RangeVideoBwModeArray });

            // VideoBw
            DialogTable.AddBand(new TableBand("BandVideoBwValue") { LabelFunction = SoftpanelResources.Methods.Value });
            // Same Auto-plus-Value pair as resolution bandwidth, bound to the video bandwidth mode
            // and value arrays.
            DialogTable.AddColumn(new TableNumericViewParameterArrayColumn("VideoBw", Data) { Units = FreqUnits, FormatString = "{0:A4}Hz", 
                LabelFunction=SoftpanelResources.Methods.Value, ParameterKeyName = SpuriousEmissionNameStrings.RnageVideoBwArray });

            #endregion

            #region Band - FilterType
            //---------Column FilterType States-------------
            DialogTable.AddBand(new TableBand("BandFilterType") { LabelFunction = SoftpanelResources.Methods.FilterType });

            // FilterType
            DialogTable.AddColumn(new TableEnumViewParameterArrayColumn("FilterType", Data) { LabelFunction = SoftpanelResources.Methods.FilterType, EnumType=typeof(FilterType), ParameterKeyName = SpuriousEmissionNameStrings.RangeFilterTypeArray });

            // SpurEmissionUtil picks, from Data, either the UI centre frequency array key or the
            // plain one; the column below binds to whichever key is returned, in the same way the
            // base class chooses its start and stop keys.
            string rangeFreqKeyName = Agilent.SA.Measurements.SpuriousEmission.SpurEmissionUtil.GetAppropirateKeyName(Data,
                                                                                    SpuriousEmissionNameStrings.RangeCenterFrequencyUIArray,
                                                                                    SpuriousEmissionNameStrings.RangeCenterFrequencyArray);

            // Center Frequency
            DialogTable.AddBand(new TableBand("BandCenterFreq") { LabelFunction = SoftpanelResources.Methods.CenterFreq });
            // Centre frequency and span use the A6 format, matching the base's start and stop
            // frequency columns.
            DialogTable.AddColumn(new TableNumericViewParameterArrayColumn("CenterFrequency", Data) { Units = FreqUnits, FormatString = "{0:A6}Hz", 
                LabelFunction=SoftpanelResources.Methods.CenterFreq, ParameterKeyName = rangeFreqKeyName });

            // Span
            DialogTable.AddBand(new TableBand("BandSpan") { LabelFunction = SoftpanelResources.Methods.Span });
            // Span binds straight to the range span array, with no choice between keys as there is
            // for centre frequency.
            DialogTable.AddColumn(new TableNumericViewParameterArrayColumn("Span", Data) { Units = FreqUnits, FormatString = "{0:A6}Hz", 
                LabelFunction=SoftpanelResources.Methods.Span, ParameterKeyName = SpuriousEmissionNameStrings.RangeSpanArray});

            #endregion
        }
        #endregion
    }
}
