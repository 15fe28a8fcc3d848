/*
 * Builds the channel power settings panel. It sets the panel title and adds its values by name.
 * Unless the static SuppressAddChildCalls flag is set, it also attaches the setup summary table as
 * a child page, plus an action that opens that page as a dialog.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Chp
{
    [View(typeof(ChpSettingsPanelView))]
    public class ChpSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Because the field is static, the flag applies to every panel constructed while it is
        /// set, not to a single instance.
        /// </summary>
        private static bool _suppressAddChildCalls = false;

        public static bool SuppressAddChildCalls
        {
            get => _suppressAddChildCalls;
            set => _suppressAddChildCalls = value;
        }

        public ChpSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(ChpSettingsPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.SettingsTitle;
            ValueUtils.AddValuesByName(this, ViewData, null, null);

            // Returning here skips only the summary table and its action; the title and values are
            // already in place.
            if (SuppressAddChildCalls)
                return;

            AddMeasSetupSummaryTable();
        }

        private void AddMeasSetupSummaryTable()
        {
            var measSetupSummaryTable =
                new ChpMeasSetupSummaryTableViewModel(ViewData, this,
                    ViewLocator.CreateChild("MeasSetupSummaryTable"), ServiceContext);
            AddChild(measSetupSummaryTable);

            ActionValue clickToOpen = new ActionValue("SummaryTable", null)
            {
                LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable,
                Action = () => NavigationService.OpenDialog(measSetupSummaryTable)
            };
            AddValue(clickToOpen);
        }
    }
}
