using Agilent.SA.Instrument.Shared.Utils;
using System;
using System.Windows.Media.Imaging;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Windows;
using System.Windows.Markup;
using System.Threading.Tasks;
using Agilent.SA.Vsa;
using System.Windows.Threading;

namespace Xsa.Presentation
{
    [View(typeof(CalibrateProbeDialogView))]
    internal abstract class CalibrateProbeDialogViewModel : DialogPageViewModelEx
    {
        protected ProbeCalViewData _viewData;
        protected BbiqProbeCalibrator _probeCalibrator;
        protected ProbeShowAdapterViewModel _showAdapter;
        /// <summary>
        /// A new indicator is made for each calibration step and closed when that step completes.
        /// </summary>
        private XBusyIndicator _busyIndicator;    

        /// <summary>
        /// Return the LocalDataTable containing probe calibration parameters.
        /// </summary>
        public LocalDataTable ProbeCalTable
        {
            get { return Values["ProbeCalTable"] as LocalDataTable; }            
        }

        /// <summary>
        /// Return the BitmapImage used to display the image for a particular port
        /// </summary>
        public BitmapImage ProbeCalImage
        {
            get;
            set;
        }

        /// <summary>
        /// Visible state of the Back button
        /// </summary>
        public bool BackButtonVisible
        {
            get;
            private set;
        }

        /// <summary>
        /// Visible state of the Show Adapter button
        /// </summary>
        public bool AdapterButtonVisible
        {
            get;
            private set;
        }

        /// <summary>
        /// Key for text used to describe the prior state
        /// </summary>
        private string _probeInfoKey = "ProbeCalInfo";

        /// <summary>
        /// Key for the text about the calibration being performed.
        /// </summary>
        private string _probeInstrKey = "ProbeCalInstr";

