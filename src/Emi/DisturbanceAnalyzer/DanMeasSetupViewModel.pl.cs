/*
 * Builds the Meas Setup hardkey panel for the disturbance analyzer. After base initialization it
 * casts its view data to DanMeasSetupViewData. It then adds five tab view models, each given the
 * child view data and a child locator under the same key. The measurement standard panel has its
 * CISPR item hidden after it is added.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DisturbanceAnalyzer;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    public class DanMeasSetupViewModel : HardkeyPanelViewModelEx
    {
        #region constructor

        public DanMeasSetupViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialization runs only for this exact type; a subclass's constructor skips it and
            // must call the public Initialize itself.
            if (this.GetType() == typeof(DanMeasSetupViewModel))
            {
                Initialize();
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// The new modifier hides the base Initialize rather than overriding it, so only calls made
        /// through this type reach this version.
        /// </summary>
        new public void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetupTitle;
                       
            // The cast throws if the panel was given any view data other than
            // DanMeasSetupViewData.
            var data = (DanMeasSetupViewData)ViewData;

            AddChild(new DanMeasSetupSettingsViewModel(
                data.GetChild("Settings"),
                this,
                ViewLocator.CreateChild("Settings"),
                ServiceContext));
            AddChild(new DanDistListTabViewModel(
                data.GetChild("DisturbanceList"),
                this,
                ViewLocator.CreateChild("DisturbanceList"),
                ServiceContext));

            var measStd = new EmiMeasStandardPanelViewModel(
                data.GetChild("Meas Standard"),
                this,
                ViewLocator.CreateChild("Meas Standard"),
                ServiceContext);
            AddChild(measStd);
            // Set after the child is created, since the flag lives on the view model instance.
            measStd.CisprVisible.Value = false;

            AddChild(new EmiAdvancedPanelViewModel(
                data.GetChild("Advanced"),
                this,
                ViewLocator.CreateChild("Advanced"),
                ServiceContext));

            AddChild(new GlobalPanelViewModel(
                data.GetChild("Global"),
                this,
                ViewLocator.CreateChild("Global"),
                ServiceContext));
        }
        #endregion
    }
}
