/*
 * Builds the setup summary table page. Four parameters (average number, average mode, use global
 * center frequency and noise corrections) are each fetched, given a summary label and added. Their
 * keys are collected in a list. All remaining view values are then added unchanged except those
 * keys, so each of the four appears once, with the new label.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Acp
{
    using System.Collections.Generic;
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(AcpMeasSetupSummaryTableView))]
    public class AcpMeasSetupSummaryTableViewModel : DialogPageViewModelEx
    {
        public AcpMeasSetupSummaryTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            var excludeKeys = new List<string>();

            AddAverageNumber(excludeKeys);
            AddAverageMode(excludeKeys);
            AddUseGlobalCenterFrequency(excludeKeys);
            AddNoiseFloorExtensions(excludeKeys);

            // This must come after the four helpers so the exclude list is complete; otherwise
            // those parameters would be added twice.
            ValueUtils.AddAllValuesExcept(this, ViewData, excludeKeys);

            Name.GetFunction = () => SoftpanelResources.MeasSetupSummaryTableTitle;
        }

        private void AddAverageNumber(List<string> excludeKeys)
        {
            excludeKeys.Add(@"Average Number");

            // The value is fetched by key with the expected parameter type; the label set next is
            // what this page shows for it.
            var newData = ViewData.SafeGetCopy<NumericParamValue>(@"Average Number");
            newData.LabelFunc = SoftpanelResources.Methods.AverageNumber1;
            AddValue(newData);
        }

        private void AddAverageMode(List<string> excludeKeys)
        {
            excludeKeys.Add(@"Average Mode");

            var newData = ViewData.SafeGetCopy<EnumParamValue>(@"Average Mode");
            newData.LabelFunc = SoftpanelResources.Methods.AvgMode;
            AddValue(newData);
        }

        private void AddUseGlobalCenterFrequency(List<string> excludeKeys)
        {
            excludeKeys.Add(@"UseGlobalCF");

            var newData = ViewData.SafeGetCopy<BooleanParamValue>(@"UseGlobalCF");
            newData.LabelFunc = SoftpanelResources.Methods.GlobalCF;
            AddValue(newData);
        }

        private void AddNoiseFloorExtensions(List<string> excludeKeys)
        {
            excludeKeys.Add(@"NoiseCorrections");

            var newData = ViewData.SafeGetCopy<EnumParamValue>(@"NoiseCorrections");
            newData.LabelFunc = SoftpanelResources.Methods.NFE;
            AddValue(newData);
        }
    }
}
