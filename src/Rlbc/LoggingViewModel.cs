/*
 * Shows the current measurement's error log as a table and lets the user refresh or clear it. Both
 * operations call delegates that the measurement keeps in its RLBCOperHT table under "Refresh" and
 * "ClearLog". The refresh delegate returns the log as rows of string triples, which
 * ErrorLogViewData turns into the table. The table is rebuilt when the page is activated, when
 * Refresh is run and after a clear. Nothing happens unless the measurement is a GPSAMeasurement.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Keysight.Ccl.Api;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Rlbc
{
    [ViewAttribute(typeof(LoggingView))]
    internal class LoggingViewModel : DialogPageViewModelEx
    {
        private ErrorLogViewData _errorLogViewData;
        public LoggingViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so this constructor does not run it
            // for a derived type.
            if (GetType() == typeof(LoggingViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize();

            // This is created before the actions because ShowErrorLog writes into it, and the
            // values exposed by name come from it.
            _errorLogViewData = new ErrorLogViewData(ServiceContext);
            ValueUtils.AddValuesByName(this, _errorLogViewData);
            var actionRefresh = new ActionValue("Refresh")
            {
                LabelFunc = SoftpanelResources.Methods.Refresh,
                Action = () => { ShowErrorLog(); }
            };
            AddValue(actionRefresh);

            var actionClearLog = new ActionValue("ClearLog")
            {
                LabelFunc = SoftpanelResources.Methods.ClearLog,
                Action = () =>
                {
                    var meas = Measurement as GPSAMeasurement;
                    if (meas != null)
                    {
                        if (meas.RLBCOperHT.ContainsKey("ClearLog"))
                        {
                            // The clear runs only when the stored entry is a System.Action. Any
                            // other value leaves the log as it is, and no refresh follows.
                            if (meas.RLBCOperHT["ClearLog"] is System.Action)
                            {
                                (meas.RLBCOperHT["ClearLog"] as System.Action)();
                                // The log is shown again after clearing so the table matches it.
                                ShowErrorLog();
                            }
                        }
                    }
                }
            };
            AddValue(actionClearLog);

            string[] appendToCommandLogSettings = new string[]
            {
                "LegacyCommandLogEnabled",
                "Refresh",
                "ClearLog",
            };
            ValueUtils.IncludeValuesByName(this, ViewData, appendToCommandLogSettings);

            Name.GetFunction = SoftpanelResources.Methods.ErrorLog;
        }

        protected override void Activated(object view)
        {
            base.Activated(view);
            // Each activation fetches the log again, so the table reflects the measurement's
            // current log.
            ShowErrorLog();
        }       

        private void ShowErrorLog()
        {
            var meas = Measurement as GPSAMeasurement;

            if (meas != null)
            {
                if (meas.RLBCOperHT.ContainsKey("ClearLog"))
                {
                    if (meas.RLBCOperHT["Refresh"] is Func<List<Tuple<string, string, string>>>)
                    {
                        // The "Refresh" entry is cast and called only after the type check above,
                        // so the cast cannot fail here.
                        var log =((Func<List<Tuple<string, string, string>>>) meas.RLBCOperHT["Refresh"])();
                        if (log != null)
                        {
                            _errorLogViewData.BuildErrorLogTable(log);
                        }
                        else
                        {
                            // A null log is posted as an execution error through the message
                            // service, if one is available, and the table is left unchanged.
                            var msg = InstrumentServiceProvider.GetService<IMessageService>();
                            if (msg != null)
                            {
                                msg.PostErrorMsg(ScpiStatusNumber.ExecutionError, "Cannot build error log table.");
                            }
                        }
                    }
                }
            }
        }//ShowErrorLog

       
    }
}
