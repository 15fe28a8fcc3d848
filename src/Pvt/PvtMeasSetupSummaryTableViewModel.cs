/*
 * Builds the measurement setup summary page. It adds fixed labels for averaging, limits and
 * burst/ramp search, a touch-setting string, and then every value the view data names. The title
 * is read through a lambda. The constructor's exact-type check leaves initialization to
 * subclasses.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pvt
{
    [ViewAttribute(typeof(PvtMeasSetupSummaryTableView))]
    internal class PvtMeasSetupSummaryTableViewModel : DialogPageViewModelEx
    {
        public PvtMeasSetupSummaryTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(PvtMeasSetupSummaryTableViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            var averaging = new LocalLabel("Averaging") { LabelFunc = SoftpanelResources.Methods.Averaging };
            AddValue(averaging);
            var limits = new LocalLabel("Limits") { LabelFunc = SoftpanelResources.Methods.Limit };
            AddValue(limits);

            var allBurstSearch = new LocalLabel("BurstAndRampSearch") { LabelFunc = SoftpanelResources.Methods.BurstAndRampSearch };
            AddValue(allBurstSearch);

            // Unlike the label delegates, this text is computed once here and kept as a fixed
            // value.
            var touchSettings = new LocalStringValue("TouchSetting")
                                    {
                                        Value = SoftpanelResources.Methods.TouchSetting()
                                    };
            AddValue(touchSettings);

            // Values named by ViewData are added after the local labels, so the fixed entries come
            // first.
            ValueUtils.AddValuesByName(this, ViewData);

            Name.GetFunction = () => SoftpanelResources.MeasSetupSummaryTableTitle;
        }
    }
}
