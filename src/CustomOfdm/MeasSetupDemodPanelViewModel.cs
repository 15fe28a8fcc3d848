/*
 * Builds the demodulation panel of the measurement setup selector. It takes the demod slice of
 * MeasSetupViewData and creates the five-page demodulation settings dialog once from it. It offers
 * an action value labeled with the demod settings title that opens that dialog through the
 * navigation service. The dialog is also added as a child of the panel.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    [View(typeof(MeasSetupDemodPanelView))]
    internal class MeasSetupDemodPanelViewModel : SelectorSettingsPanelBase
    {
        public MeasSetupDemodPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass's constructor skips it.
            if (GetType() == typeof(MeasSetupDemodPanelViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();

            var demodViewData = ((MeasSetupViewData)ViewData).DemodViewData;
            // The dialog gets DemodViewData, which its pages later cast to DemodSettingsViewData.
            // That sub-view-data must therefore be of that type.
            var demodDialogVm = new DemodDialogViewModel(demodViewData, this, ViewLocator.CreateChild("DemodAnalysisSetupTable"), ServiceContext);
            var demodDlgVal = new ActionValue("OpenDemodDlg")
            {
                LabelFunc = SoftpanelResources.Methods.DemodSettings,
                Action = () => NavigationService.OpenDialog(demodDialogVm)
            };
            AddValue(demodDlgVal);
            AddChild(demodDialogVm);

            Name.GetFunction = SoftpanelResources.Methods.Demod;
        }
    }
}
