/*
 * Assembles the Input/Output panel's view data and supplies the shared Input/Output preset action
 * with undo support. InputOutputViewData builds one child view data per panel section from the
 * same measurement and info, registers each in ViewDataCollection and exposes it through a
 * property; two sections depend on a license or a registered instrument service.
 * InputOutputPresetViewData, the base of several sections, adds a preset button that warns the
 * user first. On a thread pool thread it then saves the instrument state to a temporary file and
 * presets the instrument through the undo/redo manager, so an undo can recall that file.
 */
using System;
using System.IO;
using System.Threading;

using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Utils;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Types;

using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    internal class InputOutputViewData : ViewData
    {
        public InputOutputViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            InputRf = new InputRfViewData(meas, info, ServiceContext);
            ViewDataCollection.Add(InputRf);

            InputIq = new InputIqViewData(meas, info, ServiceContext);
            ViewDataCollection.Add(InputIq);

            ExternalGain = new ExternalGainViewData(meas, info, ServiceContext);
            ViewDataCollection.Add(ExternalGain);

            Source = new DataSourceViewData(meas, info, serviceContext);
            ViewDataCollection.Add(Source);

            FreqRef = new FreqRefViewData(meas, info, serviceContext);
            ViewDataCollection.Add(FreqRef);

            Output = new OutputViewData(meas, info, serviceContext);
            ViewDataCollection.Add(Output);

            TriggerOutput = new TriggerOutputViewData(meas, info, serviceContext);
            ViewDataCollection.Add(TriggerOutput);

            IqSetup = new IQSetupViewData(meas, info, serviceContext);
            ViewDataCollection.Add(IqSetup);

            Corrections = new CorrectionsViewData(meas, info, serviceContext);
            ViewDataCollection.Add(Corrections);

            InputExt = new InputExtViewData(meas, info, ServiceContext);
            ViewDataCollection.Add(InputExt);

            InputExtMixerSetupPage = new InputExtMixerSetupPageViewData(meas, info, ServiceContext);
            ViewDataCollection.Add(InputExtMixerSetupPage);

            // AuxIO is built only with the LISN license, and InternalSourceSet only when an
            // internal source service is registered. Otherwise those properties stay null, so
            // callers must check them.
            if (LicenseUtil.IsFeatureLicensed("LISNLicense"))
            {
                AuxIO = new AuxIOViewData(meas, info, ServiceContext);
                ViewDataCollection.Add(AuxIO);
            }

            AudioViewData = new AudioInputViewData(meas, info, ServiceContext);
            ViewDataCollection.Add(AudioViewData);

            var internalSourceService = InstrumentServiceProvider.GetService<IInternalSourceCtrl>();

            if (internalSourceService != null)
            {
                InternalSourceSet = new Common.HkPanel.IO.Source.InternalSourceViewData(meas, info, ServiceContext);
                ViewDataCollection.Add(InternalSourceSet);
            }
        }

        public InputRfViewData InputRf { get; private set; }

        public InputExtViewData InputExt { get; private set; }

        public InputExtMixerSetupPageViewData InputExtMixerSetupPage { get; private set; }

        public InputIqViewData InputIq { get; private set; }

        public ExternalGainViewData ExternalGain { get; private set; }

        public DataSourceViewData Source { get; private set; }

        public FreqRefViewData FreqRef { get; private set; }

        public OutputViewData Output { get; private set; }

        public TriggerOutputViewData TriggerOutput { get; private set; }

        public IQSetupViewData IqSetup { get; private set; }

        public CorrectionsViewData Corrections { get; private set; }

        public CorrectionGroupViewData CorrectionGroup { get; private set; }

        public AuxIOViewData AuxIO { get; private set; }

        public AudioInputViewData AudioViewData { get; private set; }

        public Common.HkPanel.IO.Source.InternalSourceViewData InternalSourceSet { get; private set; }
    }

    internal abstract class InputOutputPresetViewData : ViewData
    {
        protected InputOutputPresetViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context ) : base(meas, info, context)
        {
            var inputOutputPresetValue = new ActionValue("InputOutputPreset")
            {
                LabelFunc = SoftpanelResources.Methods.InputOutputPreset,
                Action = () =>
                {
                    // The warning resource is formatted with a newline as its first argument, and
                    // the confirmation question follows on a line of its own.
                    string message = string.Format(MessageResource.MsgRestoreInputOutputWarn, Environment.NewLine) + Environment.NewLine + MessageResource.MsgAreYouSure;
                    Action presetAction = () =>
                    {
                        // After confirmation the preset is queued to the thread pool, so the
                        // dialog callback returns before the state save and preset finish.
                        ThreadPool.QueueUserWorkItem(obj =>
                        {
                            var ism = InstrumentServiceProvider.GetService<IStateManager>();
                            // When no state manager is registered, recall does nothing.
                            Action recall = () => { if (ism != null) { ism.Preset(PresetType.Instrument); } };

                            // No disk, No need for undo/redo
                            if (LicenseUtil.IsDiskAccessAllowed == false)
                            {
                                recall();
                                return;
                            }

                            var undoRedoDataManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                            var appContainer = InstrumentServiceProvider.GetService<IApplicationContainer>();
                            var app = appContainer.CurrentApplication as IApplication;
                            // The undo item is built, and its constructor saves the current state,
                            // before TransactChange receives the recall action. The snapshot
                            // therefore holds the state from before this preset.
                            undoRedoDataManager.TransactChange(new IOPresetUndoRedoItem(app, meas as IMeasurement, SoftpanelResources.Methods.InputOutputPreset, recall), recall);
                        }, null);                                       
                    };

                    // The dialog service comes from the view's ServiceContext, and presetAction is
                    // handed to the warning helper rather than run here.
                    WarnBeforeActionPopup.WarnDlgThenAction(context.Get<IDialogService>(), message, presetAction);
                }
            };
            AddValue(inputOutputPresetValue);
        }

        /// <summary>
        /// Undo entry for one preset. It keeps the pre-preset instrument state in a temporary file,
        /// recalls that file on Undo, reruns the preset on Redo and deletes the file when disposed.
        /// </summary>
        private class IOPresetUndoRedoItem : UndoRedoItem
        {
            private Action _presetAction;
            private IApplication _application;
            private string _stateFile;
            public IOPresetUndoRedoItem(IApplication app, IMeasurement meas, Func<string> labelFunc, Action presetAction)
                : base(SoftpanelResources.InputOutputPreset, meas, labelFunc, false)
            {
                _presetAction = presetAction;
                _application = app;

                if (LicenseUtil.IsDiskAccessAllowed)
                {
                    // GetTempFileName creates a unique .tmp file. The state is saved under that
                    // path with .tmp replaced by .state.
                    _stateFile = Path.GetTempFileName().Replace(".tmp", ".state");
                    var stateManager = InstrumentServiceProvider.GetService<IStateManager>();
                    if (stateManager != null)
                    {
                        stateManager.SaveState(_stateFile, FileType.Instrument);
                    }
                }
            }

            /// <summary>
            /// Units passed to this item are dropped; it restores state only from its own file.
            /// </summary>
            public override void Add(IUndoRedoUnit unit) { }

            public override void Undo()
            {
                var ism = InstrumentServiceProvider.GetService<IStateManager>();
                // When disk access was not allowed at construction, there is no file path and Undo
                // does nothing.
                if (ism != null && string.IsNullOrEmpty(_stateFile) == false)
                {
                    ism.RecallState(_stateFile);
                }
            }

            public override void Redo()
            {
                // Redo runs the stored recall action directly on the calling thread, not through
                // the thread pool.
                _presetAction();
            }

            protected override void Dispose(bool disposing)
            {
                // Only a managed dispose removes the state file, so the snapshot lasts until the
                // item is disposed.
                if (disposing && string.IsNullOrEmpty(_stateFile) == false)
                {
                    File.Delete(_stateFile);
                }

                base.Dispose(disposing);
            }
        }
    }
}
