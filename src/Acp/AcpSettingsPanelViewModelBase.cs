/*
 * Shared base for ACP settings panels that fills a panel with value rows and two dialog launchers.
 * AddAcpSettingPanel first adds the values named by the view data. Unless the process-wide
 * SuppressAddChildCalls flag is set, it then creates a summary-table child and a configuration
 * dialog child, each with an action row that opens it through NavigationService. The constructor
 * adds nothing itself, so derived constructors must call AddAcpSettingPanel. AddConfigurationTable
 * is virtual, so a derived panel can supply its own dialog.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    public abstract class AcpSettingsPanelViewModelBase : SettingsPanelViewModelEx
    {
        /// <summary>
        /// The field is static, so a change affects every panel of any derived type created
        /// afterwards.
        /// </summary>
        private static bool _suppressAddChildCalls = false;
        public static bool SuppressAddChildCalls
        {
            get
            {
                return _suppressAddChildCalls;
            }
            set
            {
                _suppressAddChildCalls = value;
            }
        }

        public AcpSettingsPanelViewModelBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {

        }

        protected void AddAcpSettingPanel(IViewDataEx viewData)
        {
            // Json-based parameters
            ValueUtils.AddValuesByName(this, viewData);
            // Non-Json-based "parameters"
            if (SuppressAddChildCalls)
            {
                return;
            }
            AddMeasSetupSummaryTable();
            AddConfigurationTable(viewData.ValuesInfo);
        }

        /// <summary>
        /// Creates summary table view
        /// </summary>
        private void AddMeasSetupSummaryTable()
        {
            // The child is created once and captured by the closure below, so every click reopens
            // the same instance.
            var measSetupSummaryTable = new AcpMeasSetupSummaryTableViewModel(this.ViewData, this,
                    this.ViewLocator.CreateChild("MeasSetupSummaryTable"), this.ServiceContext);
            this.AddChild(measSetupSummaryTable);

            var p = new ActionValue("SummaryTable", null);
            p.LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable;
            p.Action = () =>
                {
                    this.NavigationService.OpenDialog(measSetupSummaryTable);
                };

            this.AddValue(p);
        }

        /// <summary>
        /// Creates configuration table view
        /// </summary>        
        /// <param name="valuesInfo">configuration table view values info.</param>
        protected virtual void AddConfigurationTable(ValuesInfo valuesInfo)
        {
            var MeasSetupDialog = new AcpConfigurationDialogViewModel(this.Measurement, valuesInfo, this,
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
