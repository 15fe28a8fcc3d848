/*
 * Shares the model behind the DUT setup block diagrams on the noise figure measurement and
 * calibration tabs. Initialize reads the DUT type, system downconverter and USB preamp parameters
 * and builds a dictionary of named diagram blocks. It then adds computed values and dependency
 * actions that re-evaluate when those parameters change, setting block visibility, connector
 * visibility and the DUT block label. Subclasses pick their diagram by overriding IsMeasDiagram
 * and IsCalDiagram. Every visibility rule reads these flags, so the same wiring shows
 * measurement-only parts on one tab and calibration-only parts on the other.
 */
using System.Collections.Generic;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
namespace Xsa.Presentation.NoiseFigure
{
    public class DutSetupTabDialogViewModelBase : DialogPageViewModelEx
    {
        #region Properties
        // Parameters:
        protected IEnumParameter _dut;
        /// <summary>
        /// These two toggles, like _dut, are fetched in Initialize and stay null until then; each
        /// connector and block visibility rule reads them when it evaluates.
        /// </summary>
        protected IBooleanParameter _sysDownconv;
        protected IBooleanParameter _usbPreamp;
        /// <summary>
        /// Diagram blocks are keyed by BlockNames and replaced with a new dictionary each time
        /// CreateBlocks runs. The dependency actions index this dictionary, so a key missing here
        /// throws KeyNotFoundException when they run.
        /// </summary>
        public Dictionary <string, DutSetupBlock> DutSetupBlocks { get; private set; }

        /// <summary>
        /// Both flags are false here, so a plain base instance hides every part gated on either
        /// one.
        /// </summary>
        protected virtual bool IsMeasDiagram => false;

        protected virtual bool IsCalDiagram => false;
        #endregion

        #region View Values
        // Visiblity of the diagrams
        public LocalBoolValue MeasDiagramVisible => (LocalBoolValue) Values["MeasDiagramVisible"];

        public LocalBoolValue CalDiagramVisible => (LocalBoolValue) Values["CalDiagramVisible"];
        // Value for the visibility of LO to SYS DC button
        public BooleanParamValue LoToSysDownconvVisiable => (BooleanParamValue) Values["SysDownConv"];

        // Value for the visibility of USB PA to SA button
        public BooleanParamValue UsbPaToSaVisible => (BooleanParamValue) Values["External Usb Preamp Connected"];

        // Connectors that are visible if downconv toggle is false and usb pre is false
        public ComputedValue<bool> LoToDutVisible => (ComputedValue<bool>) Values["DutLOVisible"];
        public ComputedValue<bool> LossToSaVisible => (ComputedValue<bool>) Values["LossToSaVisible"];

        // Connectors visible when downconv toggle is false and usb pre is true
        public ComputedValue<bool> LossToUsbPaVisible => (ComputedValue<bool>) Values["LossToUsbPaVisible"];

        // Connectors that are visible when downconv toggle is true
        public ComputedValue<bool> LossToSysDownconvVisible => (ComputedValue<bool>) Values["LossToSysDownconvVisible"];

        public ComputedValue<bool> SysToUsbPaVisible => (ComputedValue<bool>) Values["SysToUsbPaVisible"];
        public ComputedValue<bool> SysToSaVisible => (ComputedValue<bool>) Values["SysToSaVisible"];

        // Connectors that are visible if downconv toggle is false and usb pre is false
        public ComputedValue<bool> NsToSaVisible => (ComputedValue<bool>) Values["NsToSaVisible"];

        // Connectors visible when downconv toggle is false and usb pre is true
        public ComputedValue<bool> NsToUsbPaVisible => (ComputedValue<bool>) Values["NsToUsbPaVisible"];

        // Connectors that are visible when downconv toggle is true
        public ComputedValue<bool> NsToSysDownconvVisible => (ComputedValue<bool>) Values["NsToSysDownconvVisible"];
        #endregion

