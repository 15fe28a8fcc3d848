/*
 * Settings tab of the QPSK EVM meas setup. It adds the view data's values by name, creates the
 * advanced setup dialog once as a child, adds an action value that opens that dialog, and adds a
 * time label.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.QpskEvm
{
    [View(typeof(QpskEvmSettingsPanelView))]
    internal sealed class QpskEvmSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public QpskEvmSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            this.Initialize();
            this.Name.GetFunction = () => SoftpanelResources.Methods.SettingsTitle();
            ValueUtils.AddValuesByName(this, viewData);

            // The dialog shares this panel's view data and values info and gets its own child
            // locator.
            var dialog = new QpskEvmAdvancedTableViewModel(viewData, viewData.ValuesInfo, this, this.ViewLocator.CreateChild("Advanced Dialog"), this.ServiceContext);
            this.AddChild(dialog, false);
            var showAdvancedDialogActionValue = new ActionValue("AdvancedTable")
            {
                LabelFunc = () => SoftpanelResources.Methods.AdvancedSetup(),
                Action = () =>
                {
                    // The lambda captures the dialog, so each invocation opens the same instance
                    // created in the constructor.
                    this.NavigationService.OpenDialog(dialog);
                },
            };
            this.AddValue(showAdvancedDialogActionValue);

            this.AddValue(new LocalLabel("TimeLabel") { LabelFunc = () => SoftpanelResources.Methods.Time() });
        }
    }
}
