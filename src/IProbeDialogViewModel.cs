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
    [View(typeof(IProbeDialogView))]
    internal class IProbeDialogViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Key of the string value that shows the last calibration date;
        /// OnCalDateTimeParameter_ValueChanged looks it up by this key.
        /// </summary>
        public const string LastCal = "LastCal_I";
        public const string LastCalChanged = "LastCalChanged_I";

        public IProbeDialogViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewlocator, ServiceContext serviceContext)
            : base(viewdata, parent, viewlocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a derived page can run its own setup
            // instead.
            if (GetType() == typeof(IProbeDialogViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            AddParameters();

            Name.GetFunction = () => SoftpanelResources.IProbe;
        }

        private void AddParameters()
        {
            AddNumericValue("BBIQ Probe Atten Ratio I", SoftpanelResources.Methods.Attenuation);
            AddNumericValue("BBIQ Probe Offset I", Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations), SoftpanelResources.Methods.Offset);
            AddEnumValue("BBIQ Probe Coupling I", SoftpanelResources.Methods.Coupling);
            // The calibration page is created once here and reused on every Calibrate press; its
            // calibrator is reset each time the base page is activated.
            CalibrateProbeDialogViewModel localCalibrateProbeDialogViewModel = new CalibrateIProbeDialogViewModel(ViewData, this,
                                                                                                                 ViewLocator.CreateChild("CalibrateProbeDialog",
                                                                                                                                          LocatorTokenFlags.None), ServiceContext);
            var calibrateProbeDialogViewModel = new ActionValue("CalibrateIProbeDialogAction")
            {
                LabelFunc = SoftpanelResources.Methods.Calibrate,
                Action = () => SwitchPage(localCalibrateProbeDialogViewModel)
            };
            AddValue(calibrateProbeDialogViewModel);
            AddChild(localCalibrateProbeDialogViewModel);
            var lastCalValue = new LocalStringValue(LastCal)
            {
                LabelFunc = SoftpanelResources.Methods.LastCalibration,
                Value = "",
            };
            AddValue(lastCalValue);
            AddValue(new DependencyValue(Data, "LastCalChanged_I", false, "BBIQ CalTime Probe I", "BBIQ CalTime Probe IBar") { ChangedAction = OnCalDateTimeParameter_ValueChanged });  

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
                            service.DoIPortProbeClearCal();
                        });
                    }
            };
            AddValue(clearCalvalue);
        }

        private void OnCalDateTimeParameter_ValueChanged()
        {
            var lastcaltime = Values[LastCal] as LocalStringValue;
            var calDateTimed = Data["BBIQ CalTime Probe I"] as IDoubleParameter;
            // The stored time is a double that IoUtils converts to a DateTime; only the date part
            // is shown, formatted for the current culture.
            DateTime ienvime = IoUtils.ConvertCalTime(calDateTimed.Value);
            lastcaltime.Value = ienvime.ToShortDateString();
        }

        /// <summary>
        /// Returns the action by the same key it was added under, so the two key strings must stay
        /// in step.
        /// </summary>
        public ActionValue CalibrateIProbeDialogAction
        {
            get { return (ActionValue)Values["CalibrateIProbeDialogAction"]; }
        }

        public ActionValue ClearCalibrate
        {
            get { return (ActionValue)Values["ClearCalibrate"]; }
        }
    }
}