        #region Constructors
        public DutSetupTabDialogViewModelBase(IViewDataEx viewData, Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The base runs Initialize itself only when it is the concrete type; subclasses call
            // it through their own Initialize so the chain runs once.
            if (this.GetType() == typeof(DutSetupTabDialogViewModelBase))
            {
                Initialize();
            }
        }
        #endregion

        #region Initialization
        protected void Initialize()
        {
            base.Initialize();

            // The three parameters must be read before anything below is built, because every rule
            // added afterwards closes over these fields.
            _dut = Data.SafeGet<IEnumParameter>("DUT");
            _sysDownconv = Data.SafeGet<IBooleanParameter>("SysDownConv");
            _usbPreamp = Data.SafeGet<IBooleanParameter>("External Usb Preamp Connected");

            // CreateBlocks comes first: the block and label dependency actions index
            // DutSetupBlocks by key and would fail on a missing dictionary or entry.
            CreateBlocks();
            AddBlockVisibleDep();
            AddConnectorsVisible();
            AddDiagramVisible();
            // Relabels the DUT block with the enum name of the DUT type whenever that parameter
            // changes, replacing the fixed Amplifier text set in CreateBlocks.
            AddValue(new DependencyValue(Data, "DutLabelDep", true, _dut)
            {
                ChangedAction = () => { DutSetupBlocks[BlockNames.DUT].Label = ((DUTTypes)_dut.Value).ToString(); }
            });
        }

        protected void CreateBlocks()
        {
            DutSetupBlocks = new Dictionary<string, DutSetupBlock>();
            // Add throws ArgumentException on a duplicate key, so each BlockNames constant used
            // here must be distinct. The two LO blocks carry empty labels.
            DutSetupBlocks.Add(BlockNames.NoiseSource, new DutSetupBlock("NS"));
            DutSetupBlocks.Add(BlockNames.LossBeforeDut, new DutSetupBlock("Loss"));
            DutSetupBlocks.Add(BlockNames.LossAfterDut, new DutSetupBlock("Loss"));
            DutSetupBlocks.Add(BlockNames.SystemDownconv, new DutSetupBlock("Systerm\r\nDownconv"));
            DutSetupBlocks.Add(BlockNames.UsbPreamp, new DutSetupBlock("U7227x"));
            DutSetupBlocks.Add(BlockNames.Analyzer, new DutSetupBlock("Analyzer"));
            DutSetupBlocks.Add(BlockNames.DutLO, new DutSetupBlock(string.Empty));
            DutSetupBlocks.Add(BlockNames.SysDownconvLO, new DutSetupBlock(string.Empty));
            DutSetupBlocks.Add(BlockNames.DUT, new DutSetupBlock("Amplifier"));
        }

        // Diagrams visibility
        private void AddDiagramVisible()
        {
            // These are set once and never recomputed, since IsMeasDiagram and IsCalDiagram are
            // fixed per subclass.
            AddValue(new LocalBoolValue("MeasDiagramVisible"));
            AddValue(new LocalBoolValue("CalDiagramVisible"));
            MeasDiagramVisible.Value = IsMeasDiagram;
            CalDiagramVisible.Value = IsCalDiagram;
        }

