/*
 * Builds the measurement time panel of the setup selector. It adds the values found in the
 * MeasTimeViewData slice, then adds an action value that opens a capture-time dialog through the
 * navigation service. That dialog is created once and registered as a child of the panel.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    [View(typeof(MeasSetupMeasTimePanelView))]
    public class MeasSetupMeasTimePanelViewModel : SelectorSettingsPanelBase
    {
        public MeasSetupMeasTimePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass's constructor skips it.
            if (GetType() == typeof(MeasSetupMeasTimePanelViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();

            var subViewData = ((MeasSetupViewData)ViewData).MeasTimeViewData;
            // Only the measurement-time slice is searched for named values. Values elsewhere in
            // MeasSetupViewData do not show up on this panel.
            ValueUtils.AddValuesByName(this, subViewData);

            // This is called after the values are added and before the name is set.
            AddCaptureTimeDialog();

            Name.GetFunction = SoftpanelResources.Methods.MeasTime;
        }

        private void AddCaptureTimeDialog()
        {
            // The dialog is given the whole setup ViewData, not the MeasTimeViewData slice the
            // panel's own values come from.
            var captureTimeDlgVm = new CaptureTimeDialogViewModel(ViewData, this, ViewLocator.CreateChild("CaptureTime"), ServiceContext);
            var captureTimeVal = new ActionValue("OpenCaptureTimeDialog")
            {
                LabelFunc = SoftpanelResources.Methods.CaptureTimeDiagram,
                Action = () => NavigationService.OpenDialog(captureTimeDlgVm)
            };
            AddValue(captureTimeVal);
            AddChild(captureTimeDlgVm);
        }
    }
}
