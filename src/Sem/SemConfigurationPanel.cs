/*
 * Builds the view models for the SEM carrier settings panel, the measurement setup summary table
 * page and the shared base for configuration dialog tabs. The carrier panel pulls a fixed list of
 * channel values from its view data and adds an action that opens the configuration dialog. The
 * summary page relabels three values and adds the remaining view-data values as they are. The tab
 * base binds the radio device index parameter and, unless a static flag suppresses it, attaches a
 * trace child view model. Each class runs its Initialize only when it is the exact runtime type,
 * leaving subclasses to call it once their own setup is done.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Sem
{
    using System;
    using System.Collections.Generic;

    using Keysight.SA.Data;
    using Keysight.SA.Hooks;
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Model.Common;
    using Keysight.XFramework.Presentation;

    using ModelBooleanMetadata = Keysight.XFramework.Model.Common.BooleanMetadata;
    using ModelDoubleMetadata = Keysight.XFramework.Model.Common.DoubleMetadata;

    using LocalizationInformationContract = Agilent.SA.Application.ResourceCatalog.LocalizationInformationContract;
    using System.Windows;
	using Agilent.SA.GpsaEngine;
	using Agilent.SA.Measurements;
    using Agilent.SA.MAC.Sem;
    using Agilent.SA.Types;
    using Agilent.SA.Measurements.Sem;

    [View(typeof(Views.SemCarrierPanelView))]
    internal class SemCarrierPanelViewModel : SettingsPanelViewModelEx
    {
        #region Constructors

        public SemCarrierPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {

            // Initialize runs here only for this exact type, so a subclass can finish its own
            // constructor work and then call Initialize itself, once.
            if (GetType() == typeof(SemCarrierPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.Carrier;

            // Only the listed keys are taken from the view data; the configuration table action is
            // added after them.
            ValueUtils.IncludeValuesByName(this,
                viewData,
                new[] { "ChanIntegBW", 
                    "ChanSpan",
                    "SemChanSpanAutoMan",
                    "ChanSweepTime",
                    "ChanSweepTimeAuto",
                    "Sweep Type",
                    "ChanSweepTypeAuto",
                    "ChanResBW",
                    "ChanResBWAuto",
                    "ChanVideoBW",
                    "ChanVideoBWAuto",
                    "ChanVbwRbwRatio",
                    "ChanVbwRbwRatioAuto",
                    "ChannelDetector",
                    "ChannelDetectorState",
                });
            AddConfigurationTable();
        }

        private void AddConfigurationTable()
        {
            // The dialog instance is looked up once, at construction, and captured by the action
            // below, so every click opens that same instance.
            var semConfigurationDialogViewModel = SemConfigurationDialogViewModel.FindInstance<SemConfigurationDialogViewModel>(this);

            var configTable = new ActionValue("ConfigTable", null)
            {
                LabelFunc = SoftpanelResources.Methods.SemConfigTable
            };
            configTable.Action = delegate { NavigationService.OpenDialog(semConfigurationDialogViewModel); };

            AddValue(configTable);
        }

       #endregion Constructors
    }

    [View(typeof(Views.SemMeasSetupSummaryTableView))]
    public class SemMeasSetupSummaryTableViewModel : DialogPageViewModelEx
    {
        #region Constructors

        public SemMeasSetupSummaryTableViewModel(IViewDataEx viewData, ValuesInfo valuesInfo, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            Initialize();

            Name.GetFunction = () => SoftpanelResources.MeasSetupSummaryTableTitle;

            // Each helper adds its key to this list so that AddAllValuesExcept skips it; without
            // that, the three relabeled values would be added a second time.
            var excludeKeys = new List<string>();

            AddAverageNumber(excludeKeys);
            AddNoiseFloorExtensions(excludeKeys);
            AddUseGlobalCenterFrequency(excludeKeys);

            ValueUtils.AddAllValuesExcept(this, ViewData, excludeKeys);
        }

        #endregion Constructors

        private void AddAverageNumber(List<string> excludeKeys)
        {
            excludeKeys.Add("SemAverageNumber");
            var dispCtrl = ViewData.SafeGetCopy<NumericParamValue>("SemAverageNumber");
            dispCtrl.LabelFunc = SoftpanelResources.Methods.AverageNumber1;
            AddValue(dispCtrl);
        }

        private void AddUseGlobalCenterFrequency(List<string> excludeKeys)
        {
            excludeKeys.Add("UseGlobalCF");
            var dispCtrl = ViewData.SafeGetCopy<BooleanParamValue>("UseGlobalCF");
            dispCtrl.LabelFunc = SoftpanelResources.Methods.GlobalCF;
            AddValue(dispCtrl);
        }
        private void AddNoiseFloorExtensions(List<string> excludeKeys)
        {
            excludeKeys.Add("NoiseCorrections");
            var dispCtrl = ViewData.SafeGetCopy<EnumParamValue>("NoiseCorrections");
            dispCtrl.LabelFunc = SoftpanelResources.Methods.NFE;
            AddValue(dispCtrl);
        }
    }

    public class SemConfigurationTabViewModelBase : DialogTablePageViewModel
    {
        #region Constants and keys

        /// <summary>
        /// Positions of the radio device choices in RadioDeviceIndex; derived tabs register their
        /// BTS table at 0 and their MS table at 1.
        /// </summary>
        protected const int RadioDeviceBtsIndex = 0;
        protected const int RadioDeviceMsIndex = 1;
        #endregion Constants

        #region Behavioral flags
        /// <summary>
        /// Static, so it affects every tab initialized while it is set; when true, Initialize
        /// returns before creating TraceResult, which then stays null.
        /// </summary>
        public static bool SuppressAddChildCalls;
        #endregion Behavioral flags

        #region Constructors

        public SemConfigurationTabViewModelBase(
            IViewDataEx viewData,
            ValuesInfo valuesInfo,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SemConfigurationTabViewModelBase))
            {
                Initialize(valuesInfo);
            }
        }

        protected void Initialize(ValuesInfo valuesInfo)
        {
            // IndexParameter is bound before the base Initialize runs.
            IndexParameter =
                Data.SafeGet<IIntParameter>("RadioDeviceIndex");

            Initialize();

            if (SuppressAddChildCalls)
            {
                return;
            }

            TraceResult =
                new SemTraceViewModel(this.ViewData, valuesInfo, this, this.ViewLocator.CreateChild("TraceResult"), ServiceContext)
                {
                    IsMenuDropDownVisible = false
                };

            AddChild(TraceResult);
        }

        #endregion Constructors

        public SemTraceViewModel TraceResult
        {
            get; set;
        }

    }
}