        // Connectors visibility
        protected void AddConnectorsVisible()
        {
            // The loss-to-analyzer path shows only on the measurement diagram with neither the
            // downconverter nor the preamp on. For example, downconverter off and preamp on moves
            // the path to LossToUsbPaVisible instead.
            AddValue(new ComputedValue<bool>(Data, "LossToSaVisible", true, _sysDownconv, _usbPreamp)
            {
                GetFunction = () => (!_sysDownconv.Value && !_usbPreamp.Value && IsMeasDiagram)
            });
            AddValue(new ComputedValue<bool>(Data, "LossToUsbPaVisible", true, _sysDownconv, _usbPreamp)
            {
                GetFunction = () => (!_sysDownconv.Value && _usbPreamp.Value && IsMeasDiagram)
            });
            // This depends only on the downconverter toggle: with it on, the loss block feeds the
            // downconverter whatever the preamp state.
            AddValue(new ComputedValue<bool>(Data, "LossToSysDownconvVisible", true, _sysDownconv)
            {
                GetFunction = () => _sysDownconv.Value && IsMeasDiagram
            });
            // These two read neither diagram flag, so the downconverter-to-analyzer and
            // downconverter-to-preamp links appear on both tabs. Exactly one of them is true while
            // the downconverter is on, chosen by the preamp toggle.
            AddValue(new ComputedValue<bool>(Data, "SysToSaVisible", true, _sysDownconv, _usbPreamp)
            {
                GetFunction = () => _sysDownconv.Value && !_usbPreamp.Value
            });
            AddValue(new ComputedValue<bool>(Data, "SysToUsbPaVisible", true, _sysDownconv, _usbPreamp)
            {
                GetFunction = () => _sysDownconv.Value && _usbPreamp.Value
            });
            // Backs UsbPaToSaVisible with the preamp parameter itself, so that button follows the
            // toggle directly.
            AddValue(new BooleanParamValue(Data, "External Usb Preamp Connected", BoolLabelType.OnOff));
            // These are the calibration counterparts of the loss connectors: the noise source
            // feeds the analyzer, the preamp or the downconverter by the same toggle rules, gated
            // on IsCalDiagram. For example, downconverter off and preamp on, on the calibration
            // tab, gives NsToUsbPaVisible true and the other two false.
            AddValue(new ComputedValue<bool>(Data, "NsToSaVisible", true, _sysDownconv, _usbPreamp)
            {
                GetFunction = () => (!_sysDownconv.Value && !_usbPreamp.Value && IsCalDiagram)
            });
            AddValue(new ComputedValue<bool>(Data, "NsToUsbPaVisible", true, _sysDownconv, _usbPreamp)
            {
                GetFunction = () => (!_sysDownconv.Value && _usbPreamp.Value && IsCalDiagram)
            });
            AddValue(new ComputedValue<bool>(Data, "NsToSysDownconvVisible", true, _sysDownconv, _usbPreamp)
            {
                GetFunction = () => (_sysDownconv.Value && IsCalDiagram)
            });
            // The DUT LO connector shows for any DUT type other than Amplifier, and only on the
            // measurement diagram.
            AddValue(new ComputedValue<bool>(Data, "DutLOVisible", true, _dut)
            {
                GetFunction = () => (DUTTypes) _dut.Value != DUTTypes.Amplifier && IsMeasDiagram
            });
        }

        protected void AddBlockVisibleDep()
        {
            // Sets block visibility whenever any of the three parameters changes. The loss, DUT
            // and DUT LO blocks follow the measurement flag, while the downconverter, its LO and
            // the preamp follow their toggles on both diagrams.
            AddValue(new DependencyValue(Data, "BlockVisibleDep", true, _sysDownconv, _usbPreamp, _dut)
            {
                ChangedAction = () =>
                {
                    DutSetupBlocks[BlockNames.LossAfterDut].IsVisible = IsMeasDiagram;
                    DutSetupBlocks[BlockNames.LossBeforeDut].IsVisible = IsMeasDiagram;
                    DutSetupBlocks[BlockNames.DUT].IsVisible = IsMeasDiagram;
                    DutSetupBlocks[BlockNames.SystemDownconv].IsVisible = _sysDownconv.Value;
                    DutSetupBlocks[BlockNames.UsbPreamp].IsVisible = _usbPreamp.Value;
                    DutSetupBlocks[BlockNames.DutLO].IsVisible = (DUTTypes) _dut.Value != DUTTypes.Amplifier && IsMeasDiagram;
                    DutSetupBlocks[BlockNames.SysDownconvLO].IsVisible = _sysDownconv.Value;
                }
            });
        }
        #endregion
    }
}
