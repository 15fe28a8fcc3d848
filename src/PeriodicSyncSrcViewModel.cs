/*
 * Builds the periodic timer sync source panel, which holds one child panel for each sync source
 * listed in the view data and exposes the one matching the current source setting. Initialize
 * first includes the sync source parameter. For each listed source it then creates a named
 * ViewModelValue slot, builds the child panel into it and registers it as a child. Finally it adds
 * SelectedPeriodicSyncSrc, a read-only value that maps the parameter's current enum value to the
 * matching child. None, External1 and External2 use the generic trigger panel with name mappings,
 * while RF burst and PXI backplane use dedicated panels.
 */
using System.Collections.Generic;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(PeriodicSyncSrcView))]
    class PeriodicSyncSrcViewModel : SettingsPanelViewModelEx
    {
        public PeriodicSyncSrcViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof (PeriodicSyncSrcViewModel))
                Initialize(viewData);
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            AddParameters(viewData);
            // AddTriggerTypes creates the per-source slots that the selected-source value, added
            // next, reads when it is evaluated.
            AddTriggerTypes(viewData);
            AddSelectedPeriodicSyncSrc(viewData);
            Name.GetFunction = SoftpanelResources.Methods.PeriodicSyncSrc;
        }

        void AddTriggerTypes(IViewDataEx viewData)
        {
            var valuesInfo = viewData.ValuesInfo;
            // Expects the PeriodicSyncSrc misc item to be a List<object> of PeriodTrigSyncSource
            // values; the list order sets the order in which slots and child panels are added.
            var items = (List<object>)valuesInfo.MiscItems["PeriodicSyncSrc"];
            foreach (var item in items)
            {
                // A PeriodTrigSyncSource value not handled by a case falls through the switch, so
                // no slot or panel is created for it.
                switch ((PeriodTrigSyncSource)item)
                {
                    case PeriodTrigSyncSource.None:
                        // The slot is added before the panel is built because the
                        // NonePeriodicSyncSrc getter looks it up in Values by name to store the
                        // panel.
                        AddValue(new ViewModelValue("NonePeriodicSyncSrc"));
                        AddNoneSyncSrc(viewData);
                        AddChild(NonePeriodicSyncSrc.Value, true, false);
                        break;
                    case PeriodTrigSyncSource.External2:
                        AddValue(new ViewModelValue("External2PeriodicSyncSrc"));
                        AddExternal2SyncSrc(viewData);
                        AddChild(External2PeriodicSyncSrc.Value, true, false);
                        break;
                    case PeriodTrigSyncSource.External1:
                        AddValue(new ViewModelValue("External1PeriodicSyncSrc"));
                        AddExternal1SyncSrc(viewData);
                        AddChild(External1PeriodicSyncSrc.Value, true, false);
                        break;
                    case PeriodTrigSyncSource.RfBurst:
                        AddValue(new ViewModelValue("RfBurstPeriodicSyncSrc"));
                        AddRfBurstSyncSrc(viewData);
                        AddChild(RfBurstPeriodicSyncSrc.Value, true, false);
                        break;
                    case PeriodTrigSyncSource.PxiBackplane:
                        AddValue(new ViewModelValue("PxiBackplaneSyncSrc"));
                        AddPxiBackplaneSyncSrc(viewData);
                        AddChild(PxiBackplaneSyncSrc.Value, true, false);
                        break;
                }
            }
        }

        void AddRfBurstSyncSrc(IViewDataEx viewData)
        {
            // Passes the same view data, so the RF burst panel picks its optional settings from
            // this panel's misc items.
            RfBurstPeriodicSyncSrc.Value = new PeriodicSyncSrcRfBurstViewModel(viewData, this, 
                ViewLocator.CreateChild("RfBurst Periodic Sync Src", 0), ServiceContext);
        }

        void AddNoneSyncSrc(IViewDataEx viewData)
        {
            // Maps only the settings diagram; unlike the External sources, there is no level or
            // slope entry.
            var mapping = new Dictionary<string, string>
                {
                    {"TriggerSettingsDiagram", "TriggerSettingsDiagram"}
                };
            NonePeriodicSyncSrc.Value = new GenericTriggerPanelViewModel(viewData, mapping, this, 
                ViewLocator.CreateChild("None Periodic Sync Src", 0), ServiceContext);
        }

        void AddExternal2SyncSrc(IViewDataEx viewData)
        {
            // Pairs each generic trigger name with the External2 parameter name; the diagram keeps
            // the same name in all three generic panels.
            var mapping = new Dictionary<string, string>
                {
                    {"TriggerLevel", "External2 Trigger Level"},
                    {"TriggerSlope","External2 Trigger Slope"},
                    {"TriggerSettingsDiagram", "TriggerSettingsDiagram"}
                };
            External2PeriodicSyncSrc.Value = new GenericTriggerPanelViewModel(viewData, mapping, this,
                ViewLocator.CreateChild("External2 Periodic Sync Src", 0), ServiceContext);
        }

        void AddExternal1SyncSrc(IViewDataEx viewData)
        {
            // Same layout as External2, with the External1 parameter names.
            var mapping = new Dictionary<string, string>
                {
                    {"TriggerLevel", "External1 Trigger Level"},
                    {"TriggerSlope", "External1 Trigger Slope"},
                    {"TriggerSettingsDiagram", "TriggerSettingsDiagram"}
                };
            External1PeriodicSyncSrc.Value = new GenericTriggerPanelViewModel(viewData, mapping, this,
                ViewLocator.CreateChild("External1 Periodic Sync Src", 0), ServiceContext);
        }

        void AddPxiBackplaneSyncSrc(IViewDataEx viewData)
        {
            PxiBackplaneSyncSrc.Value = new PxiBackplaneTriggerPanelViewModel(viewData, this,
                ViewLocator.CreateChild("Pxi Backplane Trigger", 0), ServiceContext);
        }

        void AddParameters(IViewDataEx viewData)
        {
            var valuesInfo = viewData.ValuesInfo;
            // The sync source parameter is included only when the view data lists periodic sync
            // sources.
            if (valuesInfo.MiscItems.ContainsKey("PeriodicSyncSrc"))
            {
                AddValue(viewData.Values["Periodic Timer Sync Source"]);
            }

        }

        void AddSelectedPeriodicSyncSrc(IViewDataEx viewData)
        {
            // Bound to the Periodic Timer Sync Source parameter; for example, when it reads
            // External1 the value yields the External1 child panel, and any unmapped value yields
            // null.
            AddValue(new TransformedParamValue<IViewModel>(Data, "SelectedPeriodicSyncSrc", "Periodic Timer Sync Source", null)
            {
                GetFunction = param =>
                {
                    var paramValue = (PeriodTrigSyncSource)param.Value;
                    switch (paramValue)
                    {
                        case PeriodTrigSyncSource.External1:
                            return External1PeriodicSyncSrc.Value;
                        case PeriodTrigSyncSource.External2:
                            return External2PeriodicSyncSrc.Value;
                        case PeriodTrigSyncSource.RfBurst:
                            return RfBurstPeriodicSyncSrc.Value;
                        case PeriodTrigSyncSource.PxiBackplane:
                            return PxiBackplaneSyncSrc.Value;
                        case PeriodTrigSyncSource.None:
                            return NonePeriodicSyncSrc.Value;
                        default:
                            return null;
                    }
                },
                SetFunction = (param, value) => { }
            });
        }

        /// <summary>
        /// Each slot property casts the Values entry created in AddTriggerTypes, and that entry
        /// exists only for sources listed in the view data.
        /// </summary>
        public ViewModelValue NonePeriodicSyncSrc
        {
            get { return (ViewModelValue)Values["NonePeriodicSyncSrc"]; }
        }

        public ViewModelValue External2PeriodicSyncSrc
        {
            get { return (ViewModelValue)Values["External2PeriodicSyncSrc"]; }
        }

        public ViewModelValue External1PeriodicSyncSrc
        {
            get { return (ViewModelValue)Values["External1PeriodicSyncSrc"]; }
        }

        public ViewModelValue RfBurstPeriodicSyncSrc
        {
            get { return (ViewModelValue)Values["RfBurstPeriodicSyncSrc"]; }
        }

        public ViewModelValue PxiBackplaneSyncSrc
        {
            get { return (ViewModelValue)Values["PxiBackplaneSyncSrc"]; }
        }

        public TransformedParamValue<IViewModel> SelectedPeriodicSyncSrc
        {
            get { return (TransformedParamValue<IViewModel>)Values["SelectedPeriodicSyncSrc"]; }
        }

        /// <summary>
        /// Same enum-to-child mapping as the GetFunction in AddSelectedPeriodicSyncSrc, taking the
        /// parameter directly.
        /// </summary>
        IViewModel ParamToPeriodState(IParameter param)
        {
            var paramValue = (PeriodTrigSyncSource)param.Value;
            switch (paramValue)
            {
                case PeriodTrigSyncSource.External1:
                    return External1PeriodicSyncSrc.Value;
                case PeriodTrigSyncSource.External2:
                    return External2PeriodicSyncSrc.Value;
                case PeriodTrigSyncSource.RfBurst:
                    return RfBurstPeriodicSyncSrc.Value;
                case PeriodTrigSyncSource.PxiBackplane:
                    return PxiBackplaneSyncSrc.Value;
                case PeriodTrigSyncSource.None:
                    return NonePeriodicSyncSrc.Value;
                default:
                    return null;
            }
        }
    }
}
