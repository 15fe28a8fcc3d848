/*
 * Dialog page that gathers settings from several child sections of the measurement setup into a
 * single summary. Each Add*Group method reads one named child, adds selected values with
 * summary-specific labels, and in some groups then adds the child's remaining values. The fixed
 * call order in Initialize determines the order in which values are added. TuneAndListenVisible
 * starts false and becomes true only when both the Meas Standard and EmcStandard data exist.
 */
using System;
using System.Collections.Generic;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    [View(typeof(MeasSetupSummaryTable))]
    class MeasSetupSummaryTableModel : DialogPageViewModelEx
    {
        public MeasSetupSummaryTableModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (typeof(MeasSetupSummaryTableModel) == GetType())
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // TuneAndListenVisible is reset before the groups run, so it ends up true only if
            // AddMeasStandardGroup sets it.
            TuneAndListenVisible = false;

            AddMeasStandardGroup();
            AddSettingsGroup();
            AddLegacyCompatibilityGroup();
            AddGlobalSettingsGroup();
            AddAdvancedGroup();
            AddTuneAndListenGroup();

            Name.GetFunction = SoftpanelResources.Methods.MeasSetupSummaryTableTitle;
        }

        /// <summary>
        /// The EmcStandard value is added first under the EmcStdTitle label. Its name in dataNames
        /// keeps AddAllValuesExcept from adding it a second time with the default label.
        /// </summary>
        void AddMeasStandardGroup()
        {
            List<string> dataNames = new List<string>();

            IViewDataEx standardData = ((MeasSetupViewData)ViewData).GetChild("Meas Standard");
            if (standardData != null)
            {
                // EmcStandard is looked up on the setup view data itself, not on the Meas Standard
                // child. If it is missing, the whole group is skipped.
                var cisprData = ((MeasSetupViewData)ViewData).GetChild("EmcStandard");
                if (cisprData != null)
                {
                    TuneAndListenVisible = true;
                    dataNames.Add(Agilent.SA.Names.EmcStandard);
                    var emcStandard = standardData.SafeGetCopy<EnumParamValue>(Agilent.SA.Names.EmcStandard);
                    emcStandard.LabelFunc = SoftpanelResources.Methods.EmcStdTitle;
                    AddValue(emcStandard);
                    ValueUtils.AddAllValuesExcept(this, standardData, dataNames);
                }
            }
        }

        void AddSettingsGroup()
        {
            List<string> dataNames = new List<string>();

            IViewDataEx settingsData = ((MeasSetupViewData)ViewData).GetChild("Settings");

            dataNames.Add("Average Number");
            var averageNumber = settingsData.SafeGetCopy<NumericParamValue>("Average Number");
            averageNumber.LabelFunc = SoftpanelResources.Methods.AverageNumber1;
            AddValue(averageNumber);

            dataNames.Add("Average Type");
            // Average Type and its Auto flag are taken straight from the settings values and keep
            // their own labels.
            var averageType = settingsData.Values["Average Type"];
            AddValue(averageType);

            dataNames.Add("Average Type Auto");
            var averageTypeAuto = settingsData.Values["Average Type Auto"];
            AddValue(averageTypeAuto);

            // The MeasStd, LegacyCompatibility and GlobalSettings entries are label-only values.
            // Listing their names in dataNames keeps any settings values with the same names out
            // of the bulk add below.
            dataNames.Add(Agilent.SA.Names.MeasStd);
            AddValue(new LocalLabel(Agilent.SA.Names.MeasStd) { LabelFunc = SoftpanelResources.Methods.MeasStdShort });

            dataNames.Add("LegacyCompatibility");
            AddValue(new LocalLabel("LegacyCompatibility") { LabelFunc = SoftpanelResources.Methods.LegacyCompatibilityOneLine });

            dataNames.Add("GlobalSettings");
            AddValue(new LocalLabel("GlobalSettings") { LabelFunc = SoftpanelResources.Methods.GlobalSettingsTitle });

            // All settings values not named above are appended after the custom entries.
            ValueUtils.AddAllValuesExcept(this, settingsData, dataNames);
        }

        void AddLegacyCompatibilityGroup()
        {
            List<string> dataNames = new List<string>();

            // Only LegacyAverageHold is shown from this section; no bulk add follows.
            IViewDataEx legacyCompatData = ((MeasSetupViewData)ViewData).GetChild("Legacy Compat");

            dataNames.Add("LegacyAverageHold");

            var legacyAvgHold = legacyCompatData.SafeGetCopy<BooleanParamValue>("LegacyAverageHold");
            legacyAvgHold.LabelFunc = SoftpanelResources.Methods.AvgHoldPipe;
            AddValue(legacyAvgHold);
        }

        void AddGlobalSettingsGroup()
        {
            List<string> dataNames = new List<string>();

            IViewDataEx globalData = ((MeasSetupViewData)ViewData).GetChild("Global");

            dataNames.Add("UseGlobalCF");
            var useGlobalCF = globalData.SafeGetCopy<BooleanParamValue>("UseGlobalCF");
            useGlobalCF.LabelFunc = SoftpanelResources.Methods.GlobalCF;
            AddValue(useGlobalCF);

            // UseGlobalEMCStd is added without being listed in dataNames; this group ends without
            // a bulk add.
            var useGlobalEMCStd = globalData.SafeGetCopy<BooleanParamValue>("UseGlobalEMCStd");
            useGlobalEMCStd.LabelFunc = SoftpanelResources.Methods.GlobalEMCStd;
            AddValue(useGlobalEMCStd);
        }

        void AddAdvancedGroup()
        {
            List<string> dataNames = new List<string>();

            IViewDataEx advancedData = ((MeasSetupViewData)ViewData).GetChild("Advanced");

            // Phase Noise Opt and NoiseCorrections are added first with custom labels, and the
            // remaining advanced values follow.
            dataNames.Add("Phase Noise Opt");
            var phaseNoiseOpt = advancedData.SafeGetCopy<EnumParamValue>("Phase Noise Opt");
            phaseNoiseOpt.LabelFunc = SoftpanelResources.Methods.PhaseNoiseOpt;
            AddValue(phaseNoiseOpt);

            dataNames.Add("NoiseCorrections");
            var noiseCorrections = advancedData.SafeGetCopy<EnumParamValue>("NoiseCorrections");
            noiseCorrections.LabelFunc = SoftpanelResources.Methods.NFE;
            AddValue(noiseCorrections);

            ValueUtils.AddAllValuesExcept(this, advancedData, dataNames);
        }

        void AddTuneAndListenGroup()
        {
            List<string> dataNames = new List<string>();

            // The Tune & Listen child may not exist, because the hardkey menu creates it only when
            // demodulation is available.
            IViewDataEx tAndLData = ((MeasSetupViewData)ViewData).GetChild("Tune & Listen");

            if (tAndLData != null)
            {
                dataNames.Add("DemodType");

                EnumParamValue tAndLValue;
                // TrySafeGetCopy returns false when DemodType is absent, and in that case nothing
                // is added.
                if (tAndLData.TrySafeGetCopy<EnumParamValue>("DemodType", out tAndLValue))
                {
                    tAndLValue.LabelFunc = SoftpanelResources.Methods.TuneListen;
                    AddValue(tAndLValue);
                }
            }
        }

        public bool TuneAndListenVisible { get; set; }
    }
}
