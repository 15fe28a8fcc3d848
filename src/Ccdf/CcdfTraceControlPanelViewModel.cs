/*
 * Builds the Trace Control settings panel for a CCDF measurement. After the base setup it names
 * the panel, then adds up to three entries in this order: an action that stores the reference
 * trace, an on/off switch for the reference trace and an on/off switch for the Gaussian line. Each
 * entry is added only when the measurement's data dictionary holds its key. A measurement without
 * one of those parameters simply gets fewer entries, with no error.
 */
using System;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Ccdf;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Instrument.Shared;

namespace Xsa.Presentation.Ccdf
{
    [View(typeof(CcdfTraceControlPanelView))]
    public class CcdfTraceControlPanelViewModel : SettingsPanelViewModelEx
    {
        public CcdfTraceControlPanelViewModel(IMeasurementEx measurement, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(measurement, parent, viewLocator, serviceContext)
        {
            // The constructor fills the panel itself, so the panel is complete as soon as it is
            // constructed.
            Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.TraceControl;
            AddStoreResTrace();
            AddRefTraceOnOffButton();
            AddGaussianLineOnOffButton();
        }

        private void AddStoreResTrace()
        {
            // When the key is missing, nothing is added. The action's ImmediateAction comes from
            // the same dictionary entry that this check looked up.
            if (Data.Contains("StoreRefTrace"))
            {
                ActionValue av = new ActionValue("StoreRefTrace")
                {
                    LabelFunc = SoftpanelResources.Methods.StoreRefTrace,
                    ImmediateAction = Data.SafeGet<ImmediateAction>("StoreRefTrace")
                };
                AddValue(av);
            }
        }
        private void AddRefTraceOnOffButton()
        {
            if (Data.Contains(NameStrings.RefTraceVisible))
            {
                // The switch is bound to the RefTraceVisible parameter in Data, so toggling it
                // writes that parameter.
                BooleanParamValue onoff = new BooleanParamValue(Data, NameStrings.RefTraceVisible)
                {
                    InitLabelType = BoolLabelType.On0Off1,
                    LabelFunc = SoftpanelResources.Methods.RefTrace
                };
                AddValue(onoff);
            }
        }
        private void AddGaussianLineOnOffButton()
        {
            if (Data.Contains(NameStrings.GaussTraceVisible))
            {
                // Same pattern as the reference trace switch, bound to the GaussTraceVisible
                // parameter instead.
                BooleanParamValue onoff = new BooleanParamValue(Data, NameStrings.GaussTraceVisible)
                {
                    InitLabelType = BoolLabelType.On0Off1,
                    LabelFunc = SoftpanelResources.Methods.GaussianLine
                };
                AddValue(onoff);
            }
        }
    }
}
