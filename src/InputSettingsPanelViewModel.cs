/*
 * Builds the Input settings panel with one sub-panel per input port. RF is always present, while
 * external mixer, baseband IQ and audio appear only under their IoUtils license flags. Initialize
 * registers a named value slot for each licensed port, and the constructor then fills those slots
 * and appends the same view models to an ordered list exposed as PrimaryInputList. SelectedInput
 * maps the "Input Port" signal-input parameter to one of these sub-panels and back. Each nested
 * port view model copies its values by name from its section of InputOutputViewData, and two of
 * them also own setup dialogs opened through actions.
 */
using System.Collections.Generic;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;

using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// The View attribute ties this view model to InputSettingsPanelView.
    /// </summary>
    [View(typeof(InputSettingsPanelView))]
    internal class InputSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        #region public methods

        public InputSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(InputSettingsPanelViewModel))
            {
                // Initialize must run before the assignments below, because RfInput and the other
                // properties look up slots that only Initialize adds to Values.
                Initialize();
            }

            // The list order (RF, then external mixer, IQ and audio) is the order PrimaryInputList
            // exposes.
            PrimaryInputViewModels = new List<IViewModel>();
            InputOutputViewData ioViewData = (viewData as InputOutputViewData);
            RfInput.Value = new StdSettingsPanelViewModel<RfInputSettingsPanelView>(ioViewData.InputRf, this,
                ViewLocator.CreateChild("RfInputSettings"), ServiceContext);
            AddChild(RfInput.Value);
            PrimaryInputViewModels.Add(RfInput.Value);

            // Each port is created under the same license flag that Initialize used to register
            // its slot, so a slot is only filled when it exists.
            if (IoUtils.ExtMixerIsLicensed)
            {
                ExtMixerInput.Value = new ExtMixerInputSettingsPanelViewModel(ioViewData, this,
                    ViewLocator.CreateChild("ExtMixerInputSettings"), ServiceContext);
                AddChild(ExtMixerInput.Value);
                PrimaryInputViewModels.Add(ExtMixerInput.Value);
            }

            if (IoUtils.BbiqIsLicensed)
            {
                IqInput.Value = new IqInputSettingsPanelViewModel(ioViewData, this,
                    ViewLocator.CreateChild("IqInputSettings"), ServiceContext);
                AddChild(IqInput.Value);
                PrimaryInputViewModels.Add(IqInput.Value);
            }

            if (IoUtils.AudioInputIsLicensed)
            {
                AudioInput.Value = new AudioInputSettingsPanelViewModel(ioViewData, this,
                    ViewLocator.CreateChild("AudioInputSettings"), ServiceContext);
                AddChild(AudioInput.Value);
                PrimaryInputViewModels.Add(AudioInput.Value);
            }
        }

        /// <summary>
        /// Registers the signal-input parameter and the port slots, then the SelectedInput mapping
        /// and the panel title.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            AddParameters();
            // The getter reads PrimaryInputViewModels at call time, so the list being unset while
            // Initialize runs does not matter as long as the value is read after construction.
            AddValue(new TransformedValue<IEnumerable<IViewModel>>("PrimaryInputList")
            {
                GetFunction = () => PrimaryInputViewModels
            });

            AddValue(new ViewModelValue("RfInput"));
            if (IoUtils.ExtMixerIsLicensed)
            {
                AddValue(new ViewModelValue("ExtMixerInput"));
            }

            if (IoUtils.BbiqIsLicensed)
            {
                AddValue(new ViewModelValue("IqInput"));
            }

            if (IoUtils.AudioInputIsLicensed)
            {
                AddValue(new ViewModelValue("AudioInput"));
            }

            AddValue(new TransformedParamValue<IViewModel>(Data, "SelectedInput", "Input Port")
            {
                GetFunction = (param) =>
                {
                    // Any signal-input value without its own case, for example one with no
                    // matching port here, falls back to the RF sub-panel.
                    switch ((SignalInput)param.Value)
                    {
                        case SignalInput.Rf: return RfInput.Value;
                        case SignalInput.ExtMixer: return ExtMixerInput.Value;
                        case SignalInput.BBIq: return IqInput.Value;
                        case SignalInput.Audio: return AudioInput.Value;
                        default: return RfInput.Value;
                    }
                },
                SetFunction = (param, value) =>
                {
                    // A null selection leaves the parameter untouched. The checks are type tests
                    // on four distinct view-model types, so a view model of any other type also
                    // leaves the parameter unchanged.
                    if (value != null)
                    {
                        if (value is StdSettingsPanelViewModel<RfInputSettingsPanelView>) param.Value = SignalInput.Rf;
                        if (value is ExtMixerInputSettingsPanelViewModel) param.Value = SignalInput.ExtMixer;
                        if (value is IqInputSettingsPanelViewModel) param.Value = SignalInput.BBIq;
                        if (value is AudioInputSettingsPanelViewModel) param.Value = SignalInput.Audio;
                    }
                }
            });

            Name.GetFunction = SoftpanelResources.Methods.Input;
        }

        private List<IViewModel> PrimaryInputViewModels { get; set; }

        /// <summary>
        /// Adds the signal-input enum parameter built from Data. It runs before SelectedInput is
        /// registered.
        /// </summary>
        private void AddParameters()
        {
            AddValue(InputOutputUtil.GetSignalInputEnumParamValue(Data));
        }
        #endregion

        #region Value

        /// <summary>
        /// Exposes the licensed port view models as a sequence, taken from PrimaryInputViewModels
        /// each time it is read.
        /// </summary>
        public TransformedValue<IEnumerable<IViewModel>> PrimaryInputList
        {
            get { return Values["PrimaryInputList"] as TransformedValue<IEnumerable<IViewModel>>; }
        }

        public ViewModelValue RfInput
        {
            get { return Values["RfInput"] as ViewModelValue; }
        }

        public ViewModelValue ExtMixerInput
        {
            get { return Values["ExtMixerInput"] as ViewModelValue; }
        }

        public ViewModelValue IqInput
        {
            get { return Values["IqInput"] as ViewModelValue; }
        }

        public ViewModelValue AudioInput
        {
            get { return Values["AudioInput"] as ViewModelValue; }
        }

        /// <summary>
        /// Two-way value that converts between the "Input Port" parameter and the matching port
        /// sub-panel.
        /// </summary>
        public TransformedParamValue<IViewModel> SelectedInput
        {
            get { return Values["SelectedInput"] as TransformedParamValue<IViewModel>; }
        }

        #endregion

        /// <summary>
        /// External mixer port panel. It takes its values by name from the InputExt section and
        /// adds an action that opens the external mixing setup dialog.
        /// </summary>
        [View(typeof(ExtMixerInputSettingsPanelView))]
        internal class ExtMixerInputSettingsPanelViewModel : SettingsPanelViewModelEx
        {
            public ExtMixerInputSettingsPanelViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewLocator,
                ServiceContext serviceContext)
                : base(viewdata, parent, viewLocator, serviceContext)
            {
                if (GetType() == typeof(ExtMixerInputSettingsPanelViewModel))
                {
                    Initialize();
                }

                InputOutputViewData ioViewData = (viewdata as InputOutputViewData);
                // The "as" cast assumes the view data passed in is an InputOutputViewData, since
                // InputExt is read from it without a null check.
                ValueUtils.AddValuesByName(this, ioViewData.InputExt);

                AddParameters();
            }


            private void AddParameters()
            {
                // The dialog is created once per panel, and the action lambda captures it, so
                // every invocation opens this same instance.
                var localExternalMixSetupDlg = new ExternalMixSetupDialogViewModel(ViewData, this, ViewLocator.CreateChild("ExternalMixDialog"), ServiceContext);

                ActionValue ExternalMixSetupDialogAction_Value = new ActionValue("ExternalMixSetupDialogAction", null);
                ExternalMixSetupDialogAction_Value.LabelFunc = SoftpanelResources.Methods.ExternalMixerSetup2Line;
                ExternalMixSetupDialogAction_Value.Action = () =>
                {
                    NavigationService.OpenDialog(localExternalMixSetupDlg);
                };
                AddValue(ExternalMixSetupDialogAction_Value);
                // The dialog is also added as a child, so it belongs to this panel's view-model
                // tree besides being opened from the action.
                AddChild(localExternalMixSetupDlg);
            }




            public ActionValue ExternalMixSetupDialogAction
            {
                get { return Values["ExternalMixSetupDialogAction"] as ActionValue; }
            }
        }

        /// <summary>
        /// Baseband IQ port panel. It takes its values by name from InputIq and adds two actions,
        /// one for the IQ setup dialog and one for cable calibration, each opening a dialog created
        /// once here.
        /// </summary>
        [View(typeof(IqInputSettingsPanelView))]
        internal class IqInputSettingsPanelViewModel : SettingsPanelViewModelEx
        {
            public IqInputSettingsPanelViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                : base(viewdata, parent, viewLocator, serviceContext)
            {
                if (GetType() == typeof(IqInputSettingsPanelViewModel))
                {
                    Initialize();
                }

                InputOutputViewData ioViewData = (viewdata as InputOutputViewData);
                ValueUtils.AddValuesByName(this, ioViewData.InputIq);

                AddParameters();
            }     

            private void AddParameters()
            {
                var iqSetupDialogViewModel = new IQSetupDialogViewModel(ViewData, this,ViewLocator.CreateChild("IQSetupDialog"), ServiceContext);
                var iqSetupDialogAction_Value = new ActionValue("IQSetupDialogAction", null);
                iqSetupDialogAction_Value.LabelFunc = SoftpanelResources.Methods.IQSetupTitle;
                iqSetupDialogAction_Value.Action = () =>
                {
                    NavigationService.OpenDialog(iqSetupDialogViewModel);
                };
                AddValue(iqSetupDialogAction_Value);
                AddChild(iqSetupDialogViewModel);


                // Same pattern as the IQ setup dialog above: create the dialog once, open it from
                // the action, and add it as a child.
                var localCableCalibrateVm = new CableCalibrateViewModel(ViewData, this, ViewLocator.CreateChild("CableCalibrate"), ServiceContext);
                var cableCalibrateAction = new ActionValue("CableCalibrate", null);
                cableCalibrateAction.LabelFunc = SoftpanelResources.Methods.CableCalibrate;
                cableCalibrateAction.Action = () =>
                {
                    NavigationService.OpenDialog(localCableCalibrateVm);
                };
                AddValue(cableCalibrateAction);
                AddChild(localCableCalibrateVm);
            }

            public ActionValue IQSetupDialogAction
            {
                get { return Values["IQSetupDialogAction"] as ActionValue; }
            }

            public ActionValue CableCalibrate
            {
                get { return Values["CableCalibrate"] as ActionValue; }
            }
        }



        /// <summary>
        /// Audio port panel. It only copies values by name from AudioViewData and adds no actions
        /// or dialogs. It is declared public inside an internal class.
        /// </summary>
        [View(typeof(AudioInputSettingsPanelView))]
        public class AudioInputSettingsPanelViewModel : SettingsPanelViewModelEx
        {
            public AudioInputSettingsPanelViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                : base(viewdata, parent, viewLocator, serviceContext)
            {
                if (GetType() == typeof(AudioInputSettingsPanelViewModel))
                {
                    Initialize();
                }

                InputOutputViewData ioViewData = (viewdata as InputOutputViewData);
                ValueUtils.AddValuesByName(this, ioViewData.AudioViewData);
            }
        }
    }
}
