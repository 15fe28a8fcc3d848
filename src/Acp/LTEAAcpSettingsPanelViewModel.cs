/*
 * Settings panel for LTE-Advanced ACP that reuses the ACP settings view and base setup but opens
 * an LTE-specific configuration dialog. The constructor initializes only for its exact type and
 * names the panel. It then calls AddAcpSettingPanel, which reaches the override below unless child
 * creation is suppressed.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    [View(typeof(AcpSettingsPanelView))]
    public class LTEAAcpSettingsPanelViewModel : AcpSettingsPanelViewModelBase
    {
        public LTEAAcpSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(LTEAAcpSettingsPanelViewModel))
            {
                this.Initialize();
            }

            //set custom name
            ((IViewModelEx)this).Name.GetFunction = () => SoftpanelResources.SettingsTitle;

            //Add additional configuration tables
            AddAcpSettingPanel(viewData);
        }

        /// <summary>
        /// Follows the base version: one dialog child is made and added, and an action row reopens
        /// that same instance. Only the dialog type differs.
        /// </summary>
        protected override void AddConfigurationTable(ValuesInfo valuesInfo)
        {
            var MeasSetupDialog = new LteAcpConfigDialogViewModel(this.Measurement, valuesInfo, this,
                                                    this.ViewLocator.CreateChild("ConfigurationDialog"), this.ServiceContext);
            this.AddChild(MeasSetupDialog);

            var p = new ActionValue("ConfigurationTable", null);
            p.LabelFunc = SoftpanelResources.Methods.AcpConfigTable;
            p.Action = () =>
            {
                this.NavigationService.OpenDialog(MeasSetupDialog);
            };
            this.AddValue(p);
        }
    }
}
