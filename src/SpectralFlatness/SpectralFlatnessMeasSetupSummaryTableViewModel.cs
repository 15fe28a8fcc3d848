/*
 * Builds the Meas Setup summary table dialog page for spectral flatness. Initialize adds local
 * section labels for Averaging, Advanced and Demod, plus a Touchstone text value. It then pulls a
 * fixed list of shared setup values from the view data by name, so one page shows settings that
 * the separate tabs edit. The settings panel creates this page and opens it as a dialog.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.SpectralFlatness;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpectralFlatness
{
    [View(typeof(SpectralFlatnessMeasSetupSummaryTableView))]
    internal class SpectralFlatnessMeasSetupSummaryTableViewModel : DialogPageViewModelEx
    {
        public SpectralFlatnessMeasSetupSummaryTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass can call it after its own
            // setup.
            if (GetType() == typeof(SpectralFlatnessMeasSetupSummaryTableViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();           
            this.Name.GetFunction = SoftpanelResources.Methods.MeasSetupSummaryTable;           

            //Averaging
            var averagingProvider = new LocalLabel("Averaging") { LabelFunc = SoftpanelResources.Methods.Averaging };
            AddValue(averagingProvider);

            //Advanced Panel          
            var advancedSettings = new LocalLabel("AdvancedSettings") { LabelFunc = SoftpanelResources.Methods.Advanced };
            AddValue(advancedSettings);

            //Demod Panel
            var demodSetting = new LocalLabel("DemodSetting") { LabelFunc = SoftpanelResources.Methods.Demod };
            AddValue(demodSetting);

            // Touchstone Panel
            var touchSetting = new LocalStringValue("TouchSetting") { Value = SoftpanelResources.Methods.TouchSetting() };
            AddValue(touchSetting);

            // The names mix literal strings and NameStrings constants. Each must equal the name
            // its value was registered under; for example, IFGainAuto is the name the meas setup
            // view data gives its IF gain auto value.
            ValueUtils.IncludeValuesByName(this, ViewData, new[] { "RadioStandardChanged",
                                                                    "Average State", 
                                                                    "Average Number", 
                                                                    "Average Mode",
                                                                    "IFGain",
                                                                    "IFGainAuto",
                                                                    NameStrings.PhaseNoiseOpt,
                                                                    NameStrings.MirrorSpectrum,
                                                                    NameStrings.ModFormat,
                                                                    NameStrings.SubCarrierSpacing,
                                                                    NameStrings.GuardInterval,
                                                                    NameStrings.OtherGuardInterval,
                                                                    NameStrings.InfoBW,
                                                                    NameStrings.RbwFilterType,
                                                                    NameStrings.TimeSearchLength,
                                                                    NameStrings.TimeAdj,
                                                                    NameStrings.SycnSequence});
        }
    }
}
