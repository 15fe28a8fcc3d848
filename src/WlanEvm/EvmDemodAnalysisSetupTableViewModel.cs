/*
 * Builds a dialog that groups three summary tab view models. Initialize sets the title, then adds
 * the common, demod and else tabs as children in that order, each under its own child locator.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    class EvmDemodAnalysisSetupTableViewModel : WlanFitDialogViewModel
    {
        public EvmDemodAnalysisSetupTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check means a subclass instance does not run this class's Initialize,
            // so it does not add the three tabs by this path.
            if (GetType() == typeof(EvmDemodAnalysisSetupTableViewModel))
            {
                this.Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.MeasSetupSummaryTable;
            // Each tab gets a distinct locator name created under this dialog's locator.
            AddChild(new EvmMeasSetupSummaryCommonTabViewModel(ViewData, this, ViewLocator.CreateChild("Meas Setup Summary Common Tab"), ServiceContext));
            AddChild(new EvmMeasSetupSummaryDemodTabViewModel(ViewData, this, ViewLocator.CreateChild("Meas Setup Summary Demod Tab"), ServiceContext));
            AddChild(new EvmMeasSetupSummaryElseTabViewModel(ViewData, this, ViewLocator.CreateChild("Meas Setup Summary Else Tab"), ServiceContext));
        }
    }
}
