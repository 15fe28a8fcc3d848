/*
 * Builds the measurement setup hardkey panel. It passes one MeasSetupViewData to five child
 * panels: settings, measurement standard, component carriers, measurement time and demod. Most of
 * these panels pick their own slice out of the shared data. The panel's selector value is a
 * component-carrier enum parameter read from the view data.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    [View(typeof(SelectorHardkeyPanelView))]
    public class MeasSetupHardkeyPanelViewModel : SelectorHardkeyPanelViewModelEx
    {
        public MeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(vdata, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass's constructor skips it.
            if (GetType() == typeof(MeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;

            // The cast requires MeasSetupViewData. Each child is given this whole object; the
            // carrier, demod, time and settings panels cast it again to take their own slice.
            var meassetupData = (MeasSetupViewData)ViewData;

            var ccPanel = new MeasSetupCcPanelViewModel(meassetupData, this, ViewLocator.CreateChild("CcConfig"), ServiceContext);
            var settings = new MeasSetupSettingsPanelViewModel(meassetupData, this, ViewLocator.CreateChild("Settings"), ServiceContext);
            var measTimePanel = new MeasSetupMeasTimePanelViewModel(meassetupData, this, ViewLocator.CreateChild("Meas Time"), ServiceContext);
            var demodPanel = new MeasSetupDemodPanelViewModel(meassetupData, this, ViewLocator.CreateChild("Demod"), ServiceContext);
            var measStdPanel = new MeasStdPanelViewModel(meassetupData, this, ViewLocator.CreateChild("Meas Standard"), ServiceContext);

            // The panels are added in a different order from the one they were created in:
            // settings, standard, carriers, time, then demod.
            AddChild(settings);
            AddChild(measStdPanel);
            AddChild(ccPanel);
            AddChild(measTimePanel);
            AddChild(demodPanel);
        }

        /// <summary>
        /// Supplies the selector value for this hardkey panel in place of the base version.
        /// </summary>
        protected override void AddSelectorViewValue()
        {
            // The parameter is looked up by the name SelectedComponentCarrier through SafeGet and
            // passed to EnumParamValue as is.
            IEnumParameter param = ViewData.Data.SafeGet<IEnumParameter>("SelectedComponentCarrier");
            // The value is named Selector and labeled with the component-carrier title.
            var ccSelector = new EnumParamValue(param, null, "Selector")
            {
                LabelFunc = SoftpanelResources.Methods.ComponentCarrierTitle
            };
            AddValue(ccSelector);
        }
    }
}
