/*
 * Provides a placeholder result view model showing a blank view, whose window title and name both
 * come from SoftpanelResources.NoData.
 */
using Xsa.Presentation.Common;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.DDemod
{
    [View(typeof(BlankResultView))]
    public class DDemodBlankResultViewModel : DDemodTraceResultViewModelBase
    {
        public DDemodBlankResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext, Agilent.SA.Measurements.DDemod.TraceDataType traceData, Agilent.SA.Measurements.DDemod.TraceFormatType traceFormat,
          bool isCascadingResultMenu = true)
            : base(viewData, info, parent, locator, serviceContext, traceData, traceFormat, isCascadingResultMenu, false)

        {
            // Initialize runs only when the object's exact type is this class; constructing a
            // derived type skips it here.
            if (GetType() == typeof(DDemodBlankResultViewModel))
            {
                Initialize(info);
            }
        }

        private void Initialize(ValuesInfo info)
        {
            // Base initialization runs first, then the title and name are set to the no-data
            // resource.
            base.Initialize(info);
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.NoData);
            Name.Value = SoftpanelResources.NoData;
        }
    }
}
