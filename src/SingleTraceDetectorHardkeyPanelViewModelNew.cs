/*
 * Builds a hardkey panel for detectors that have exactly one trace. For each view-data and creator
 * pair it makes one view model from the pair's single view data and adds it directly under this
 * panel. Initialization runs from the constructor only when the object is exactly this class, so a
 * derived class must call Initialize itself once its own setup is done.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Utils;

namespace Xsa.Presentation
{
    public class SingleTraceDetectorHardkeyPanelViewModelNew : HardkeyPanelViewModelEx
    {
        readonly TraceHardkeyViewDataManager _viewDataManager;
        
        public SingleTraceDetectorHardkeyPanelViewModelNew(TraceHardkeyViewDataManager viewDataManager, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewDataManager, parent, viewLocator, serviceContext)
        {
            _viewDataManager = viewDataManager;
            
            if (GetType() == typeof(SingleTraceDetectorHardkeyPanelViewModelNew))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Trace;
            foreach (var vdc in _viewDataManager.ViewDataAndCreatorList)
            {
                AssertUtil.DebugAssert("Use TraceDetectorHardkeyPanelViewModl for the panel which needs super master", vdc.ViewDataList.Count == 1);
                // Only index 0 is read, so any extra view data in a pair would be silently ignored
                // in release builds; the assert above flags that case while debugging.
                var viewData = vdc.ViewDataList[0];
                var viewModel = vdc.ViewModelCreator(0, this, viewData);
                AddChild(viewModel);
            }
        }
    }
}
