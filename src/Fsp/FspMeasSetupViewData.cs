using Agilent.SA.Instrument.Shared.MessageSystem;
using Agilent.SA.Instrument.Shared.PanelGridEditingSupport;
using Agilent.SA.Instrument.Shared.ScpiSupport.SpectrumGridHandler;
using Agilent.SA.Instrument.Shared.UIControl;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.LTE.UI;
using Agilent.SA.SAInstrument;
using Agilent.SA.Vsa.LTE.UI.LteFCGridTableSupport.Base;
using Agilent.SA.Vsa.LTE.UI.ObjectModel.Grid.ViewProperty;
using Agilent.SA.Vsa.UI.Grid.BstUI.TabUi;
using Keysight.CCL.Wrapper;
using Keysight.CCL.Wrapper.Scpi;
using Keysight.CCL.Wrapper.UI;
using Keysight.XFramework.BaseClasses;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Xsa.Presentation.SweptSA;

namespace Xsa.Presentation.Fsp
{
    /// <summary>
    /// Swept setup view data, extended with a "Scpilc Settings" child.
    /// </summary>
    class FspMeasSetupViewData : SweptMeasSetupViewData
    {
        public FspMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : 
            base(meas, info, serviceContext)
        {
            // The key "Scpilc Settings" must match the GetChild lookups in the setup panel view
            // model. Both the settings panel and the preferences dialog use it.
            this.AddChild("Scpilc Settings", new FspSettingsViewData(Measurement, info, ServiceContext));
        }
    }
}
