/*
 * Builds the settings panel for trace control: toggles for the demod trace and its averaged, max
 * and min traces, a trace display label, then the reference trace controls. The constructor calls
 * Initialize, which sets the panel name and adds each value to the panel in a fixed order. The
 * four demod toggles are always added, while each of the three reference controls is added only
 * when the measurement data holds its parameter.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.AnalogDemod
{
    [View(typeof(TraceControlPanelView))]
    public class TraceControlPanelViewModel : SettingsPanelViewModelEx
    {
        #region Constructor
        /// <summary>
        /// Calls Initialize straight away, so every panel value exists once construction returns.
        /// </summary>
        public TraceControlPanelViewModel(IMeasurementEx measurement, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(measurement, parent, viewLocator, serviceContext)
        {
            Initialize();
        }
        #endregion

        protected void Initialize()
        {
            // The base setup runs first, before the panel name and values are set here.
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.TraceControl;

            // Each toggle is stored under an "Enabled" key but is bound to the matching "Visible"
            // boolean parameter looked up from the data. Only the true label is set, with the
            // TrueFalse label type.
            this.AddValue("DemodTraceEnabled", new BooleanParamValue(this.Data.SafeGet<IBooleanParameter>("DemodTraceVisible"))
            {
                InitLabelType = Keysight.XFramework.Common.BoolLabelType.TrueFalse,
                TrueLabelFunc = SoftpanelResources.Methods.Demod,
            });
            this.AddValue("DemodAvgTraceEnabled", new BooleanParamValue(this.Data.SafeGet<IBooleanParameter>("DemodAvgTraceVisible"))
            {
                InitLabelType = Keysight.XFramework.Common.BoolLabelType.TrueFalse,
                TrueLabelFunc = SoftpanelResources.Methods.DemodAvg,
            });
            this.AddValue("DemodMaxTraceEnabled", new BooleanParamValue(this.Data.SafeGet<IBooleanParameter>("DemodMaxTraceVisible"))
            {
                InitLabelType = Keysight.XFramework.Common.BoolLabelType.TrueFalse,
                TrueLabelFunc = SoftpanelResources.Methods.DemodMax,
            });
            this.AddValue("DemodMinTraceEnabled", new BooleanParamValue(this.Data.SafeGet<IBooleanParameter>("DemodMinTraceVisible"))
            {
                InitLabelType = Keysight.XFramework.Common.BoolLabelType.TrueFalse,
                TrueLabelFunc = SoftpanelResources.Methods.DemodMin,
            });

            // Added after the four demod toggles and before the reference controls.
            var label = new LocalLabel("TraceDisplayLabel") { LabelFunc = SoftpanelResources.Methods.TraceDisplay };
            this.AddValue(label);

            // Each of these helpers checks for its own parameter, so the panel can end up with
            // none, some or all three reference controls.
            AddRefTraceSourceButton();
            AddStoreResTrace();     
            AddRefTraceOnOffButton();
        }
        private void AddRefTraceSourceButton()
        {
            if (Data.Contains("RefTraceSource"))
            {
                // Built from the data and the key, not from a parameter already looked up like the
                // demod toggles.
                var enumParam = new EnumParamValue(Data, "RefTraceSource")
                {
                    LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ReferenceSelection,
                };
                this.AddValue(enumParam);
            }

        }

        private void AddStoreResTrace()
        {
            if (Data.Contains("StoreRefTrace"))
            {
                // The action's key and its ImmediateAction both use "StoreRefTrace", the same key
                // checked above.
                var storeRefTrace = new ActionValue("StoreRefTrace")
                {
                    LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.StoreReference,
                    ImmediateAction = Data.SafeGet<ImmediateAction>("StoreRefTrace"),
                };
                this.AddValue(storeRefTrace);
            }
        }

        private void AddRefTraceOnOffButton()
        {
            if (Data.Contains("RefTraceVisible"))
            {
                // Same TrueFalse label type as the demod toggles, but with a single LabelFunc
                // instead of a true label.
                var refTraceVisibleParam = new BooleanParamValue(Data, "RefTraceVisible")
                {
                    InitLabelType = Keysight.XFramework.Common.BoolLabelType.TrueFalse,
                    LabelFunc = SoftpanelResources.Methods.ShowReference,
                };
                this.AddValue(refTraceVisibleParam);
            }

        }
    }
}
