using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Media.Converters;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InternalSource;
using Agilent.SA.Measurements;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
#if STUB_PROJECT
using Keysight.XFramework.Presentation.InterPlugin;
#endif


using DataObject = Keysight.SA.Data.DataObject;
using IDataObject = Keysight.SA.Data.IDataObject;
using IEnumValue = Keysight.SA.Data.IEnumValue;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
    [View(typeof(LimitDialogSecondPageView))]
    class LimitDialogSecondPageViewModel : XSA_Presentation.SA.View.Common.DialogTablePageViewModel
    {
        public LimitDialogSecondPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LimitDialogSecondPageViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);
        }
    }

    [View(typeof(LimitDialogFirstPageView))]
    class LimitDialogFirstPageViewModel : XSA_Presentation.SA.View.Common.DialogTablePageViewModel
    {
        public LimitDialogFirstPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LimitDialogFirstPageViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);
        }
        
    }

    class LimitSetupDialogViewModel : XSA_Presentation.SA.View.Common.DialogViewModelEx
    {
        public LimitSetupDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LimitSetupDialogViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.LimitsSetup;

            _radio = this.Data.SafeGet<IEnumParameter>("RadioMode");
            DialogTablePageViewModel firstPage = new LimitDialogFirstPageViewModel(this.ViewData, this, this.ViewLocator.CreateChild("TXLimitFirstPage", LocatorTokenFlags.None), this.ServiceContext);
            DialogTablePageViewModel secondPage = new LimitDialogSecondPageViewModel(this.ViewData, this, this.ViewLocator.CreateChild("TXLimitSecondPage", LocatorTokenFlags.None), this.ServiceContext);

            AddChild(firstPage);
            AddChild(secondPage);

            firstPage.Name.GetFunction = () => (BtModeStateFactory.RadioStd)this._radio.Value == BtModeStateFactory.RadioStd.Classic ? SoftpanelResources.Power_Freq : SoftpanelResources.Power_Mod;
            secondPage.Name.GetFunction = () =>
            {
                if ((BtModeStateFactory.RadioStd)this._radio.Value == BtModeStateFactory.RadioStd.Classic)
                {
                    return SoftpanelResources.ModAccuracy;
                }
                if ((BtModeStateFactory.RadioStd)this._radio.Value == BtModeStateFactory.RadioStd.LE1)
                {
                    return SoftpanelResources.CarrierDrift_ICFT;
                }

                return SoftpanelResources.CarrierDrift_FreqOffset;
            };

            DependencyValue value = new DependencyValue(Data, "RadioStdDependency", _radio);

            value.ChangedAction = () => {

                firstPage.Name.FireChanged();
                secondPage.Name.FireChanged();
                RootPanels.RefreshMetadata();
            };
                
            AddValue(value);
        }

        public override DialogKind Kind
        {
            get
            {
                return DialogKind.Ok;
            }
        }

        private IEnumParameter _radio;
    }

    [View(typeof(TxAnalysisAdvancedPanelView))]
    public  class TxAnalysisAdvancedPanelViewModel : SettingsPanelViewModelEx
    {

        public TxAnalysisAdvancedPanelViewModel(IViewDataEx viewData, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(TxAnalysisAdvancedPanelViewModel))
                Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Advanced;
            ValueUtils.AddValuesByName(this, ViewData);

            
        }
    }

    [View(typeof(TxAnalysisLimitsPanelView))]
    public class TxAnalysisLimitsPanelViewModel : SettingsPanelViewModelEx
    {

        public TxAnalysisLimitsPanelViewModel(IViewDataEx viewData, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(TxAnalysisLimitsPanelViewModel))
                Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Limits;
            ValueUtils.AddValuesByName(this, ViewData);
            AddLimitSetupTable();
        }

        private void AddLimitSetupTable()
        {
            LimitSetupDialogViewModel limitSetupTable = new LimitSetupDialogViewModel(this.ViewData, this, this.ViewLocator.CreateChild("LimitDialog", LocatorTokenFlags.None), this.ServiceContext);
            AddChild(limitSetupTable);

            IEnumParameter _radio = this.Data.SafeGet<IEnumParameter>("RadioMode");
            
            ActionValue perSegLimitLine = new ActionValue("LimitSetupDialog");
            perSegLimitLine.LabelFunc = SoftpanelResources.Methods.LimitsSetup;


            perSegLimitLine.Action = () =>
            {
                NavigationService.OpenDialog(limitSetupTable);
            };

            AddValue(perSegLimitLine);
        }

        
    }

    class TxAnalysisMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public TxAnalysisMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
               : base(vdata, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(TxAnalysisMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            var items = new OrderedDictionary() {
                    {"Settings", typeof(TxAnalysisSettingsPanelViewModel)},
                    {"Radio", typeof(BluetoothMeasStandardPanelViewModel)},
                    {"TxPowerTab", typeof(TxAnalysisTxPowerPanelViewModel)},
                    {"Limits", typeof(TxAnalysisLimitsPanelViewModel)},
                    {"Advanced", typeof(TxAnalysisAdvancedPanelViewModel)}
                };
            TabList = items;
        }
        
    }

}
