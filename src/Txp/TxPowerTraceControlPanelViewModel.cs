/*
 * Builds the trace control panel, adding a max-hold and a min-hold toggle only for those
 * hold-state parameters the measurement data contains, so either, both or neither may appear.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Txp
{
    [View(typeof(TxPowerTraceControlPanelView))]
    public class TxPowerTraceControlPanelViewModel : SettingsPanelViewModelEx
    {
        public TxPowerTraceControlPanelViewModel(IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            // Setup runs here only for this exact type, so a derived type's constructor does not
            // get it.
            if (GetType() == typeof(TxPowerTraceControlPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.TraceControl;

            BooleanParamValue value;
            if (Data.Contains("TXP_MaxHoldState"))
            {
                value = new BooleanParamValue(Data, "TXP_MaxHoldState");
                // Each toggle's label follows the parameter's current state, and the method text
                // comes from the resource catalog.
                value.InitLabelType = BoolLabelType.CurrentState;
                value.LabelFunc = SoftpanelResources.Methods.MaxHoldTrace;
                AddValue(value);
            }
            if (Data.Contains("TXP_MinHoldState"))
            {
                value = new BooleanParamValue(Data, "TXP_MinHoldState");
                value.InitLabelType = BoolLabelType.CurrentState;
                value.LabelFunc = SoftpanelResources.Methods.MinHoldTrace;
                AddValue(value);
            }
        }
    }
}
