/*
 * Builds the Meas Setup hardkey menu of the swept measurement as a set of child panels. Settings,
 * Meas Standard, Legacy Compat, Advanced, Global and the two service panels are always added.
 * Limits, Tune & Listen and Source are added only when their data, option or license is present.
 * Construction runs through the virtual ConstructionWrapper, which subclasses can override. The
 * two service panels are kept in fields so that Activated can refresh their navigability from the
 * current account state each time the menu is shown.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation.SweptSA
{
    public class MeasSetupHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        /// <summary>
        /// These three fields stay null when DoConstruction returns early because the view data is
        /// not SweptMeasSetupViewData.
        /// </summary>
        ServiceDiagnosticsPanelViewModel _serviceDiagnositicPVM;
        ServiceLockFuncAndLoCtrlPanelViewModel _serviceLoFuncAndLoCtrlPVM;
        MeasStandardPanelViewModel _measStandardPanelViewModel;

        public MeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for the exact type, but ConstructionWrapper below runs for
            // every type. A subclass override therefore executes before that subclass's
            // constructor body has run.
            if (typeof(MeasSetupHardkeyPanelViewModel) == GetType())
            {
                Initialize();
            }

            ConstructionWrapper(viewData);
        }

        protected virtual void ConstructionWrapper(IViewDataEx viewData)
        {
            DoConstruction(viewData);
        }

        protected void DoConstruction(IViewDataEx viewData)
        {
            // The title is set before the type check, so even an unsupported view data yields a
            // titled but empty menu.
            Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasSetupTitle;
            SweptMeasSetupViewData measData = viewData as SweptMeasSetupViewData;
            // Without SweptMeasSetupViewData no child panels are created. The service panel fields
            // stay null, which is why Activated null-checks them.
            if (measData == null)
            {
                return;
            }

            AddChild(new MeasSetupPanelViewModel(measData, this, ViewLocator.CreateChild("Settings"), ServiceContext));
            LimitViewData limitViewData = measData.GetChild("Limits") as LimitViewData;
            if (limitViewData != null)
            {
                AddChild(new LimitsPanelViewModel(limitViewData, this, ViewLocator.CreateChild("Limits"), ServiceContext));
            }
            // A direct cast: a child of another type throws InvalidCastException here, while a
            // missing child passes through as null.
            SweptSAMeasStandardViewData measStandardData = (SweptSAMeasStandardViewData)measData.GetChild("Meas Standard");
            _measStandardPanelViewModel = new MeasStandardPanelViewModel(measStandardData, this, ViewLocator.CreateChild("Meas Standard"), ServiceContext);
            AddChild(_measStandardPanelViewModel);
            // Turning on CisprVisible is specific to the swept setup; the flag is set after the
            // panel has been added as a child.
            _measStandardPanelViewModel.CisprVisible.Value = true;
            AddChild(new LegacyCompatPanelViewModel(measData.GetChild("Legacy Compat"), this, ViewLocator.CreateChild("Legacy Compat"), ServiceContext));
            // The Tune & Listen panel exists only when the measurement's ADemodExists parameter is
            // true, so its child view data may otherwise be absent.
            if (((ViewData)viewData).Measurement.DataDictionary.SafeGet<IBooleanParameter>("ADemodExists").Value)
            {
                AddChild(new TuneListenPanelViewModel(measData.GetChild("Tune & Listen"), this, ViewLocator.CreateChild("Tune & Listen"), ServiceContext));
            }
            AddChild(new AdvancedPanelViewModel(measData.GetChild("Advanced"), this, ViewLocator.CreateChild("Advanced"), ServiceContext));
            AddChild(new GlobalPanelViewModel(measData.GetChild("Global"), this, ViewLocator.CreateChild("Global"), ServiceContext));
            // Non-short-circuit | on bools evaluates all three license checks. The Source panel is
            // added if any one of them is true, and it is renamed with the SourceMenuTab title.
            if ((Agilent.SA.Application.EscUtils.EscLicensed | Agilent.SA.Application.EscUtils.SteppedTgLicensed) | Agilent.SA.Application.EscUtils.SweptTgLicensed)
            {
                SourcePanelViewModel vm = new SourcePanelViewModel(measData.GetChild("Source"), this, ViewLocator.CreateChild("Source"), ServiceContext);
                vm.Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SourceMenuTab;
                AddChild(vm);
            }
            // The service panels are built from the Measurement, not from measData. They are
            // navigable only for an authorized or factory account.
            _serviceDiagnositicPVM = new ServiceDiagnosticsPanelViewModel(Measurement, this, ViewLocator.CreateChild("ServiceDiagnostic"), ServiceContext);
            AddChild(_serviceDiagnositicPVM);
            _serviceDiagnositicPVM.Navigable.Value = Agilent.SA.IACUI.Account.IsAuthorized || Agilent.SA.IACUI.Account.IsFactory;

            // The key map pairs the names CenterFrequency and Span with "Center Frequency" and
            // "Span" for the LO-control service panel.
            ValuesInfo valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("CenterFrequency", "Center Frequency");
            valuesInfo.KeyMap.Add("Span", "Span");
            _serviceLoFuncAndLoCtrlPVM = new ServiceLockFuncAndLoCtrlPanelViewModel(Measurement, valuesInfo, this, ViewLocator.CreateChild("ServiceLockFuncAndLoCtrl"), ServiceContext);
            AddChild(_serviceLoFuncAndLoCtrlPVM);
            _serviceLoFuncAndLoCtrlPVM.Navigable.Value = Agilent.SA.IACUI.Account.IsAuthorized || Agilent.SA.IACUI.Account.IsFactory;
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Navigability is recomputed on every activation, so an account authorization change made
        /// after construction takes effect the next time the menu opens.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);

            if (_serviceDiagnositicPVM != null)
            {
                _serviceDiagnositicPVM.Navigable.Value = Agilent.SA.IACUI.Account.IsAuthorized || Agilent.SA.IACUI.Account.IsFactory;
            }
            if (_serviceLoFuncAndLoCtrlPVM != null)
            {
                _serviceLoFuncAndLoCtrlPVM.Navigable.Value = Agilent.SA.IACUI.Account.IsAuthorized || Agilent.SA.IACUI.Account.IsFactory;
            }
        }
    }
}
