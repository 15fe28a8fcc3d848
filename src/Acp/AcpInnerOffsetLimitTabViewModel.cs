/*
 * Builds the limit tab for the inner offsets. For this exact type, the constructor registers a Bts
 * table and an Ms table keyed by the inner-offset parameter names. It then adds the limit-test
 * switch and the values named in the view data. Finally it hooks the SelectedIndex value to the
 * row-change handler and to TraceResult.
 */
using Agilent.SA.Application.ResourceCatalog;
using System.Linq;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    [View(typeof(AcpLimitTabView))]
    internal class AcpInnerOffsetLimitTabViewModel : AcpLimitTabViewModelBase
    {
        public AcpInnerOffsetLimitTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {

            // When derived from this class, specify the view name in order to display it successfully
            // by initializing this class outside.
            if (this.GetType() == typeof(AcpInnerOffsetLimitTabViewModel))
            {
                Initialize();
            }
            AddLimitTest();
            ValueUtils.AddValuesByName(this, viewData);
            ((LocalIntValue)Values["SelectedIndex"]).Changed += SelectedRowChanged;
            TraceResult.SetSelectedIndex((LocalIntValue)Values["SelectedIndex"]);
            TraceResult.IsSelectedIndexForOffset(true);
        }

        protected void Initialize()
        {
            // Base setup runs before the tables are registered, one per mode. Unlike
            // AcpLimitTabViewModel, no tab title is assigned here.
            base.Initialize();

            AddLocalDataTable(Mode.Bts, CreateDataTable("AcpInnerOffsetLimitDataBts", AcpKeyNames.NamesForBtsInnerOffset));
            AddLocalDataTable(Mode.Ms, CreateDataTable("AcpInnerOffsetLimitDataMs", AcpKeyNames.NamesForMsInnerOffset));
        }
    }
}
