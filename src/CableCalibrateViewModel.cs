using Agilent.SA.Instrument.Shared.Utils;
using System;
using System.Linq;
using System.Windows.Media.Imaging;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog.SCPI;
using System.Threading.Tasks;
using Agilent.SA.Instrument.Shared;
using Keysight.SA.Data;

using Agilent.SA.Vsa;
using System.Windows.Threading;

namespace Xsa.Presentation
{
    /// <summary>
    /// The ViewModel for the Cable Calibrate dialog
    /// </summary>
    [View(typeof(CableCalibrateView))]
    internal class CableCalibrateViewModel : DialogPageViewModelEx
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CableCalibrateViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewdata, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass can call it once itself
            // after its own setup.
            if (GetType() == typeof(CableCalibrateViewModel))
            {
                Initialize();
            }
        }

        #endregion

        #region Public Methods

        protected void Initialize()
        {
            base.Initialize();

            Name.Value = SoftpanelResources.CableCalibrate1;

            _cableCalibrator = new Agilent.SA.Application.BbiqCableCalibrator();

            _viewData = new CableCalViewData(ServiceContext);
            // The table and values of the view data are added by name, so CalibrationTable can
            // find "CalibrationTable" in Values.
            ValueUtils.AddValuesByName(this, _viewData);

            var back = new ActionValue("Back");
            back.LabelFunc = SoftpanelResources.Methods.Back;
            back.Action = new Action(DoBackButton);
            AddValue(back);

            var next = new ActionValue("Next");
            next.LabelFunc = SoftpanelResources.Methods.Next;
            next.Action = new Action(DoCalibration);
            AddValue(next);

            // Both string values are stored under the key fields, and UpdateImageAndStrings and
            // ShowPortCalAndBusyIndicator look them up by the same keys.
            var bbiqCableCalInfo = new LocalStringValueEx(_calInfoKey);
            bbiqCableCalInfo.Value = SoftpanelResources.LED_Note_PriorState;
            AddValue(bbiqCableCalInfo);

            var bbiqCableCalInstr = new LocalStringValueEx(_calInstrKey);
            bbiqCableCalInstr.Value = SoftpanelResources.ConnectInstrToCal;
            AddValue(bbiqCableCalInstr);

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The CalibrationTable property binds to the LocalDataTable table that is displayed in the dialog
        /// </summary>
        public LocalDataTable CalibrationTable
        {
            get { return Values["CalibrationTable"] as LocalDataTable; }
        }

        /// <summary>
        /// The CalImage property binds to the image that is displayed in the dialog
        /// </summary>
        public BitmapImage CalImage { get; set; }

        /// <summary>
        /// The BackButtonVisible property to check whether Back Button is visible
        /// </summary>
        public bool BackButtonVisible { get; private set; }

        #endregion

        #region Public Commands

        /// <summary>
        /// The Back button 
        /// </summary>
        public ActionValue Back
        {
            get { return (ActionValue)Values["Back"]; }
        }

        /// <summary>
        /// The Next button 
        /// </summary>
        public ActionValue Next
        {
            get { return (ActionValue)Values["Next"]; }
        }

        #endregion

        #region Non Public

        private CableCalViewData _viewData = null;

        private Agilent.SA.Application.BbiqCableCalibrator _cableCalibrator = null;

        XBusyIndicator _busyIndicator = null;

        string _calInstrKey = "CableCalInstr";

        #endregion 

        #region Private Methods
        /// <summary>
        /// Restore the previous calibration when Back button is clicked
        /// If user quits the current calibration unfinished, the previous calibration is restored
        /// </summary>
        private void DoBackButton()
        {
            // After going back, the image and text are refreshed so they show the port the
            // calibrator now reports.
            _cableCalibrator.SetPreviousCalibration();
            UpdateImageAndStrings();
        }

        /// <summary>
        /// Handles TCR-PAR-01897, BBIQ cable calibration is initiated from "BBIQ I/O Setup" Dialog Box
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);
            // Each time the dialog opens, the calibration times are reloaded and the calibrator
            // starts again from its first port.
            _viewData.GetCableCalTimes();
            _cableCalibrator.Reset();
            UpdateImageAndStrings();
        }

        /// <summary>
        /// Perform calibration when Next button is clicked
        /// </summary>
        private void DoCalibration()
        {
            // A handler is added on every Next press and removes itself when that calibration
            // completes.
            _cableCalibrator.CalibrationCompleted += new EventHandler<BbiqCalEventArgs>(CableCalibrationCompleted);

            // The calibration runs off the UI thread so the busy indicator can show and the dialog
            // stays responsive.
            Task.Factory.StartNew(() =>
                {
                    ShowPortCalAndBusyIndicator();

                    // Perform calibration on each port one by one
                    _cableCalibrator.PerformCalibration();

                });
        }

        /// <summary>
        /// Close the busy indicator when a port calibration completes and show the port the
        /// calibrator now reports
        /// </summary>
        private void CableCalibrationCompleted(object sender, BbiqCalEventArgs e)
        {
            _cableCalibrator.CalibrationCompleted -= new EventHandler<BbiqCalEventArgs>(CableCalibrationCompleted);
            CloseBusyIndicator();
            UpdateImageAndStrings();
        }

        /// <summary>
        /// Show the port calibration message and bring up "XBusyIndicator" 
        /// to indicate that calibration is in progress
        /// </summary>
        private void ShowPortCalAndBusyIndicator()
        {
            Action action = () =>
            {
                // A new indicator is made for each run, on the dispatcher thread that shows it, and
                // CloseBusyIndicator closes and disposes the one stored here.
                _busyIndicator = new XBusyIndicator();//Ignore whatever is in layout

                LocalStringValueEx calibrationInfo = (LocalStringValueEx)Values[_calInfoKey];
                calibrationInfo.Value = SoftpanelResources.DoingPortCal;
                DialogService.Show(_busyIndicator, null, null, true, Placement.Center);

            };
            // The indicator, Values and the dialog service are UI objects, so this work is
            // marshalled to the dispatcher thread.
            RunOnDispatcherThread(action);
        }

        /// <summary>
        /// Close the "XBusyIndicator" pop-up dialog
        /// </summary>
        private void CloseBusyIndicator()
        {
            Action action = () =>
            {
                _busyIndicator.Close();
                _busyIndicator.Dispose();
            };
            RunOnDispatcherThread(action);
        }
        string _calInfoKey = "CalInfo";
        /// <summary>
        /// Set the current cable calibration image and the instruction strings
        /// </summary>
        private void UpdateImageAndStrings()
        {


            Action action = () =>
            {
                if (_cableCalibrator != null)
                {
                    LocalStringValueEx calInstrPC = Values[_calInstrKey] as LocalStringValueEx;
                    LocalStringValueEx calibrationInfo =  Values[_calInfoKey] as LocalStringValueEx ;


                    // This case only occurs when no instrumentation response calibration has been performed
                    if (_cableCalibrator.CurrentPort == CalPort.Isolation)
                    {
                        calInstrPC.Value = SoftpanelResources.BbiqIsolationCal;
                        CalImage =
                            BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Cal_Isolation);
                        Name.Value = SoftpanelResources.TitleIsolationCal;
                        BackButtonVisible = false;
                    }
                    else
                    {
                        BackButtonVisible = true;
                    }
                    // Only the I, IBar, Q and QBar ports set the image and title here; any other
                    // port keeps the text and image it already had.
                    if (_cableCalibrator.CurrentPort == CalPort.I)
                    {
                        calInstrPC.Value = SoftpanelResources.BbiqCableCalIPort;
                        CalImage =
                            BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Cal_I);
                        Name.Value = SoftpanelResources.TitleCableI;
                    }
                    else if (_cableCalibrator.CurrentPort == CalPort.IBar)
                    {
                        calInstrPC.Value = SoftpanelResources.BbiqCableCalIBarPort;
                        CalImage =
                            BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Cal_IBar);
                        Name.Value = SoftpanelResources.TitleCableIBar;
                    }
                    else if (_cableCalibrator.CurrentPort == CalPort.Q)
                    {
                        calInstrPC.Value = SoftpanelResources.BbiqCableCalQPort;
                        CalImage =
                            BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Cal_Q);
                        Name.Value = SoftpanelResources.TitleCableQ;
                    }
                    else if (_cableCalibrator.CurrentPort == CalPort.QBar)
                    {
                        calInstrPC.Value = SoftpanelResources.BbiqCableCalQBarPort;
                        CalImage =
                            BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Cal_QBar);
                        Name.Value = SoftpanelResources.TitleCableQBar;
                    }

                    // The info text is rebuilt from the base note each time, so the guide text is
                    // not added twice.
                    calibrationInfo.Value = SoftpanelResources.LED_Note_PriorState;
                    calibrationInfo.Value += ButtonGuideString(_cableCalibrator.CurrentPort);
                }

                _viewData.GetCableCalTimes();
                
                // CalImage and BackButtonVisible are plain properties that raise no change notice,
                // so the bindings are told to refresh here.
                NotifyOfPropertyChange("CalImage");
                NotifyOfPropertyChange("BackButtonVisible");
                NotifyOfPropertyChange("CalibrationTable");
            };
            RunOnDispatcherThread(action);
        }

        /// <summary>
        /// The action runs at once on the UI thread; from any other thread Invoke blocks until the
        /// UI thread has run it.
        /// </summary>
        private void RunOnDispatcherThread(Action action)
        {
            if (Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                Dispatcher.Invoke(action);
            }
        }

        // Get Instruction of Softkeys
        private string ButtonGuideString(Agilent.SA.Application.CalPort port)
        {
            string instr = "\n\n" + SoftpanelResources.Press + "\n";

            if (port != CalPort.Isolation)
            {
                instr += "\t" + SoftpanelResources.BackInstructions + "\n";
            }

            if (port != CalPort.QBar)
            {
                instr += "\t" + SoftpanelResources.NextInstructions + "\n";
            }
            else
            {
                instr += "\t" + SoftpanelResources.CompleteInstructions + "\n";
            }

            instr += "\t" + SoftpanelResources.CloseInstructions;

            return instr;
        }

        #endregion  
    }
}
