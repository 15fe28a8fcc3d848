/*
 * Dialog page for basic ARB control of the internal source. It shows the current waveform, read
 * from the controller's data dictionary, and offers an action that opens a child page for choosing
 * a waveform from ARB memory. The child page is built once in Initialize, and the shown waveform
 * text is refreshed from the dictionary each time this page is activated.
 */
using System;
using System.Diagnostics;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.InternalSource;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    [View(typeof(InternalSourceArbBasicControlView))]
    internal class InternalSourceArbBasicControlViewModel : DialogPageViewModelEx
    {
        private InternalSourceCtrl _internalSourceCtrl;

        public InternalSourceArbBasicControlViewModel(IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            :base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(InternalSourceArbBasicControlViewModel))
            {
                Initialize();
            }

            // The name is computed from the resource on each read, while the child page is given a
            // fixed title.
            Name.GetFunction = () => SoftpanelResources.SourceArbBasicControl;
        }

        protected void Initialize() 
        {
            base.Initialize();

            _internalSourceCtrl = InstrumentServiceProvider.GetService<IInternalSourceCtrl>() as InternalSourceCtrl;
            // Without a controller the page gets no waveform value, child page or select action;
            // Activated checks the same null before touching the dictionary.
            if (_internalSourceCtrl == null)
            {
                return;
            }

            // The waveform value exists only when the dictionary has this key, which is why
            // Activated repeats the check before using the ArbWaveform property.
            if (_internalSourceCtrl.DataDictionary.Contains("ArbWaveform"))
                AddValue(new StringParamValue(_internalSourceCtrl.DataDictionary, "ArbWaveform", null)
                    {
                        LabelFunc = SoftpanelResources.Methods.SourceCurrentWaveform
                    });

            // Select Waveform
            AddSelectWaveformConfig();

            ValueUtils.AddValuesByName(this, ViewData);
        }

        private void AddSelectWaveformConfig()
        {
            // Passing SourceArbSelectWaveform as the title puts the child in select mode, so it
            // creates the delete actions and its OK selects the waveform.
            var selectInsertWaveformViewModel = new SelectInsertWaveformViewModel(SoftpanelResources.SourceArbSelectWaveform, ViewData, this, ViewLocator.CreateChild("SelectWaveform"), ServiceContext);
            AddChild(selectInsertWaveformViewModel);

            var sourceArbSelectWaveformAction = new ActionValue("SourceArbSelectWaveformAction", null)
                {
                    LabelFunc = SoftpanelResources.Methods.SourceArbSelectWaveform,
                    Action = () => { SwitchPage(selectInsertWaveformViewModel); }
                };
            AddValue(sourceArbSelectWaveformAction);
        }

        protected override void Activated(object view)
        {
            if (_internalSourceCtrl != null && _internalSourceCtrl.DataDictionary.Contains("ArbWaveform"))
                ArbWaveform.Value = _internalSourceCtrl.DataDictionary["ArbWaveform"].ToString();

            base.Activated(view);
        }

        [DebuggerNonUserCode]
        public StringParamValue ArbWaveform
        {
            get { return (StringParamValue)Values["ArbWaveform"]; }
        }

        [DebuggerNonUserCode]
        public ActionValue SourceArbSelectWaveformAction
        {
            get { return (ActionValue)Values["SourceArbSelectWaveformAction"]; }
        }
    }
}
