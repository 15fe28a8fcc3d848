/*
 * Builds the offset configuration tab. For this exact type, Initialize runs base setup, then adds
 * the optional offset-frequency-define value and the Bts and Ms offset tables. It also adds a
 * dependency that refreshes table metadata when either offset-method array changes, creates the
 * advanced child page with an action to open it, and sets the title. Only the constructor without
 * a ValuesInfo argument also adds view-data values and wires SelectedIndex.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    [View(typeof(AcpOffsetTabView))]
    public class AcpOffsetTabViewModel : AcpOffsetTabViewModelBase
    {
        /// <summary>
        /// This overload only initializes from the given valuesInfo. It adds no view-data values
        /// and does not connect SelectedIndex.
        /// </summary>
        public AcpOffsetTabViewModel(IViewDataEx viewData, ValuesInfo valuesInfo, global::Keysight.XFramework.Presentation.IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
          : base(viewData, parent, viewLocator, serviceContext)
        {
            // When derived from this class, specify the view name in order to display it successfully
            // by initializing this class outside.
            if (this.GetType() == typeof(AcpOffsetTabViewModel))
            {
                this.Initialize(valuesInfo);
            }
        }

        public AcpOffsetTabViewModel(IViewDataEx viewData, global::Keysight.XFramework.Presentation.IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
          : base(viewData, parent, viewLocator, serviceContext)
        {
            // When derived from this class, specify the view name in order to display it successfully
            // by initializing this class outside.
            if (this.GetType() == typeof(AcpOffsetTabViewModel))
            {
                // Here the key map comes from viewData.ValuesInfo instead of a separate argument.
                this.Initialize(viewData.ValuesInfo);
            }
            ValueUtils.AddValuesByName(this, viewData);
            // When the static suppress flag is set, construction stops after the values are added,
            // and SelectedIndex is left unconnected to the row handler and TraceResult.
            if (AcpConfigurationTabViewModelBase.SuppressAddChildCalls)
                return;
            ((LocalIntValue)this.Values["SelectedIndex"]).Changed += new global::System.ComponentModel.PropertyChangedEventHandler(this.SelectedRowChanged);
            TraceResult.SetSelectedIndex((LocalIntValue)this.Values["SelectedIndex"]);
            TraceResult.IsSelectedIndexForOffset(true);
        }

        protected void Initialize(ValuesInfo valuesInfo)
        {
            this.Initialize();
            // Adds the offset-frequency-define value only when its mapped key exists in Data.
            this.MapOffsetFrequencyDefine(valuesInfo);
            this.AddLocalDataTable(Mode.Bts, this.CreateDataTable("AcpOffsetDataBts", AcpKeyNames.NamesForBts));
            this.AddLocalDataTable(Mode.Ms, this.CreateDataTable("AcpOffsetDataMs", AcpKeyNames.NamesForMs));
            // The dependency watches both UI method arrays, so a change in either refreshes the
            // metadata of whichever table GetCurrentDataTable returns.
            base.AddValue(new DependencyValue((IDataDictionary)null, "OffsetMethodDependency", true, new object[]
            {
        this.Data["AcpOffsetMethodArrayBS_UI"],
        this.Data["AcpOffsetMethodArrayMS_UI"]
            })
            {
                ChangedAction = () => this.GetCurrentDataTable().RefreshMetadata()
            });
            this.AddAdvancedConfig();
            this.Name.GetFunction = SoftpanelResources.Methods.Offset;
        }

        private void AddAdvancedConfig()
        {
            // The advanced page gets a child locator named OffsetAdvancedConfig and shares this
            // view model's data and service context.
            AcpAdvancedOffsetTabViewModel offsetAdvancedViewModel = new AcpAdvancedOffsetTabViewModel(this.ViewData, this, this.ViewLocator.CreateChild("OffsetAdvancedConfig", LocatorTokenFlags.None), this.ServiceContext);
            this.AddChild(offsetAdvancedViewModel);
            // The action closes over the child instance, so each press switches to that same page.
            ActionValue actionValue = new ActionValue("OffsetAdvanced")
            {
                LabelFunc = new global::System.Func<string>(SoftpanelResources.Methods.Advanced),
                Action = () => this.SwitchPage(offsetAdvancedViewModel)
            };
            this.AddValue(actionValue);
        }

        /// <summary>
        /// Present only after Initialize has run; a subclass that skips Initialize must add this
        /// value itself.
        /// </summary>
        public DependencyValue OffsetMethodDependency
        {
            get
            {
                return (DependencyValue)this.Values["OffsetMethodDependency"];
            }
        }

        /// <summary>
        /// Present only after Initialize has run, like OffsetMethodDependency.
        /// </summary>
        public ActionValue OffsetAdvanced
        {
            get
            {
                return (ActionValue)this.Values["OffsetAdvanced"];
            }
        }
    }
}
