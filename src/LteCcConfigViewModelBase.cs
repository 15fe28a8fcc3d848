/*
 * Provides the shared base for the carrier configuration pages. On initialization it reads the
 * current measurement's name, builds a matching trace view model and adds it as a child. Most
 * cases pass the trace a ValuesInfo whose KeyMap ties the trace's value names to measurement
 * parameter names. When the page is activated, the trace area is collapsed for an EVM measurement
 * and restored otherwise, and the view is notified. A static flag lets callers turn off trace
 * creation for every instance at once.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Types;
using Keysight.SA;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Acp;
using Xsa.Presentation.Ccdf;
using Xsa.Presentation.Chp;
using Xsa.Presentation.MonitorSpectrum;
using Xsa.Presentation.Obw;
using Xsa.Presentation.Pvt;
using Xsa.Presentation.Sem;
using Xsa.Presentation.SpuriousEmission;
using Xsa.Presentation.Waveform;
using Agilent.SA.Graph.DrawEngine;
using Keysight.XFramework.Model;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public class LteCcConfigViewModelBase : DialogTablePageViewModel
    {
        /// <summary>
        /// This flag is shared by all instances. While it is true, Initialize returns right after
        /// the base setup, so no trace child is created and TraceResult stays null.
        /// </summary>
        public static bool SuppressAddChildCalls;

        /// <summary>
        /// Height of the trace area bound by the view. It is 250 by default, and Activated sets it
        /// to 0 for EVM measurements.
        /// </summary>
        public int CommonTraceHeight { get; set; }
        /// <summary>
        /// Height of the splitter under the trace area. It is 5 by default and 0 whenever the trace
        /// is hidden.
        /// </summary>
        public int SplitterHeight { get; set; }
        /// <summary>
        /// The trace child that Initialize creates for the current measurement. It stays null for
        /// Modulation Analysis, CEVM, any unlisted measurement name, or when trace creation is
        /// suppressed.
        /// </summary>
        public TraceResultViewModelBase TraceResult { get; set; }

        public LteCcConfigViewModelBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The defaults are set before Initialize, so they hold even before Activated has run.
            CommonTraceHeight = 250;
            SplitterHeight = 5;
            // Only a direct instance of this base starts Initialize here. Derived pages reach this
            // method through their own Initialize chain via base.Initialize.
            if (GetType() == typeof(LteCcConfigViewModelBase))
            {
                Initialize();
            }

        }

        protected void Initialize()
        {
            base.Initialize();

            // This is checked after base.Initialize, so the inherited page setup still runs when
            // trace creation is suppressed.
            if(SuppressAddChildCalls)
            {
                return;
            }

            // One map is shared by the cases that use it; each case adds its own entries. Cases
            // that build their trace without a map leave it empty.
            ValuesInfo valueInfo = new ValuesInfo();

            // The measurement's name picks both the trace view model type and the key map it
            // receives. Every trace created here is added as a child with its menu drop-down
            // hidden.
            switch (ViewData.Measurement.MeasurementInfo.Name)
            {
                case "MON":
                    // The first string of each entry is the trace's value name, the same name
                    // TraceResult.Values is indexed by later. The second string names the
                    // measurement parameter behind it.
                    valueInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency");
                    valueInfo.KeyMap.Add("ViewSpan", "Span");
                    valueInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
                    valueInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
                    valueInfo.KeyMap.Add("YRefPosition", "YRefPosition");
                    valueInfo.KeyMap.Add("Rbw", "Resolution Band Width");
                    valueInfo.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
                    valueInfo.KeyMap.Add("Vbw", "Video Bandwidth");
                    valueInfo.KeyMap.Add("VbwMode", "Video Bandwidth Auto");
                    valueInfo.KeyMap.Add("SweepTime", "Sweep Time");
                    valueInfo.KeyMap.Add("SweepTimeAuto", "Sweep Time Auto");
                    valueInfo.KeyMap.Add("SweepPoints", "Sweep Points");
                    valueInfo.KeyMap.Add("SweepTypeHw", "MeasSweepTypeUI");
                    // The detector and trace update entries come from the monitor spectrum name
                    // constants rather than literal strings.
                    valueInfo.KeyMap.Add("Detector", Agilent.SA.Measurements.MonitorSpectrum.NameStrings.DetectorArray);
                    valueInfo.KeyMap.Add("TraceUpdateArray", Agilent.SA.Measurements.MonitorSpectrum.NameStrings.TraceUpdateArray);
                    valueInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");
                    valueInfo.KeyMap.Add("InputZ", "Impedance");
                    TraceResult = new LteMonTraceResultViewModel(ViewData, valueInfo, this, ViewLocator.CreateChild("TraceResult"), ServiceContext) { IsMenuDropDownVisible = false };
                    AddChild(TraceResult, true, false);
                    break;
                case "WAV":
                    // The waveform trace is built without a key map.
                    TraceResult = new RfEnvelopeTraceResultViewModel(ViewData, this, ViewLocator.CreateChild("TraceResult"), ServiceContext) { IsMenuDropDownVisible = false };
                    AddChild(TraceResult, true, false);
                    break;
                case "PST":
                    valueInfo.KeyMap.Add("GaussianTrace", Agilent.SA.Measurements.Ccdf.NameStrings.GaussTraceVisible);
                    valueInfo.KeyMap.Add("ReferenceTrace", Agilent.SA.Measurements.Ccdf.NameStrings.RefTraceVisible);
                    valueInfo.KeyMap.Add("InfoBW", Agilent.SA.Measurements.Ccdf.NameStrings.InformationBw);
                    valueInfo.KeyMap.Add("XScalePerDiv", Agilent.SA.Measurements.Ccdf.NameStrings.XScalePerDiv);                      
                    TraceResult = new CcdfTraceViewModel(ViewData, valueInfo, this, ViewLocator.CreateChild("TraceResult"), ServiceContext) { IsMenuDropDownVisible = false };
                    AddChild(TraceResult, true, false);
                    break;
                case "PVT":
                    // The power-vs-time trace takes a ready-made burst trace map from PvtUtil
                    // instead of the shared one.
                    ValuesInfo valueInfoPvt = PvtUtil.GetLteTraceValuesInfo(TraceType.Burst);
                    TraceResult = new LteBurstTraceResultViewModel(ViewData, valueInfoPvt, this, ViewLocator.CreateChild("TraceResult"), ServiceContext, SoftpanelResources.Methods.RfEnvelope) { IsMenuDropDownVisible = false };
                    AddChild(TraceResult, true, false);
                    break;
		        case "OBW":
                    valueInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
                    valueInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
                    valueInfo.KeyMap.Add("XStart", "GateViewStartTime");
                    valueInfo.KeyMap.Add("XLength", "GateViewSweepTime");
                    valueInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
                    valueInfo.KeyMap.Add("ViewSpan", "Span");
                    valueInfo.KeyMap.Add("Rbw", "Resolution Band Width");
                    valueInfo.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
                    valueInfo.KeyMap.Add("Vbw", "Video Bandwidth");
                    valueInfo.KeyMap.Add("VbwMode", "Video Bandwidth Auto");
                    valueInfo.KeyMap.Add("SweepTime", "Sweep Time");
                    valueInfo.KeyMap.Add("SweepTimeAuto", "Sweep Time Auto");
                    valueInfo.KeyMap.Add("SweepPoints", "Sweep Points");
                    valueInfo.KeyMap.Add("SweepTypeHw", "MeasSweepTypeUI");
                    valueInfo.KeyMap.Add("Detector", "Detector");
				    valueInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
                    valueInfo.KeyMap.Add("InputZ", "Impedance");
                    valueInfo.KeyMap.Add("YRefPosition", "YRefPosition");
                    valueInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");

                    TraceResult = new ObwTraceViewModel(ViewData, valueInfo, this, ViewLocator.CreateChild("TraceResult"), ServiceContext) { IsMenuDropDownVisible = false };
                    AddChild(TraceResult, true, false);
                    break;
                case "ACP":
                    valueInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
                    valueInfo.KeyMap.Add("ViewSpan", "Span");
                    valueInfo.KeyMap.Add("ReferenceLevel", "YRefValue"); 
                    valueInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
                    valueInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
                    valueInfo.KeyMap.Add("InputZ", "Impedance");
                    // Removing the key first lets it be re-added pointing at McAcpCenterFrequency,
                    // which replaces the center frequency parameter mapped a few lines above.
                    valueInfo.KeyMap.Remove("ViewCenterFreq");
                    valueInfo.KeyMap.Add("ViewCenterFreq", "McAcpCenterFrequency");

                    TraceResult = new AcpTraceViewModel(ViewData, valueInfo, this, ViewLocator.CreateChild("TraceResult"), ServiceContext) { IsMenuDropDownVisible = false };
                    AddChild(TraceResult, true, false);
                    // The center frequency value is then hidden, so the trace's own center
                    // frequency control is not shown for ACP.
                    var centerFrequency = (NumericParamValue)TraceResult.Values["ViewCenterFreq"];
                    centerFrequency.IsVisible = false;
                    break;
                case "SEM":
                    valueInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
                    valueInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
                    valueInfo.KeyMap.Add("YRefPosition", "YRefPosition");
                    // SEM maps its view center and span to parameters with the same names.
                    valueInfo.KeyMap.Add("ViewCenterFreq", "ViewCenterFreq");
                    valueInfo.KeyMap.Add("ViewSpan", "ViewSpan");
				    valueInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
                    valueInfo.KeyMap.Add("InputZ", "Impedance");
                    valueInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");
                    valueInfo.KeyMap.Add("XStart", "GateViewStartTime");
                    valueInfo.KeyMap.Add("XLength", "GateViewSweepTime");

                    TraceResult = new SemTraceViewModel(ViewData, valueInfo, this, ViewLocator.CreateChild("TraceResult"), ServiceContext) { IsMenuDropDownVisible = false };
                    AddChild(TraceResult, true, false);
                    break;
                case "SPUR":
                    // The spurious emission trace covers all ranges and, like the waveform trace,
                    // is built without a key map.
                    TraceResult = new SpurAllRangeTraceViewModel(ViewData, this, ViewLocator.CreateChild("TraceResult"), ServiceContext) { IsMenuDropDownVisible = false };
                    AddChild(TraceResult, true, false);
                    break;
                case "CHP":
                    valueInfo.KeyMap.Add("XStart", "GateViewStartTime");
                    valueInfo.KeyMap.Add("XLength", "GateViewSweepTime");
                    valueInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
                    valueInfo.KeyMap.Add("ViewSpan", "Span");
                    valueInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
                    valueInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
                    valueInfo.KeyMap.Add("Rbw", "Resolution Band Width");
                    valueInfo.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
                    valueInfo.KeyMap.Add("Vbw", "Video Bandwidth");
                    valueInfo.KeyMap.Add("VbwMode", "Video Bandwidth Auto");
                    valueInfo.KeyMap.Add("SweepTime", "Sweep Time");
                    valueInfo.KeyMap.Add("SweepTimeAuto", "Sweep Time Auto");
                    valueInfo.KeyMap.Add("SweepPoints", "Sweep Points");
                    valueInfo.KeyMap.Add("SweepTypeHw", "MeasSweepTypeUI");
                    valueInfo.KeyMap.Add("Detector", "Detector");
                    valueInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
                    valueInfo.KeyMap.Add("InputZ", "Impedance");
                    valueInfo.KeyMap.Add("YRefPosition", "YRefPosition");
                    valueInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");
                    // As with ACP, the center frequency key is re-pointed, here to
                    // McChpCenterFrequency, and the value is hidden. In this case it is hidden
                    // before the trace is added as a child.
                    valueInfo.KeyMap.Remove("ViewCenterFreq");
                    valueInfo.KeyMap.Add("ViewCenterFreq", "McChpCenterFrequency");
                    TraceResult = new LteChpTraceViewModel(ViewData, valueInfo, this, ViewLocator.CreateChild("TraceResult"), ServiceContext) { IsMenuDropDownVisible = false };
                    centerFrequency = (NumericParamValue)TraceResult.Values["ViewCenterFreq"];
                    centerFrequency.IsVisible = false;
                    AddChild(TraceResult, true, false);
                    break;
				// No trace is created for these two measurements, so TraceResult stays null.
				case "Modulation Analysis":
                    break;
                case "CEVM":
                    break;
                   
            }
        }

        /// <summary>
        /// This runs each time the page is shown, so the trace area follows whichever measurement
        /// is current at that moment.
        /// </summary>
        protected override void Activated(object view) 
        {
            base.Activated(view);
            // For an EVM measurement both heights drop to 0, collapsing the trace area and its
            // splitter. Other measurements get 250 and 5 back.
            if (IsEvmMeas())
            {
                CommonTraceHeight = 0;
                SplitterHeight = 0;
            }
            else
            {
                CommonTraceHeight = 250;
                SplitterHeight = 5;
            }

            // These are plain auto-properties that raise no change events themselves. The view
            // only picks up the new heights through these explicit notifications.
            NotifyOfPropertyChange(() => CommonTraceHeight);
            NotifyOfPropertyChange(() => SplitterHeight);
        }

        private bool IsEvmMeas()
        {
            // This is true only when the measurement exposes ILteaMeasurementDisplay and reports
            // itself as current. A measurement without that interface counts as non-EVM.
            var disp = ViewData.Measurement.GetInterface<ILteaMeasurementDisplay>();
            return disp != null && disp.IsCurrentMeas;
        }
    }
}
