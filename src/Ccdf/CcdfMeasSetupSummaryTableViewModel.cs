using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Ccdf
{
    /// <summary>
    /// Meas setup summary table of the CCDF settings tab: every value of its view data.
    /// </summary>
    [View(typeof(CcdfMeasSetupSummaryTableView))]
    public class CcdfMeasSetupSummaryTableViewModel : DialogPageViewModelEx
    {
        public CcdfMeasSetupSummaryTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass runs it once itself.
            if (GetType() == typeof(CcdfMeasSetupSummaryTableViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, ViewData, null, null);
            Name.GetFunction = () => SoftpanelResources.MeasSetupSummaryTableTitle;
        }
    }
}
