/*
 * Builds the Q-probe settings page: attenuation ratio, offset and coupling values added by
 * parameter name, a Calibrate action that opens one reusable Q calibration page, a
 * last-calibration date, and a Clear Calibration action. A dependency value watches the Q and QBar
 * calibration time parameters and refreshes the date string, while clearing runs on the thread
 * pool through the instrument calibration service.
 */
using Agilent.SA.Instrument.Shared.Utils;
using System;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Utils;
using Agilent.SA.InstInterfaces;
using System.Threading;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(QProbeDialogView))]
    internal class QProbeDialogViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Key of the string value that shows the last calibration date;
        /// OnCalDateTimeParameter_ValueChanged looks it up by this key.
        /// </summary>
        public const string LastCal = "LastCal_Q";
        public const string LastCalChanged = "LastCalChanged_Q";

        public QProbeDialogViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewlocator, ServiceContext serviceContext)
            : base(viewdata, parent, viewlocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a derived page can run its own setup
            // instead.
            if (GetType() == typeof(QProbeDialogViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            AddParameters();

            Name.GetFunction = () => SoftpanelResources.QProbe;
        }

        private void AddParameters()
        {
            AddNumericValue("BBIQ Probe Atten Ratio Q", SoftpanelResources.Methods.Attenuation);
            AddNumericValue("BBIQ Probe Offset Q", Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations), SoftpanelResources.Methods.Offset);
            AddEnumValue("BBIQ Probe Coupling Q", SoftpanelResources.Methods.Coupling);
            // The calibration page is created once here and reused on every Calibrate press; its
            // calibrator is reset each time the base page is activated.
            CalibrateProbeDialogViewModel localCalibrateProbeDialogViewModel = new CalibrateQProbeDialogViewModel(ViewData, this,
                                                                                                                 ViewLocator.CreateChild("CalibrateQProbeDialog",
                                                                                                                                          LocatorTokenFlags.None), ServiceContext);
            var calibrateQProbeDialogViewModel = new ActionValue("CalibrateQProbeDialogAction")
            {
                LabelFunc = SoftpanelResources.Methods.Calibrate,
                Action = () => SwitchPage(localCalibrateProbeDialogViewModel)
            };
            AddValue(calibrateQProbeDialogViewModel);
            AddChild(localCalibrateProbeDialogViewModel);

            var lastCalValue = new LocalStringValue(LastCal)
            {
                LabelFunc = SoftpanelResources.Methods.LastCalibration,
                Value = "",
            };
            AddValue(lastCalValue);
            // Fires when either the Q or QBar calibration time changes, though the handler always
            // reads the Q time; the literal name matches LastCalChanged.
            AddValue(new DependencyValue(Data, "LastCalChanged_Q", false, "BBIQ CalTime Probe Q", "BBIQ CalTime Probe QBar") { ChangedAction = OnCalDateTimeParameter_ValueChanged });  

            var clearCalvalue = new ActionValue("ClearCalibrate")
            {
                LabelFunc = SoftpanelResources.Methods.ClearCalibrate,
                Action = 
                    () => {
                        // The service call is queued off the UI thread so the page stays
                        // responsive; if no calibration service is registered the click does
                        // nothing.
                        ThreadPool.QueueUserWorkItem(obj =>
                        {
                            var service = InstrumentServiceProvider.GetService<IIQCalibrationService>();
                            if (service == null) return;
                            service.DoQPortProbeClearCal();
                        });
                    }
            };
            AddValue(clearCalvalue);
        }

        private void OnCalDateTimeParameter_ValueChanged()
        {
            var lastcaltime = Values[LastCal] as LocalStringValue;
            var calDateTimed = Data["BBIQ CalTime Probe Q"] as IDoubleParameter;
            // The stored time is a double that IoUtils converts to a DateTime; only the date part
            // is shown, formatted for the current culture.
            DateTime ienvime = IoUtils.ConvertCalTime(calDateTimed.Value);
            lastcaltime.Value = ienvime.ToShortDateString();
        }

        /// <summary>
        /// Returns the action by the same key it was added under, so the two key strings must stay
        /// in step.
        /// </summary>
        public ActionValue CalibrateQProbeDialogAction
        {
            get { return (ActionValue)Values["CalibrateQProbeDialogAction"]; }
        }

        public ActionValue ClearCalibrate
        {
            get { return (ActionValue)Values["ClearCalibrate"]; }
        }
    }
}
