/*
 * Defines the data and view model for the frequency scan's scan settings panel.
 * FscScanPanelViewData registers the panel's values against measurement parameters: three enum
 * selectors, the number of scans, a pause/resume mode with per-option labels, and two zoom actions
 * whose enabled state follows the zoom parameters. FscScanPanelViewModel collects the registered
 * values by name in framework order, then appends a button that opens a scan table dialog and sets
 * the panel caption. Zoom presses are forwarded to immediate-action parameters of the same name,
 * so the zoom itself is carried out by those parameters' callbacks.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using System;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using System.Collections.Generic;
using PresentCommon = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Xsa.Presentation;
using Resx = Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    public class FscScanPanelViewData : ViewData
    {
        public FscScanPanelViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            // Enum selections
            this.AddEnumValue(NameStrings.ScanSequence, typeof(ScanSequence), SoftpanelResources.Methods.ScanSequence);
            this.AddEnumValue(NameStrings.ScanType, typeof(ScanType), SoftpanelResources.Methods.ScanType);
            this.AddEnumValue(NameStrings.StepTimeControl, typeof(StepTimeControl) , SoftpanelResources.Methods.StepControl);

            // number of scans
            var nos = new NumericParamValue(this.Data, NameStrings.NumberOfScans) { LabelFunc = SoftpanelResources.Methods.NumberOfScans, LabelNoteFunc = SoftpanelResources.Methods.AvgNumberInBracket };
            AddValue(nos);

            // scan pause and resume
            var pauseResumeLabelProvider = new Dictionary<object, LabelProvider> 
            {   { ScanPauseResume.AtRangeBreak, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.AtRangeBreak } },
                { ScanPauseResume.Immediate, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.Immediate, LabelNoteFunc = PresentCommon.Methods.MetersFreqInBracket } } };
            var spr = new EnumParamValue(this.Data, NameStrings.ScanPauseResume, pauseResumeLabelProvider) { LabelFunc = PresentCommon.Methods.ScanPauseResume, LabelNoteFunc = SoftpanelResources.Methods.ForScanOnly };
            AddValue(spr);

            // zooming at signal of interest/range break
            var signalZoomMax = Data.SafeGet<IBooleanParameter>(NameStrings.SignalAtFullZoom);
            var signalZoomMaxDisabledMsg = new Func<string>(() => ApplicationResourceHelper.GetMessage(Resx.files.Common.CommonResources.STR_D_e_l_t_a__Source_Not_Equal_Zero));
            var zmax = new ActionValue(NameStrings.SelectedSignalZoom)
            {
                LabelFunc = SoftpanelResources.Methods.SignalZoom,
                Action = DoSignalZoom,
                Modifier = new ValueModifier<ActionValue>(av => av.IsReadOnly = signalZoomMax.Value, new object[] { signalZoomMax }),
                DisabledMessageFunc = signalZoomMaxDisabledMsg,
            };
            AddValue(zmax);
            // Zoom out is read-only while this count is zero, which matches the not-zoomed-in
            // message shown while it is disabled. Any nonzero count, for example 2, enables it.
            var signalZoom = Data.SafeGet<IIntParameter>(NameStrings.SignalZoomNum);
            var signalZoomDisabledMsg = new Func<string>(() => ApplicationResourceHelper.GetMessage(Resx.files.Common.CommonResources.STR_Signal_Not_Zoomed_In));
            var dzout = new ActionValue(NameStrings.SignalZoomOut)
            {
                LabelFunc = SoftpanelResources.Methods.ZoomOut,
                Action = DoSignalZoomOut,
                Modifier = new ValueModifier<ActionValue>(av => av.IsReadOnly = signalZoom.Value == 0, new object[] { signalZoom }),
                DisabledMessageFunc = signalZoomDisabledMsg,
            };
            AddValue(dzout);
        }

        /// <summary>
        /// Do a signal zoom of the selected signal of interest.
        /// This is a callback function that is triggered when the corrosponding
        /// values are hit on the GUI.
        /// </summary>
        private void DoSignalZoom()
        {
            // Looks up the immediate action registered under the same name as the button and runs
            // its callback. If either the action or its callback is missing, the press does
            // nothing.
            var imact = Data.SafeGet<ImmediateAction>(NameStrings.SelectedSignalZoom);
            if (imact != null && imact.CallbackDelegate != null)
            {
                imact.CallbackDelegate.DynamicInvoke();
            }
        }

        /// <summary>
        /// Takes a signal zoom out. 
        /// This is a callback function that is triggered when the corrosponding
        /// values are hit on the GUI.
        /// </summary>
        private void DoSignalZoomOut()
        {
            // Does the same forwarding as DoSignalZoom, but through the SignalZoomOut action.
            var imact = Data.SafeGet<ImmediateAction>(NameStrings.SignalZoomOut);
            if (imact != null && imact.CallbackDelegate != null)
            {
                imact.CallbackDelegate.DynamicInvoke();
            }
        }
    }

    /// <summary>
    /// This class defines the view model class for the frequency scan measurement settings panel.
    /// </summary>
    [View(typeof(FscScanPanelView))]
    public class FscScanPanelViewModel : SettingsPanelViewModelEx
    {
        public FscScanPanelViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewdata, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type. A derived panel skips this call and
            // must call Initialize itself.
            if (this.GetType() == typeof(FscScanPanelViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // add those values that can be collected by name, maintaining framework defined order
            ValueUtils.AddValuesByName(this, ViewData);

            // add a scan table value/node
            var scanTable = new ScanTableViewModel(ViewData, this, ViewLocator.CreateChild("ScanTable"), ServiceContext);
            // The scan table button is added after the by-name values, so it follows them. Its
            // lambda opens the single ScanTableViewModel created above.
            var button = new ActionValue("ScanTable")
            {
                LabelFunc = SoftpanelResources.Methods.ScanTable,
                Action = () => NavigationService.OpenDialog(scanTable)
            };
            AddValue(button);
            AddChild(scanTable);

            this.Name.GetFunction = SoftpanelResources.Methods.ScanCaps;
        }
    }
}
