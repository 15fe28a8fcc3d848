/*
 * Trace and detector hardkey panel for APD that adds a Reset Exceeded Limit action to each trace's
 * control panel after base initialization. Every copy of the action runs the same handler, which
 * calls the data dictionary's Reset Exceeded Limit immediate action.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.Emi.Apd
{
    public class ApdTraceDetHardkeyPanelViewModel : TraceDetHardkeyPanelViewModel
	{
        string ResetExceededLimit = "ResetExceededLimit";

        public ApdTraceDetHardkeyPanelViewModel(TraceHardkeyViewDataManager viewDataManager, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewDataManager, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(ApdTraceDetHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            CreateResetExceededLimit();
        }

        private void CreateResetExceededLimit()
        {
            // One action is added per entry of _traceDetectorVMList, so each trace's control panel
            // gets its own key; all of these keys share the ResetExceededLimit name.
            for (int i = 0; i < _traceDetectorVMList.Count; i++)
            {
                var traceControlVM = _traceDetectorVMList[i].GetTraceControlPanelViewModel();
                var reset = new ActionValue(ResetExceededLimit);
                reset.LabelFunc = SoftpanelResources.Methods.ResetExceededLimit;
                reset.Action += DoResetExceededLimit;
                traceControlVM.AddValue(reset);
            }
        }
        private void DoResetExceededLimit()
        {
            ImmediateAction backingParam = Data.SafeGet<ImmediateAction>("Reset Exceeded Limit");
            if (backingParam != null)
            {
                if (backingParam.CallbackDelegate != null)
                {
                    // The callback is invoked with no arguments. If the action or its callback is
                    // missing, the key does nothing.
                    backingParam.CallbackDelegate.DynamicInvoke();
                }
            }
        }
    }
}
