/*
 * Base for carrier-information result view models. It names the result CarrierInfo, sets the
 * window title and name from the CarrierInfo resource, and leaves table setup to subclasses
 * through ConfigureTables.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Hooks;
using Agilent.SA.Types;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public abstract class CarrierInfoViewModelBase : ResultViewModelEx
    {
        protected const string StringDashOut ="---";

        protected abstract void ConfigureTables();

        public CarrierInfoViewModelBase(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            ResultName = "CarrierInfo";
            if (GetType() == typeof(CarrierInfoViewModelBase))
            {
                Initialize();
            }
		}

        /// <summary>
        /// The order matters: base initialization runs first, then the title and name values, then
        /// ConfigureTables, so subclass table setup runs after the shared values exist.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            AddCarrierInfoViewValues();
            ConfigureTables();
        }

        /// <summary>
        /// Virtual so that subclasses can add values. An override that skips this base call leaves
        /// WindowTitle and Name unset.
        /// </summary>
        protected virtual void AddCarrierInfoViewValues()
        {
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.CarrierInfo);
            Name.GetFunction = SoftpanelResources.Methods.CarrierInfo;
        }
    }
}
