/*
 * Builds the log plot's settings panel and the summary table dialog it opens. The panel adds an
 * action button, and on the first press it creates the dialog view model and registers it as a
 * child. Later presses reuse that dialog. The dialog adds the noise corrections, zero attenuation
 * and overdrive values with their own labels and records their keys, then adds every other value
 * from the view data except those keys. LogPlotUINames holds the key strings both classes use to
 * look up values.
 */
using Agilent.SA.Measurements.LogPlot;
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LogPlot
{
    [View(typeof(LogPlotSettingsPanelView))]
    public class LogPlotSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public LogPlotSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the runtime type is exactly this class, so a subclass
            // constructor does not get it from this call.
            if (GetType() == typeof(LogPlotSettingsPanelViewModel))
            {
                Initialize();
            }
            
            // Action button that pops up the summary table dialog.
            ActionValue summaryTableButton = new ActionValue(LogPlotUINames.SummaryTable, null)
            {
                LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable,
                Action = () =>
                {
                    // The dialog needs to be a child before navigation.
                    if (_summaryTableViewModel == null)
                    {
                        // The cached field means the dialog is created and added as a child once,
                        // and later presses skip straight to opening it.
                        _summaryTableViewModel = new LogPlotSummaryTableViewModel(ViewData,this,viewLocator.CreateChild("SummaryTable"), serviceContext);
                        AddChild(_summaryTableViewModel);
                    }
                    NavigationService.OpenDialog(_summaryTableViewModel);
                }
            };

            // The button is added before the named values from the view data, so it comes ahead of
            // them in the value list.
            AddValue(summaryTableButton);

            ValueUtils.AddValuesByName(this, viewData);
        }

        /// <summary>
        /// Null until the summary table button is first pressed.
        /// </summary>
        private LogPlotSummaryTableViewModel _summaryTableViewModel;
    }

    [View(typeof(LogPlotSummaryTableView))]
    public class LogPlotSummaryTableViewModel : DialogPageViewModelEx
    {
        public LogPlotSummaryTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LogPlotSummaryTableViewModel))
            {
                Initialize();
            }

            // Collects the keys of values added with custom labels, so that AddAllValuesExcept
            // does not add them a second time.
            List<string> excludeKeys = new List<string>();
            AddOverrideWithMechAtten(excludeKeys);
            AddAllowZeroAtten(excludeKeys);
            AddNFE(excludeKeys);
            ValueUtils.AddAllValuesExcept(this, ViewData, excludeKeys);
        }

        private void AddNFE(List<string> excludeKeys)
        {
            excludeKeys.Add("NoiseCorrections");
            // Looked up under the literal key "NoiseCorrections" and shown with the NFE label.
            EnumParamValue nfec = ViewData.SafeGetCopy<EnumParamValue>("NoiseCorrections");
            nfec.LabelFunc = SoftpanelResources.Methods.NFE;
            AddValue(nfec);
        }

        private void AddAllowZeroAtten(List<string> excludeKeys)
        {
            // Pull this out of the regular view so it gets its own label
            excludeKeys.Add(LogPlotUINames.AllowZeroAtten);
            BooleanParamValue zeroAtten = ViewData.SafeGetCopy<BooleanParamValue>(LogPlotUINames.AllowZeroAtten);
            zeroAtten.LabelFunc = SoftpanelResources.Methods.Allow0dbAttenOneLine;
            AddValue(zeroAtten);
        }

        private void AddOverrideWithMechAtten(List<string> excludeKeys)
        {
            // Pull this out of the regular view so it gets its own label
            excludeKeys.Add(LogPlotUINames.OverdriveWithMechAtten);
            // The offset parameter is fetched once here, while the label text below is rebuilt
            // each time the label function is called.
            IFrequencyParameter amRejectionOffset = Data.SafeGet<IFrequencyParameter>(LogPlotUINames.AmRejectionOffset); 
            BooleanParamValue overdriveAllow = ViewData.SafeGetCopy<BooleanParamValue>(LogPlotUINames.OverdriveWithMechAtten);
            // The label joins the one-line overdrive text with supplemental text that
            // GetSupplementalTextForAmRejection builds from the offset.
            overdriveAllow.LabelFunc = () => SoftpanelResources.OverdrivewithMechAttenOneLine + SoftPanelUtils.GetSupplementalTextForAmRejection(amRejectionOffset, SoftpanelResources.OffsetGreaterThan1MHz);
            AddValue(overdriveAllow);
        }

        /// <summary>
        /// Declared with new, so it hides the base Initialize, and a call through a base-typed
        /// reference runs only the base version without setting the dialog title.
        /// </summary>
        protected new void Initialize()
        {
            base.Initialize();

            Name.GetFunction = () => SoftpanelResources.MeasSetupSummaryTableTitle;
        }
    }

    /// <summary>
    /// List of UI names used by the log plot views.
    /// </summary>
    internal static class LogPlotUINames
    {
        /// <summary>
        /// Some keys are literal strings and the rest come from NameStrings, and lookups must match
        /// these keys exactly.
        /// </summary>
        public static readonly string AverageNumber = "Average Number";
        public static readonly string AverageState = "Average State"; 
        public static readonly string AverageMode = "Average Mode";

        public static readonly string MeasType = NameStrings.MeasType;
        public static readonly string Smoothing = NameStrings.Smoothing;

        public static readonly string SummaryTable = "Summary Table";

        public static readonly string AutoCouple = "Do Auto Couple Immediate Action";
        public static readonly string MeasPreset = "Measurement Preset Immediate Action";

        public static readonly string NoiseCancel = NameStrings.Cancellation;
        public static readonly string RefTrace = NameStrings.RefTrace;
        public static readonly string Threshold = NameStrings.Threshold;
        public static readonly string AMRejection = NameStrings.EnableAMRejection;

        public static readonly string AmRejectionOffset = NameStrings.AmRejectionOffset;
        public static readonly string OverdriveWithMechAtten = NameStrings.Overdrive;
        public static readonly string AllowZeroAtten = NameStrings.AllowZeroAtten;

        public static readonly string RefLockBwCrossover = NameStrings.RefLockBwCrossover;
    }
}
