/*
 * Builds block F of the noise figure measurement bar: the system downconverter entries, one
 * readout for the fixed LO or IF frequency, and the USB preamp entries. The constructor caches
 * four downconverter parameters from Data, and the lambdas and GetFreqAnnot read them later, each
 * time a computed value or visibility modifier runs. Entries prepared by the shared
 * measurement-bar view data are added only when a lookup finds them. New computed entries are
 * built over the parameters they read. Initialize adds the downconverter group first, then the
 * frequency readout, then the preamp entries.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [View(typeof(NfigMeasBarBlockFView))]
    internal class NfigMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        /// <summary>
        /// These are cached in the constructor because the visibility modifiers and GetFreqAnnot
        /// read them every time they run, long after construction.
        /// </summary>
        private IBooleanParameter _sysDownconv;
        private IEnumParameter _sysDownconvLoMode;
        private IFrequencyParameter _sysIFFixedFreq;
        private IFrequencyParameter _sysLOFixedFreq;

        public NfigMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            _sysDownconv = Data.SafeGet<IBooleanParameter>("SysDownConv");
            _sysDownconvLoMode = Data.SafeGet<IEnumParameter>(Agilent.SA.Names.NFSysLOFreqMode);
            _sysIFFixedFreq = Data.SafeGet<IFrequencyParameter>("IFFixedFreqSystDownConv");
            _sysLOFixedFreq = Data.SafeGet<IFrequencyParameter>("LOFixedFreqSystDownConv");

            // Initialize runs only when this exact type is being constructed, so a subclass
            // constructor skips it here.
            if (GetType() == typeof(NfigMeasBarBlockFViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize(); // MeasBarBlockViewModel Initialize
            AddSystemDownconverter();
            AddSysDowconvFreqAnnotation();
            AddUsbPreamp();
        }

        private void AddSystemDownconverter()
        {
            var sysDownconv = MeasBarViewData.Values["SysDownConv"];
            if (sysDownconv != null)
            {
                AddValue(sysDownconv);
                var sysDownconvCond = Data.SafeGet<IBooleanParameter>("SysDownConv");
                var sidebandParam = Data.SafeGet<IEnumParameter>("SystDownConvSideband");
                // The text is the sideband enum's name while the downconverter is on, otherwise
                // "Off". It is created only when the shared data has a SysDownConv entry.
                var sysDownconvAnnot = new ComputedValue<string>(Data, "SystemDownconvMeasBarAnnot", true, sidebandParam, sysDownconvCond)
                {
                    LabelFunc = SoftpanelResources.Methods.NoiseFigureSysDownConv,
                    GetFunction = () => sysDownconvCond.Value ? sidebandParam.Value.ToString() : "Off"
                };

                AddValue(sysDownconvAnnot);
            }

            var downconvSideband = MeasBarViewData.Values["SystDownConvSideband"];
            if (downconvSideband != null)
            {
                AddValue(downconvSideband);
            }

            var sysDownConvMode = MeasBarViewData.Values[Agilent.SA.Names.NFSysLOFreqMode];
            if (sysDownConvMode != null)
            {
                AddValue(sysDownConvMode);
            }

            // The fixed IF and fixed LO entries get new labels and a modifier tied to the LO mode.
            // The IF entry shows only in IFMode and the LO entry only in LOMode, so at most one of
            // them is visible at a time.
            NumericParamValue fixIFFreq;
            if (MeasBarViewData.TrySafeGetCopy("IFFixedFreqSystDownConv", out fixIFFreq))
            {
                fixIFFreq.LabelFunc = SoftpanelResources.Methods.IFFixedTitle;
                fixIFFreq.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = (ExtLOMode)_sysDownconvLoMode.Value == ExtLOMode.IFMode, _sysDownconvLoMode, _sysDownconv);
                AddValue(fixIFFreq);
            }
            NumericParamValue fixLOFreq;
            if (MeasBarViewData.TrySafeGetCopy("LOFixedFreqSystDownConv", out fixLOFreq))
            {
                fixLOFreq.LabelFunc = SoftpanelResources.Methods.LOFixedTitle;
                fixLOFreq.Modifier = new ValueModifier<ParamValue>(pv => pv.IsVisible = (ExtLOMode)_sysDownconvLoMode.Value == ExtLOMode.LOMode, _sysDownconvLoMode, _sysDownconv);
                AddValue(fixLOFreq);
            }
        }

        private void AddSysDowconvFreqAnnotation()
        {
            // This readout covers both fixed frequencies. It is visible only while the
            // downconverter is on, and its label follows the LO mode: LOMode gives the LO title
            // and any other mode gives the IF title. GetFreqAnnot supplies the matching value.
            var fixedLOFreqAnnot = new ComputedValue<string>(Data, "SysDownconvFreqAnnotation", true, _sysDownconv, _sysDownconvLoMode, _sysIFFixedFreq, _sysLOFixedFreq)
            {
                LabelFunc = SoftpanelResources.Methods.LOTitle,
                GetFunction = GetFreqAnnot,
                Modifier = new ValueModifier<ComputedValue<string>>((cv) => 
                    {
                        cv.IsVisible = _sysDownconv.Value;
                        if ((ExtLOMode)_sysDownconvLoMode.Value == ExtLOMode.LOMode)
                        {
                            cv.LabelFunc = SoftpanelResources.Methods.LOTitle;
                        }
                        else
                        {
                            cv.LabelFunc = SoftpanelResources.Methods.IFTitle;
                        }
                    }, _sysDownconv, _sysDownconvLoMode)
            };
            AddValue(fixedLOFreqAnnot);
        }

        private void AddUsbPreamp()
        {
            // The model and serial-number entries are created by NfigMeasBarViewData under these
            // keys and are visible only while an external USB preamp is connected. Each is added
            // only when the lookup finds it.
            var usbPreampModel = MeasBarViewData.Values["UsbPAModelAnnot"];
            if (usbPreampModel != null)
            {
                AddValue(usbPreampModel);
            }

            var usbPreampSerialNumber = MeasBarViewData.Values["UsbPASNAnnot"];
            if (usbPreampSerialNumber != null)
            {
                AddValue(usbPreampSerialNumber);
            }
        }

        private string GetFreqAnnot()
        {
            // LOMode formats the LO fixed frequency and any other mode formats the IF fixed
            // frequency. Both use this same format string, with Hz appended.
            const string format = "{0:A8}Hz";
            return (ExtLOMode)_sysDownconvLoMode.Value == ExtLOMode.LOMode ? _sysLOFixedFreq.FormatValue(format) : _sysIFFixedFreq.FormatValue(format);
        }
    }
}
