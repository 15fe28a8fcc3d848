/*
 * Builds the main limit tab. For this exact type, the constructor registers Bts and Ms limit
 * tables from the standard ACP key names and sets the tab title. It then adds the limit-test
 * switch and the view-data values, and connects SelectedIndex to the row-change handler and
 * TraceResult.
 */
using System.Linq;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    using Agilent.SA.Application.ResourceCatalog;

    [View(typeof(AcpLimitTabView))]
    internal class AcpLimitTabViewModel : AcpLimitTabViewModelBase
    {
        public AcpLimitTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // When derived from this class, specify the view name in order to display it successfully
            // by initializing this class outside.
            if(this.GetType() == typeof(AcpLimitTabViewModel))
            {
                Initialize();
            }
            // The limit-test value is added here rather than in Initialize, so it exists even when
            // a subclass runs its own Initialize.
            AddLimitTest();
            ValueUtils.AddValuesByName(this, viewData);

            ((LocalIntValue)Values["SelectedIndex"]).Changed += SelectedRowChanged;
            // SelectedIndex only exists after AddValuesByName, so this wiring must follow it.
            TraceResult.SetSelectedIndex((LocalIntValue)Values["SelectedIndex"]);
            TraceResult.IsSelectedIndexForOffset(true);
        }

        protected void Initialize()
        {
            base.Initialize();

            AddLocalDataTable(Mode.Bts, CreateDataTable("AcpLimitDataBts", AcpKeyNames.NamesForBts));
            AddLocalDataTable(Mode.Ms, CreateDataTable("AcpLimitDataMs", AcpKeyNames.NamesForMs));
            // The title is given as a function rather than a fixed string.
            Name.GetFunction = SoftpanelResources.Methods.LimitsTitle;
        }
    }
}
