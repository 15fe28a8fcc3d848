/*
 * Adds a sweep-panel action that clears the monitor spectrum measurement's signal list and
 * restarts the measurement. The measurement is cast to MonitorSpectrumMeasurement, so any other
 * measurement type makes the constructor throw. When signals are listed, the user sees a warning
 * dialog before the restart runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.IFMonitorSpectrum;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    #region ### viewData ###
    class IfMonitorSpectrumSweepViewData : SweepViewData
    {
        #region +++ ctor +++
        public IfMonitorSpectrumSweepViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            var _meas = (MonitorSpectrumMeasurement)meas;
            // The parameter is looked up once here, but its Value is read each time the action
            // fires, so the count is the list size at click time.
            var _numberOfSignal = Data.SafeGet<IIntParameter>("Signal List Number Of Signal");
            // The platform newline is passed as the format argument of the warning resource text.
            var _message = string.Format(MessageResource.MsgDeleteSignalListStartWarn, System.Environment.NewLine);
            var d = new ActionValue("ClearListStart")
            {
                LabelFunc = SoftpanelResources.Methods.ClearListAndStart,
                Action = () =>
                {
                    // With no signals listed the restart runs directly; otherwise the restart goes to
                    // the warning dialog instead of running directly.
                    if (_numberOfSignal.Value > 0)
                    {
                        // The clear-and-restart is wrapped in a delegate so the dialog helper can
                        // run it after the warning.
                        Action isFileNameValidAction = () => _meas.ClearListAndRestart();
                        WarnBeforeActionPopup.WarnDlgThenAction(ServiceContext.Get<IDialogService>(), _message, isFileNameValidAction);
                    }
                    else
                    {
                        _meas.ClearListAndRestart();
                    }
                }
            };
            AddValue(d);
        }
        #endregion
    }
    #endregion
}
