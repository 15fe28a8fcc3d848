/*
 * Sets up the Gate result view model. Before base initialization it copies the incoming value
 * info, drops the sweep-time-auto, sweep-points, VBW and RBW-mode entries, and points sweep time
 * at the gate view's own key. It also replaces the sweep annotation with a computed string that
 * shows the parameter's text under a gate-specific label.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    [View(typeof(SweptResultView))]
    public class GateResultViewModel : SweptResultViewModel
    {
        #region Constructors

        public GateResultViewModel(IViewDataEx viewData, ValuesInfo info,
            IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext, SoftpanelResources.Gate)
        {
            // Only the exact type initializes here, so a subclass can finish its own setup before
            // it calls Initialize.
            if (GetType() == typeof(GateResultViewModel))
            {
                Initialize(info);
            }
        }

        protected virtual void Initialize(ValuesInfo info)
        {
            ValuesInfo clonedInfo = info.Clone();
            clonedInfo.KeyMap.Remove("SweepTimeAuto");
            clonedInfo.KeyMap.Remove("SweepPoints");
            clonedInfo.KeyMap.Remove("Vbw");
            clonedInfo.KeyMap.Remove("RbwMode");

            // Remapping instead of removing keeps a sweep time entry in the map, now bound to the
            // gate view's sweep time key.
            clonedInfo.KeyMap["SweepTime"] = "GateViewSweepTime";

            base.Initialize(clonedInfo);

            this.ResultName = "Gate";
            this.ResultNumber = 8;

        }

        protected override void AddSweepAnnotationViewValue(NumericParamValue paramValue,
            string bafUIKey, string sweepTypeKey, string annotationKey, ValuesInfo info)
        {
            var sweepAnnotationViewValue = new ComputedValue<string>(Data, annotationKey, true, paramValue.Parameter);
            sweepAnnotationViewValue.GetFunction = () => { return paramValue.ValueAsString; };
            sweepAnnotationViewValue.LabelFunc = SoftpanelResources.Methods.GateViewSweepTime1;
            AddValue(annotationKey, sweepAnnotationViewValue);
        }
        #endregion


    }

}
