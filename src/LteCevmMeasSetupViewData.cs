/*
 * Builds the setup view values for a measurement. Initialize runs the base setup first, then adds
 * a measurement-method enum value and a "CopyFromEvm" action value. The action has no logic of its
 * own: pressing it forwards to an ImmediateAction of the same name held in Data.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Lte;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public class LteCevmMeasSetupViewData : ViewData
    {
        public LteCevmMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();

            //measurement method
            EnumParamValue measMethod = new EnumParamValue(Data, Keys.LTE.MeasurementMethodPropertyNames.MeasMethod, typeof (LteCevmMeasurementMethod));
            measMethod.LabelFunc = SoftpanelResources.Methods.MeasMethod;
            AddValue(measMethod);

            //copy from EVM action
            ActionValue copyFromEvm = new ActionValue("CopyFromEvm");
            copyFromEvm.LabelFunc = SoftpanelResources.Methods.CopyFromMod;
            copyFromEvm.Action = () =>
            {
                // The ImmediateAction is looked up each time the action runs, not once in
                // Initialize, so the callback that runs is whichever one Data holds at that
                // moment.
                ImmediateAction action = Data.SafeGet<ImmediateAction>("CopyFromEvm");
                action.CallbackDelegate.DynamicInvoke();
            };
            AddValue(copyFromEvm);
        }
    }
}
