/*
 * Builds the measurement tab of the noise figure DUT setup dialog, fixing the shared diagram to
 * measurement mode so the loss, DUT and DUT LO parts show. After the base setup it sets the tab
 * title and adds values named by the view data. It then adds computed values for the system
 * downconverter frequency fields, the frequency diagram, the DUT port labels and the RF, IF and LO
 * eye markers. Each of these is recomputed from the parameters passed to it.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [Keysight.XFramework.Presentation.View(typeof(MeasTabDialogView))]
    public class MeasTabDialogViewModel : DutSetupTabDialogViewModelBase
    {
        #region Properties
        public ComputedValue<bool> SysDownconvFreqsVisible => (ComputedValue<bool>) Values["SysDownconvFreqsVisible"];

        public ComputedValue<string> DutInputLabel => (ComputedValue<string>) Values["DutInputLabel"];
        public LocalStringValue DutOutputLabel => (LocalStringValue) Values["DutOutputLabel"];
        public LocalStringValue DutLOLabel => (LocalStringValue) Values["DutLOLabel"];

        public LocalStringValue SysLOLabel => (LocalStringValue) Values["SysLOLabel"];
        public LocalStringValue SysIFLabel => (LocalStringValue) Values["SysIFLabel"];

        // Frequency diagram values
        public ComputedValue<bool> FreqDiagramVisible => (ComputedValue<bool>) Values["FreqDiagramVisible"];
        public ComputedValue<double> FreqDiagramLOFixed => (ComputedValue<double>) Values["FreqDiagramLOFixed"];
        public ComputedValue<double> FreqDiagramLOStart => (ComputedValue<double>) Values["FreqDiagramLOStart"];
        public ComputedValue<double> FreqDiagramLOStop => (ComputedValue<double>) Values["FreqDiagramLOStop"];
        public ComputedValue<double> FreqDiagramIFFixed => (ComputedValue<double>) Values["FreqDiagramIFFixed"];
        public ComputedValue<double> FreqDiagramIFStart => (ComputedValue<double>) Values["FreqDiagramIFStart"];
        public ComputedValue<double> FreqDiagramIFStop => (ComputedValue<double>) Values["FreqDiagramIFStop"];
        public ComputedValue<double> FreqDiagramRFFixed => (ComputedValue<double>) Values["FreqDiagramRFFixed"];
        public ComputedValue<double> FreqDiagramRFStart => (ComputedValue<double>) Values["FreqDiagramRFStart"];
        public ComputedValue<double> FreqDiagramRFStop => (ComputedValue<double>) Values["FreqDiagramRFStop"];
        public ComputedValue<bool> IsFixedLO => (ComputedValue<bool>) Values["IsFixedLO"];
        public ComputedValue<bool> IsFixedMode => (ComputedValue<bool>) Values["IsFixedMode"];

        /// <summary>
        /// These overrides switch every base visibility rule into measurement mode, showing loss,
        /// DUT and DUT LO parts.
        /// </summary>
        protected override bool IsMeasDiagram => true;
        protected override bool IsCalDiagram => false;

        // Eye parameters:
        public ComputedValue<bool> ShowRFEye => (ComputedValue<bool>) Values["ShowRFEye"];
        public ComputedValue<bool> ShowIFEye => (ComputedValue<bool>) Values["ShowIFEye"];
        public ComputedValue<bool> ShowLOEye => (ComputedValue<bool>) Values["ShowLOEye"];
        #endregion

        #region Constructors
        public MeasTabDialogViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.IViewModel parent,
            Keysight.XFramework.Common.Locator viewLocator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when this class is the most derived type, so the base and
            // this class do not both run the chain.
            if (this.GetType() == typeof(MeasTabDialogViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Initialization
        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Measurement;
            ValueUtils.AddValuesByName(this, ViewData, null, null);
            AddSysDownconvFreqsVisible();
            AddFreqDiagramVisible();
            AddLabels();
            AddEyeValues();
        }

        private void AddLabels()
        {
            // Both sideband parameters are read by name and passed as dependencies, so the input
            // label updates when either one changes.
            var downconvSideband = Data.SafeGet<IEnumParameter>("DownconvSideband");
            var sysDownconvSideband = Data.SafeGet<IEnumParameter>("SystDownConvSideband");
            // Picks the lower-sideband RF label in two cases: a mixer DUT set to lower sideband,
            // or the system downconverter on with its sideband Lower; otherwise it uses the plain
            // RF label. For example, an amplifier DUT with the downconverter on and its sideband
            // Lower yields DutInputRFLSB, while the same setup with the downconverter off yields
            // DutInputRF.
            AddValue(new ComputedValue<string>(Data, "DutInputLabel", true, downconvSideband,
                sysDownconvSideband,
                _dut, _sysDownconv)
            {
                GetFunction = () =>
                    ((DUTTypes) _dut.Value == DUTTypes.Mixer && (SideBandTypes) downconvSideband.Value == SideBandTypes.Lower
                        ? SoftpanelResources.DutInputRFLSB
                        : _sysDownconv.Value && (SideBandTypes) sysDownconvSideband.Value == SideBandTypes.Lower
                            ? SoftpanelResources.DutInputRFLSB
                            : SoftpanelResources.DutInputRF)
            });
            // The remaining labels are fixed resource strings set once; they do not track any
            // parameter.
            AddValue(new LocalStringValue("DutOutputLabel") {Value = SoftpanelResources.DutOutputIF});
            AddValue(new LocalStringValue("DutLOLabel") {Value = SoftpanelResources.DutLO});
            AddValue(new LocalStringValue("SysLOLabel") { Value = SoftpanelResources.SysDownconvLO});
            AddValue(new LocalStringValue("SysIFLabel") { Value = SoftpanelResources.SysDownconvIF});
        }

        private void AddEyeValues()
        {
            // All three eye flags compare the same Context parameter against different members, so
            // at most one is true at a time.
            var freqContext = Data.SafeGet<IEnumParameter>("Context");
            AddValue(new ComputedValue<bool>(Data, "ShowRFEye", true, freqContext)
            {
                GetFunction = () =>
                    ((FrequencyContext) freqContext.Value == FrequencyContext.RF)
            });
            AddValue(new ComputedValue<bool>(Data, "ShowIFEye", true, freqContext)
            {
                GetFunction = () =>
                    ((FrequencyContext) freqContext.Value == FrequencyContext.IF)
            });
            AddValue(new ComputedValue<bool>(Data, "ShowLOEye", true, freqContext)
            {
                GetFunction = () =>
                    ((FrequencyContext) freqContext.Value == FrequencyContext.LO)
            });
        }

        private void AddSysDownconvFreqsVisible()
        {
            // Mirrors the downconverter toggle, so the system downconverter frequency fields show
            // only while it is on.
            AddValue(new ComputedValue<bool>(Data, "SysDownconvFreqsVisible", true, _sysDownconv)
            {
                GetFunction = () => _sysDownconv.Value
            });
        }

        private void AddFreqDiagramVisible()
        {
            // The frequency diagram shows for the Mixer and WidebandReceiver DUT types only and
            // stays hidden for any other type, such as Amplifier.
            AddValue(new ComputedValue<bool>(Data, "FreqDiagramVisible", true, _dut)
            {
                GetFunction = () => ((DUTTypes) _dut.Value == DUTTypes.Mixer) || ((DUTTypes) _dut.Value == DUTTypes.WidebandReceiver)
            });
        }
        #endregion
    }
}
