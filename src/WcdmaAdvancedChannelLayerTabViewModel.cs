using Agilent.SA.Instrument.Shared.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(WcdmaAdvancedChannelLayerTabView))]
    internal class WcdmaAdvancedChannelLayerTabViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Read on every access rather than cached, so SetVisibility always sees the current "Radio
        /// Device" value.
        /// </summary>
        private IEnumParameter<RadioDevice> DeviceSelection
        {
            get { return this.Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device"); }
        }

        /// <summary>
        /// Lets the view show controls only for a base-station device; it changes only through
        /// SetVisibility.
        /// </summary>
        public bool IsBase { get; private set; }
        public WcdmaAdvancedChannelLayerTabViewModel(IViewDataEx viewData, ValuesInfo valuesInfo, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(WcdmaAdvancedChannelLayerTabViewModel))
            {
                Initialize();
            }
            // Binds every view value whose name the tab declares.
            ValueUtils.AddValuesByName(this, viewData, null, null);

            // Ties SetVisibility to changes of the radio-device parameter, so IsBase is recomputed
            // on each change.
            this.AddValue(new DependencyValue(this.Data, "PreDefinedControlDependency", this.DeviceSelection)
            {
                ChangedAction = SetVisibility,
            });

            this.Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.AdvancedChannelLayerSetup;
        }

        private void SetVisibility()
        {
            IsBase = this.DeviceSelection.Value == RadioDevice.Base;
            this.NotifyOfPropertyChange(() => this.IsBase);
        }
    }
}
