/*
 * Dialog page for editing RU allocation. It exposes header strings, the RU size list and maximum
 * total RU size read from Data, and the active RU index read from the view data. It also pulls in
 * the named table, action and diagram values from the shared view data.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.WlanEvm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;

    [ViewAttribute(typeof(EvmEditRuAllocationDialogView))]
    internal class EvmEditRuAllocationDialogViewModel : DialogPageViewModelEx
    {
        public string AddRusGroupHeader
        {
            get
            {
                return SoftpanelResources.Add;
            }
        }

        public string DeleteRusGroupHeader
        {
            get
            {
                return SoftpanelResources.Delete;
            }
        }

        public ListParameter RuSizeList
        {
            get
            {
                return base.Data.SafeGet<ListParameter>("Vector-RU Size");
            }
        }

        public IntParameter MaxRuSize
        {
            get
            {
                return base.Data.SafeGet<IntParameter>("MaxTotalRuSize");
            }
        }

        public NumericParamValue SelectedRuIndex
        {
            get
            {
                // This reads from ViewData.Values rather than this panel's values, so it depends
                // only on ActiveRuIndex existing in the view data.
                return (NumericParamValue)base.ViewData.Values["ActiveRuIndex"];
            }
        }

        public EvmEditRuAllocationDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Base initialization runs only for the exact type. The name and value inclusion below
            // run for derived classes as well.
            if (GetType() == typeof(EvmEditRuAllocationDialogViewModel))
            {
                base.Initialize();
            }
            base.Name.GetFunction = new Func<string>(SoftpanelResources.Methods.RuAllocation);
            // Only these named values are taken from the view data, rather than all of them.
            ValueUtils.IncludeValuesByName(this, viewData, new string[] { 
                "RuInfoTable", "DeleteSelectedRu", "DeleteAll", "AddRus", "ActiveRuIndex", "RuArrangeIndex", "RuAllocationDiagram"
             });
        }
    }
}