        public CalibrateProbeDialogViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewlocator, ServiceContext serviceContext)
            : base(viewdata, parent, viewlocator, serviceContext)
        {
            if (GetType() == typeof(CalibrateProbeDialogViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Call the calibrator to perform the port calibaration.
        /// </summary>
        protected void DoCalibration()
        {    
            _probeCalibrator.CalibrationCompleted += ProbeCalibrationCompleted;

            // Task.Factory added to make the UI work better during the cal.  
            var task = Task.Factory.StartNew(() =>
                                             {
                                                 ShowPortCalAndBusyIndicator();
                                                 _probeCalibrator.PerformCalibration();
                                             });
        }

        /// <summary>
        /// Handle the probe calibration completed event.
        /// This is where a user can tell if the probe calibration step has successfully completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ProbeCalibrationCompleted(object sender, BbiqCalEventArgs e)
        {
            // Unsubscribed on every completion so the next Next press starts with a fresh
            // subscription.
            _probeCalibrator.CalibrationCompleted -= ProbeCalibrationCompleted;
            CloseBusyIndicator();

            // When the last step is done, the page returns to the parent settings page. Otherwise
            // it shows the next step's image and text.
            if (e.AllCalsFinished == true)
            {
                SwitchPage(Parent);
            }
            else{
                UpdateImageAndStrings();
            }
        }

        /// <summary>
        /// Add buttons we'll need on the right side.
        /// </summary>
        protected void AddButtons()
        {
            var backvalue = new ActionValue("Back")
            {
                LabelFunc = SoftpanelResources.Methods.Back,
                Action = () =>
                {
                    // Moves the calibrator one step back without measuring, then redraws that
                    // step.
                    _probeCalibrator.SetPreviousCalibration();
                    UpdateImageAndStrings();
                }
            };
            AddValue(backvalue);

            var nextvalue = new ActionValue("Next")
            {
                LabelFunc = SoftpanelResources.Methods.Next,
                Action = DoCalibration
            };
            AddValue(nextvalue);

            // Only the two known derived types get an adapter page. Any other type leaves
            // _showAdapter null.
            if (GetType() == typeof(CalibrateIProbeDialogViewModel))
                _showAdapter = new IProbeShowAdapterViewModel(ViewData, this, ViewLocator.CreateChild("IProbeShowAdapterDialog", LocatorTokenFlags.None), ServiceContext);
            else if (GetType() == typeof(CalibrateQProbeDialogViewModel))
                _showAdapter = new QProbeShowAdapterViewModel(ViewData, this, ViewLocator.CreateChild("QProbeShowAdapterDialog", LocatorTokenFlags.None), ServiceContext);
            
            var showAdaptervalue = new ActionValue("ShowAdapter")
            {
                LabelFunc = SoftpanelResources.Methods.ShowAdapter,
                Action = () =>
                {
                    SwitchPage(_showAdapter);
                }
            };
            AddValue(showAdaptervalue);
        }

        protected override void Activated(object view)
        {
            base.Activated(view);

            // Update polling of the CalTime values in Data so that the UI will reflect the newest values.
            _viewData.GetProbeCalTimes();

            // Each time the page is shown, the guide starts again at the calibrator's first step.
            _probeCalibrator.Reset();

            // Reads the instruction and info values, so AddCalInstructions must have run first.
            UpdateImageAndStrings();
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);
            // The adapter page is created here rather than added as a child, so this page disposes
            // it.
            if (_showAdapter != null)
                _showAdapter.Dispose();
        }

        /// <summary>
        /// Add the static instructions that are based on which measurment we're using.
        /// </summary>
        protected void AddCalInstructions()
        {
            // Both strings are only placeholders until UpdateImageAndStrings replaces them for the
            // current port.
            var calValue = new LocalStringValueEx(_probeInstrKey) { Value = SoftpanelResources.BbiqIsolationCal };
            AddValue(calValue);
            var infoValue = new LocalStringValueEx(_probeInfoKey) { Value = SoftpanelResources.LED_Note_PriorState };
            AddValue(infoValue);
        }

        /// <summary>
        /// Function to show the "performing probe cal" message.
        /// The probe calibration can take a few seconds and the busy indicator is needed for visual feedback.
        /// We have to run this on the UI thread for it to appear immediately
        /// </summary>
        protected void ShowPortCalAndBusyIndicator()
        {
            _busyIndicator = new XBusyIndicator();
            var completed = new Action(() =>
            {
                var prompt = Values[_probeInfoKey] as LocalStringValueEx;
                prompt.Value = SoftpanelResources.DoingPortCal;
                // Shown modal and centered; it stays up until CloseBusyIndicator runs.
                DialogService.Show(_busyIndicator, null, null, true, Placement.Center, null, false);
            });
            RunOnDispatcherThread(completed);
        }

        /// <summary>
        /// Close the Busy Indicator
        /// </summary>
        protected void CloseBusyIndicator()
        {
            var closebusy = new Action(() =>
            {
                _busyIndicator.Close();
                _busyIndicator.Dispose();
            });
            RunOnDispatcherThread(closebusy);
        }

        /// <summary>
        /// Wrapper function to run an Action delegate on the UI thread
        /// </summary>
        /// <param name="action">The function you want to run</param>
        /// <remarks>Try to write these without using a closure as they will need a lot
        /// of garbage collection</remarks>
        protected void RunOnDispatcherThread(Action action)
        {
            // Runs inline on the UI thread. From other threads, Dispatcher.Invoke blocks the
            // caller until the action has finished.
            if (Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                Dispatcher.Invoke(action);
            }
        }

        /// <summary>
        /// Update all the strings and the image for port calibrations.
        /// </summary>
        protected void UpdateImageAndStrings()
        {
            var setInstruction = new Action(() =>
            {
                if(_probeCalibrator != null)
                {
                    var instructions = Values[_probeInstrKey] as LocalStringValueEx;
                    var info = Values[_probeInfoKey] as LocalStringValueEx;

                    // Isolation is the first step, so there is nothing to go back to and no
                    // adapter to show.
                    if (_probeCalibrator.CurrentPort == CalPort.Isolation)
                    {
                        instructions.Value = SoftpanelResources.BbiqIsolationCal;
                        ProbeCalImage = BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Cal_Isolation);
                        BackButtonVisible = false;
                        AdapterButtonVisible = false;
                        Name.Value = SoftpanelResources.TitleIsolationCal;
                    }
                    else
                    {
                        BackButtonVisible = true;
                        AdapterButtonVisible = true;
                    }

                    // Active probes get their own images and text, with a separate variant for the
                    // special model. Passive probes share one set.
                    if (_probeCalibrator.CurrentPort == CalPort.IPort)
                    {
                        if (BbiqCalUtils.IsActiveProbe(BbiqProbeCalType.I))
                        {
                            if (BbiqCalUtils.IsSpecialProbeModel(BbiqProbeCalType.I))
                            {
                                instructions.Value = SoftpanelResources.BbiqProbeCalActiveIPort1153;
                                ProbeCalImage = BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Probe_Active_I_1153);
                            }
                            else
                            {
                                instructions.Value = SoftpanelResources.BbiqProbeCalActiveIPort113x;
                                ProbeCalImage = BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Probe_Active_I_113x);
                            }
                        }
                        else
                        {
                            instructions.Value = SoftpanelResources.BbiqProbeCalIPort;
                            ProbeCalImage = BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Probe_Passive_I);
                        }

                        Name.Value = SoftpanelResources.TitleProbeI;
                    }
                    else if (_probeCalibrator.CurrentPort == CalPort.IBarPort)
                    {
                        instructions.Value = SoftpanelResources.BbiqProbeCalIBarPort;
                        ProbeCalImage = BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Probe_Passive_IBar);
                        Name.Value = SoftpanelResources.TitleProbeIBar;
                    }
                    else if (_probeCalibrator.CurrentPort == CalPort.QPort)
                    {
                        if (BbiqCalUtils.IsActiveProbe(BbiqProbeCalType.Q))
                        {
                            if (BbiqCalUtils.IsSpecialProbeModel(BbiqProbeCalType.Q))
                            {
                                instructions.Value = SoftpanelResources.BbiqProbeCalActiveQPort1153;
                                ProbeCalImage = BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Probe_Active_Q_1153);
                            }
                            else
                            {
                                instructions.Value = SoftpanelResources.BbiqProbeCalActiveQPort113x;
                                ProbeCalImage = BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Probe_Active_Q_113x);
                            }
                        }
                        else
                        {
                            instructions.Value = SoftpanelResources.BbiqProbeCalQPort;
                            ProbeCalImage = BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Probe_Passive_Q);
                        }
                        Name.Value = SoftpanelResources.TitleProbeQ;
                    }
                    else if (_probeCalibrator.CurrentPort == CalPort.QBarPort)
                    {
                        instructions.Value = SoftpanelResources.BbiqProbeCalQBarPort;
                        ProbeCalImage = BbiqCalUtils.BitmapToBitmapImage(ImageResources.Bbiq_Probe_Passive_QBar);
                        Name.Value = SoftpanelResources.TitleProbeQBar;
                    }

                    // The info text is rebuilt from scratch so the button guide is not appended
                    // twice.
                    info.Value = SoftpanelResources.LED_Note_PriorState;
                    info.Value += ButtonGuideString(_probeCalibrator.CurrentPort);
                }
                
                // Refreshes the cal times so the table reflects a calibration that just finished.
                _viewData.GetProbeCalTimes();
                // These properties raise no change notice themselves, so the view only updates
                // through these calls.
                NotifyOfPropertyChange("ProbeCalImage");
                NotifyOfPropertyChange("BackButtonVisible");
                NotifyOfPropertyChange("AdapterButtonVisible");
                NotifyOfPropertyChange("ProbeCalTable");
            });
            RunOnDispatcherThread(setInstruction);
        }

        /// <summary>
        /// A helper function that returns strings that tell the user which buttons to press to step to the next probe or calibration state
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        protected string ButtonGuideString(CalPort port)
        {
            string instructions = "\n\n" + SoftpanelResources.Press + "\n";
            if (port != CalPort.Isolation)
            {
                instructions += "\t" + SoftpanelResources.BackInstructions + "\n";
            }

            if (port == CalPort.IPort)
            {
                // A differential probe still has the IBar step to do, so Next continues. A
                // single-ended probe finishes here.
                if (BbiqCalUtils.IsDifferentialProbe(BbiqProbeCalType.I))
                {
                    instructions += "\t" + SoftpanelResources.NextInstructions + "\n";
                }
                else
                {
                    instructions += "\t" + SoftpanelResources.CompleteInstructions + "\n";
                }
            }
            else if (port == CalPort.IBarPort)
            {
                instructions += "\t" + SoftpanelResources.CompleteInstructions + "\n";
            }
            else if (port == CalPort.QPort)
            {
                if (BbiqCalUtils.IsDifferentialProbe(BbiqProbeCalType.Q))
                {
                    instructions += "\t" + SoftpanelResources.NextInstructions + "\n";
                }
                else
                {
                    instructions += "\t" + SoftpanelResources.CompleteInstructions + "\n";
                }
            }
            else if (port == CalPort.QBarPort)
            {
                instructions += "\t" + SoftpanelResources.CompleteInstructions + "\n";
            }
            else
            {
                // Reached for Isolation, which always leads on to a port step.
                instructions += "\t" + SoftpanelResources.NextInstructions + "\n";
            }

            instructions += "\t" + SoftpanelResources.CloseInstructions;
            return instructions;
        }

        /// <summary>
        /// Return our Back action.
        /// </summary>
        public ActionValue Back
        {
            get { return (ActionValue)Values["Back"]; }
        }

        /// <summary>
        /// Return our Next action.
        /// </summary>
        public ActionValue Next
        {
            get { return (ActionValue)Values["Next"]; }
        }

        /// <summary>
        /// Return our ShowAdapter action.
        /// </summary>
        public ActionValue ShowAdapter
        {
            get { return (ActionValue)Values["ShowAdapter"]; }
        }

    }
}
