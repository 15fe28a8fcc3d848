/*
 * Builds the input-related entries of a measurement bar's view data: the signal-input annotation,
 * impedance and I/Q impedance text, coupling, I/Q gain ranges, signal ID, the RF preselector
 * toggle and the RF/IF input-port selector. Each Add method registers values through AddValue and
 * skips that step when the backing parameter field or platform flag is missing, so any annotation
 * property can stay null. The computed annotations take the parameters they depend on as
 * constructor arguments and get their text from the matching Get method. OnInputPortChanged, wired
 * through InputPortDep, then shows or hides those annotations and other registered values
 * according to the selected signal input, null-checking each one.
 */
using Keysight.XFramework;
namespace Xsa.Presentation
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Text;

    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.GpsaEngine;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;

    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Model.Common;
    using Keysight.XFramework.Presentation;

    using Xsa.Presentation.Common;
    using Xsa.Presentation.Utils;

    /// <summary>
    /// The plugin specific ViewData.
    /// </summary>
    public partial class MeasBarViewData : ViewData
    {
        #region AddInput
        /// <summary>
        /// This method adds the InputAnnotation value.
        /// </summary>
        protected void AddInput()
        {
            // Input Annotation is shown only if Input Port is available
            // So if Input Port is not there InputAnnotation will be null
            if (_inputPort != null)
            {
                // The dependency list includes every parameter GetInput reads. _bbiqInput and
                // _rfPreselState may be null, because GetInput falls back to Off and to no
                // preselector for them. GetInput expects _rfSignalInput and _rfInputPort to be
                // non-null whenever _inputPort is set.
                InputAnnotation = new ComputedValue<string>(Data, InputAnnotationKey, true,
                    _inputPort, _rfSignalInput, _rfInputPort, _bbiqInput, _rfPreselState) { LabelFunc = SoftpanelResources.Methods.AnnotBar_Input, GetFunction = GetInput };
                // The computed annotation is registered first, then the settable signal-input enum
                // value, so the bar gets both the text and the control for the same parameter.
                AddValue(InputAnnotation);
                // Added Input Signal Enum Param Value
                AddValue(InputOutputUtil.GetSignalInputEnumParamValue(Data));
            }
        }

        /// <summary>
        /// Maps the selected signal input to annotation text. Ref, Audio and ExtMixer each have a
        /// fixed label, Bbiq is refined by the BBIQ sub-selection, and every other value (RF
        /// included) falls to the default branch, which looks at the RF signal input and port. For
        /// example, input RF with RF signal input RF, port RF2 and preselector on returns
        /// AnnotBar_RF2Presel. Overrides can replace the mapping.
        /// </summary>
        protected virtual string GetInput()
        {
            string retString = string.Empty;
            // isPresel stays false when there is no preselector state parameter, so RF1 and RF2
            // then always show their plain labels.
            bool isPresel = false;
            if (_rfPreselState != null)
            {
                isPresel = _rfPreselState.Value;
            }
            SignalInput inputPort = (SignalInput)_inputPort.Value;
            RfInputPort rfInputPort = (RfInputPort)_rfInputPort.Value;
            RFSignalInput rfSignalInput = (RFSignalInput)_rfSignalInput.Value;
            // A missing BBIQ parameter counts as Off, which lands on the shared IQ text below.
            BbiqSignalInput bbiqInput = _bbiqInput != null ? (BbiqSignalInput)_bbiqInput.Value : BbiqSignalInput.Off;
            switch (inputPort)
            {
                case SignalInput.Ref:
                    retString = SoftpanelResources.AnnotBar_Ref;
                    break;

                case SignalInput.Audio:
                    retString = SoftpanelResources.AnnotBar_Audio;
                    break;

                case SignalInput.Bbiq:
                    switch (bbiqInput)
                    {
                        case BbiqSignalInput.I:
                            retString = SoftpanelResources.AnnotBar_IOnly;
                            break;

                        case BbiqSignalInput.Q:
                            retString = SoftpanelResources.AnnotBar_QOnly;
                            break;

                        case BbiqSignalInput.IQ:
                            retString = SoftpanelResources.AnnotBar_IQ;
                            break;

                        // Off and any unlisted BBIQ value share SoftpanelResources.IQ, not one of
                        // the AnnotBar_ labels used for I, Q and IQ.
                        case BbiqSignalInput.Off:
                        default:
                            retString = SoftpanelResources.IQ;
                            break;
                    }
                    break;

                case SignalInput.ExtMixer:
                    retString = SoftpanelResources.AnnotBar_ExtMixer;
                    break;

                // This branch is reached for SignalInput.RF and for any SignalInput value without
                // its own case above.
                default:
                    if (rfSignalInput == RFSignalInput.RF || rfSignalInput == RFSignalInput.ExternalRF)
                    {
                        // A port with no case here leaves retString empty, so the annotation shows
                        // blank text for it.
                        switch (rfInputPort)
                        {
                            case RfInputPort.RF1:
                                retString = SoftpanelResources.AnnotBar_RF;
                                // The preselector state only changes the label for RF1 and RF2.
                                // The RFIO, IFIO and RFA/RFB ports ignore isPresel.
                                if (isPresel)
                                {
                                    retString = SoftpanelResources.AnnotBar_RFPresel;
                                }
                                break;
                            case RfInputPort.RF2:
                                retString = SoftpanelResources.AnnotBar_RF2;
                                if (isPresel)
                                {
                                    retString = SoftpanelResources.AnnotBar_RF2Presel;
                                }
                                break;
                            case RfInputPort.RFIO1:
                                retString = SoftpanelResources.AnnotBar_RFIO1;
                                break;
                            case RfInputPort.RFIO2:
                                retString = SoftpanelResources.AnnotBar_RFIO2;
                                break;
                            case RfInputPort.RFIOFull:
                                retString = SoftpanelResources.AnnotBar_RFIOFD;
                                break;
                            case RfInputPort.RFIOHalf:
                                retString = SoftpanelResources.AnnotBar_RFIOHD;
                                break;
                            case RfInputPort.IFIO1:
                                retString = SoftpanelResources.AnnotBar_IFIO1;
                                break;
                            case RfInputPort.IFIO2:
                                retString = SoftpanelResources.AnnotBar_IFIO2;
                                break;
                            case RfInputPort.RFA1:
                                retString = SoftpanelResources.AnnotBar_RFA1;
                                break;
                            case RfInputPort.RFA2:
                                retString = SoftpanelResources.AnnotBar_RFA2;
                                break;
                            case RfInputPort.RFA3:
                                retString = SoftpanelResources.AnnotBar_RFA3;
                                break;
                            case RfInputPort.RFB1:
                                retString = SoftpanelResources.AnnotBar_RFB1;
                                break;
                            case RfInputPort.RFB2:
                                retString = SoftpanelResources.AnnotBar_RFB2;
                                break;
                            case RfInputPort.RFB3:
                                retString = SoftpanelResources.AnnotBar_RFB3;
                                break;
                        }
                    }
                    else
                    {
                        // When the RF signal input is neither RF nor ExternalRF, the Ref label is
                        // shown even though the signal input itself is not Ref.
                        retString = SoftpanelResources.AnnotBar_Ref;
                    }
                    break;
            }
            return retString;
        }

        /// <summary>
        /// Set by AddInputPortDep. It holds the dependency that triggers OnInputPortChanged.
        /// </summary>
        protected internal DependencyValue InputPortDep { get; set; }

        protected void AddInputPortDep()
        {
            // The dependency watches _inputPort and runs OnInputPortChanged as its changed action.
            // OnInputPortChanged returns at once when _inputPort or _sigIdState is null, so
            // creating this without them is harmless.
            InputPortDep = new DependencyValue(Data, "InputPortDep", true, _inputPort) { ChangedAction = OnInputPortChanged };
            AddValue(InputPortDep);
        }

        /// <summary>
        /// Sets the visibility of the signal ID, mixer, coupling, impedance, attenuation, preamp,
        /// preselector, BBIQ range and port entries for the selected signal input. Only RF,
        /// ExtMixer and Bbiq have cases. For Ref, Audio or any other value, every visibility keeps
        /// whatever the previous call set. Nothing happens at all when the input port or the signal
        /// ID state parameter is missing.
        /// </summary>
        protected virtual void OnInputPortChanged()
        {
            if (_inputPort == null)
            {
                return;
            }

            if (_sigIdState == null)
            {
                return;
            }

            ParamValue sigId;
            // Each lookup result is null-checked before use below, so a key that was never
            // registered in this view data is skipped instead of failing.
            TrySafeGetValue("SigID", out sigId);
            ParamValue sigIdMode;
            TrySafeGetValue("SigIDMode", out sigIdMode);
            ParamValue extMixBias;
            TrySafeGetValue("ExtMixBias", out extMixBias);
            ParamValue inputCoupling;
            TrySafeGetValue("Input Coupling", out inputCoupling);
            ParamValue inputZCorrection;
            TrySafeGetValue("InputZCorrection", out inputZCorrection);
            ParamValue mechanicalAttenuation;
            TrySafeGetValue("MechanicalAtten", out mechanicalAttenuation);
            ParamValue electricalAttenuation;
            TrySafeGetValue("ElectricalAtten", out electricalAttenuation);
            ParamValue electricalAttenuationState;
            TrySafeGetValue("ElectricalAttenState", out electricalAttenuationState);
            ParamValue internalPreampBand;
            TrySafeGetValue("InternalPreampBand", out internalPreampBand);
            ParamValue microwavePathControl;
            TrySafeGetValue("Microwave Path Control", out microwavePathControl);
            ParamValue preselState = null;
            // The platform table must hold a bool under "RF Preselector Avail". A missing key
            // returns null from the Hashtable, and unboxing that to bool throws.
            var hashtable = this.Data.SafeGet<Hashtable>("PlatformDatabase");
            bool preselAvailable = (bool)hashtable["RF Preselector Avail"];
            // preselState is looked up only when the platform has a preselector and the state
            // parameter exists. Otherwise it stays null and no case below changes its visibility.
            if (_rfPreselState != null && preselAvailable)
            {
                TrySafeGetValue("EMIPreselectorState", out preselState);
            }

            ParamValue rfInputPort;
            TrySafeGetValue("RF Input Port", out rfInputPort);
            switch ((SignalInput)_inputPort.Value)
            {
                // RF shows the RF front-end entries (coupling, impedance, attenuation, preamp,
                // microwave path, source, RF port) and hides signal ID, mixer path and BBIQ
                // ranges. Several entries get their visibility from hardware or licensing checks
                // rather than true. For example, an unlicensed external mixer keeps the bias
                // control hidden even here, and attenuation controls hide when AmplitudePanelUtils
                // reports attenuation unavailable.
                case SignalInput.RF:
                    if (sigId != null)
                        sigId.IsVisible = false;
                    if (sigIdMode != null)
                        sigIdMode.IsVisible = false;
                    if (extMixBias != null)
                        extMixBias.IsVisible = IoUtils.ExtMixerIsLicensed;
                    if (MixerBiasAnnotation != null)
                        MixerBiasAnnotation.IsVisible = false;
                    if (inputCoupling != null)
                        inputCoupling.IsVisible = InputOutputUtil.IsInputCouplingVisible(Data);
                    if (CouplingAnnotation != null)
                        CouplingAnnotation.IsVisible = true;
                    if (inputZCorrection != null)
                        inputZCorrection.IsVisible = true;
                    if (ImpedanceAnnotation != null)
                        ImpedanceAnnotation.IsVisible = true;
                    if (preselState != null)
                        preselState.IsVisible = true;
                    if (BbiqIAndQAnnotation != null)
                        BbiqIAndQAnnotation.IsVisible = false;
                    if (AttenAnnotation != null)
                        AttenAnnotation.IsVisible = true;
                    if (mechanicalAttenuation != null)
                        mechanicalAttenuation.IsVisible = AmplitudePanelUtils.IsAttenuationAvailable(Data);
                    if (electricalAttenuation != null)
                        electricalAttenuation.IsVisible = AmplitudePanelUtils.IsAttenuationAvailable(Data);
                    if (AttenAnnotation != null)
                        AttenAnnotation.IsVisible = true;
                    if (internalPreampBand != null)
                        internalPreampBand.IsVisible = HardwareAvailabilityUtils.IsPreampPresent(Data);
                    if (PreampAnnotation != null)
                        PreampAnnotation.IsVisible = true;
                    if (LNPAnnotation != null)
                        LNPAnnotation.IsVisible = true;
                    if (microwavePathControl != null)
                        microwavePathControl.IsVisible = true;
                    // BBIQ related stuff
                    if (IRangeAnnotation != null)
                        IRangeAnnotation.IsVisible = false;
                    if (QRangeAnnotation != null)
                        QRangeAnnotation.IsVisible = false;
                    if (SourceAnnotation != null)
                        SourceAnnotation.IsVisible = true;
                    if (MixerPathAnnotation != null)
                        MixerPathAnnotation.IsVisible = false;
                    if (rfInputPort != null)
                        rfInputPort.IsVisible = true;
                    break;

                // ExtMixer shows signal ID, bias and mixer path, and hides the whole RF front end,
                // including the RF port selector and the BBIQ entries.
                case SignalInput.ExtMixer:
                    if (sigId != null)
                        sigId.IsVisible = true;
                    if (sigIdMode != null)
                        sigIdMode.IsVisible = true;
                    if (extMixBias != null)
                        extMixBias.IsVisible = true;
                    // The bias annotation follows the current bias state instead of being forced
                    // on. This reads _extMixingBiasState without a null check, so that parameter
                    // must exist whenever MixerBiasAnnotation was created.
                    if (MixerBiasAnnotation != null)
                        MixerBiasAnnotation.IsVisible = _extMixingBiasState.Value;
                    if (inputCoupling != null)
                        inputCoupling.IsVisible = false;
                    if (CouplingAnnotation != null)
                        CouplingAnnotation.IsVisible = false;
                    if (inputZCorrection != null)
                        inputZCorrection.IsVisible = false;
                    if (ImpedanceAnnotation != null)
                        ImpedanceAnnotation.IsVisible = false;
                    if (preselState != null)
                        preselState.IsVisible = false;
                    if (BbiqIAndQAnnotation != null)
                        BbiqIAndQAnnotation.IsVisible = false;
                    if (mechanicalAttenuation != null)
                        mechanicalAttenuation.IsVisible = false;
                    if (electricalAttenuation != null)
                        electricalAttenuation.IsVisible = false;
                    if (AttenAnnotation != null)
                        AttenAnnotation.IsVisible = false;
                    if (internalPreampBand != null)
                        internalPreampBand.IsVisible = false;
                    if (PreampAnnotation != null)
                        PreampAnnotation.IsVisible = false;
                    if (LNPAnnotation != null)
                        LNPAnnotation.IsVisible = false;
                    if (microwavePathControl != null)
                        microwavePathControl.IsVisible = false;
                    // BBIQ related stuff
                    if (IRangeAnnotation != null)
                        IRangeAnnotation.IsVisible = false;
                    if (QRangeAnnotation != null)
                        QRangeAnnotation.IsVisible = false;
                    if (SourceAnnotation != null)
                        SourceAnnotation.IsVisible = false;
                    if (MixerPathAnnotation != null)
                        MixerPathAnnotation.IsVisible = true;
                    if (rfInputPort != null)
                        rfInputPort.IsVisible = false;
                    break;

                case SignalInput.Bbiq:
                    if (sigId != null)
                        sigId.IsVisible = false;
                    if (sigIdMode != null)
                        sigIdMode.IsVisible = false;
                    if (extMixBias != null)
                        extMixBias.IsVisible = false;
                    if (MixerBiasAnnotation != null)
                        MixerBiasAnnotation.IsVisible = false;
                    if (inputCoupling != null)
                        inputCoupling.IsVisible = false;
                    if (CouplingAnnotation != null)
                        CouplingAnnotation.IsVisible = false;
                    if (inputZCorrection != null)
                        inputZCorrection.IsVisible = false;
                    if (ImpedanceAnnotation != null)
                        ImpedanceAnnotation.IsVisible = false;
                    if (preselState != null)
                        preselState.IsVisible = false;
                    if (BbiqIAndQAnnotation != null)
                        BbiqIAndQAnnotation.IsVisible = true;
                    if (mechanicalAttenuation != null)
                        mechanicalAttenuation.IsVisible = false;
                    if (electricalAttenuation != null)
                        electricalAttenuation.IsVisible = false;
                    if (AttenAnnotation != null)
                        AttenAnnotation.IsVisible = false;
                    if (internalPreampBand != null)
                        internalPreampBand.IsVisible = false;
                    if (PreampAnnotation != null)
                        PreampAnnotation.IsVisible = false;
                    if (LNPAnnotation != null)
                        LNPAnnotation.IsVisible = false;
                    if (microwavePathControl != null)
                        microwavePathControl.IsVisible = false;
                    if (IRangeAnnotation != null)
                        IRangeAnnotation.IsVisible = true;
                    if (QRangeAnnotation != null)
                        QRangeAnnotation.IsVisible = true;
                    if (SourceAnnotation != null)
                        SourceAnnotation.IsVisible = false;
                    if (MixerPathAnnotation != null)
                        MixerPathAnnotation.IsVisible = false;
                    if (rfInputPort != null)
                        rfInputPort.IsVisible = false;
                    break;
            }
        }

        /// <summary>
        /// Adds at most one port selector, chosen in priority order: the combined IF/RF list when
        /// IFIO ports act as RFIO, otherwise the IF list when IF I/O exists, otherwise the RF list
        /// only when RF input is visible and _rfInputPort exists. For example, IsIfioAsRfio false
        /// with IFInputOutputAvailable true adds the IF list and never reaches the RF check. Both
        /// keys must hold bools once they are read.
        /// </summary>
        protected void AddRfInputPort()
        {
            var hashtable = this.Data.SafeGet<Hashtable>("PlatformDatabase");
            bool isIfioAsRfio = (bool)hashtable["IsIfioAsRfio"];
            if (isIfioAsRfio)
            {
                AddValue(InputOutputUtil.GetIfRfInputPorts(Data));
            }
            else if((bool)hashtable["IFInputOutputAvailable"])
            {
                AddValue(InputOutputUtil.GetIfInputPorts(Data));
            }
            else if (InputOutputUtil.IsRfInputVisible(Data) && _rfInputPort != null)
            {
                AddValue(InputOutputUtil.GetRfInputPorts(Data));
            }
        }

        /// <summary>
        /// Adds an On/Off toggle labelled with the RF preselector text. The platform must report a
        /// preselector and the state parameter must exist. The same platform key must be a bool
        /// here as in OnInputPortChanged.
        /// </summary>
        protected void AddRfPreselector()
        {
            var hashtable = this.Data.SafeGet<Hashtable>("PlatformDatabase");
            bool preselAvailable = (bool)hashtable["RF Preselector Avail"];
            if (preselAvailable && _rfPreselState != null)
            {
                var preselParamValue = new BooleanParamValue(_rfPreselState) { InitLabelType = BoolLabelType.OnOff, LabelFunc = SoftpanelResources.Methods.AnnotBar_RFPresel };
                AddValue(preselParamValue);
            }
        }

        /// <summary>
        /// Null unless AddImpedance found an impedance parameter. OnInputPortChanged null-checks
        /// it.
        /// </summary>
        protected internal ComputedValue<string> ImpedanceAnnotation { get; set; }

        protected internal ComputedValue<string> BbiqIAndQAnnotation { get; set; }

        protected void AddImpedance()
        {
            if (_impedance != null)
            {
                AddValue(InputOutputUtil.GetImpedance(Data)); //SendUpdates doesn't work, so we have to do this manually
                // GetImpedance reads _bbiqRefImpedance only in the Bbiq case, so that parameter
                // must be non-null when Bbiq can be selected.
                ImpedanceAnnotation = new ComputedValue<string>(Data, ImpedanceAnnotationKey, true, _impedance, _bbiqRefImpedance, _sigIdState) { LabelFunc = SoftpanelResources.Methods.InputZ, GetFunction = GetImpedance };
                AddValue(ImpedanceAnnotation);
            }

            // BBIQ R&D param Impedance
            if (_bbiqInputImpedanceI != null && _bbiqInputImpedanceQ != null)
            {
                // This annotation has no label function, only the text built by GetIAndQImpedance.
                BbiqIAndQAnnotation = new ComputedValue<string>(Data, BbiqIAndQAnnotationKey, true, _bbiqInputImpedanceI, _bbiqInputImpedanceQ) { GetFunction = GetIAndQImpedance };
                AddValue(BbiqIAndQAnnotation);
            }
        }

        /// <summary>
        /// Gets the Input Impedance as a string.
        /// </summary>
        /// <returns>String with the impedance value.</returns>
        protected virtual string GetImpedance()
        {
            string value = string.Empty;
            SignalInput signalInput = (SignalInput)_inputPort.Value;
            switch (signalInput)
            {
                case SignalInput.Bbiq:
                    {
                        string bbiqReference = _bbiqRefImpedance.FormattedValue;
                        value = bbiqReference;
                        break;
                    }

                case SignalInput.ExtMixer:
                    {
                        value = string.Empty;
                        break;
                    }

                default:
                    {
                        InputImpedance inputImpedance = (InputImpedance)_impedance.Value;
                        if (inputImpedance == InputImpedance.Ohm50)
                        {
                            value = "50 Ω";
                        }
                        else if (inputImpedance == InputImpedance.Ohm75)
                        {
                            value = IMPEDANCE_75OHM;
                        }

                        break;
                    }
            }

            return value;
        }

        protected virtual string GetIAndQImpedance()
        {
            // Set default values - this switch statement is really about Bbiq Imp1M,
            // and this value will be used implicitly for other signal input cases.
            BbiqInputImpedance zI = BbiqInputImpedance.Ohm50;
            BbiqInputImpedance zQ = BbiqInputImpedance.Ohm50;

            if (_bbiqInputImpedanceI != null)
            {
                zI = (BbiqInputImpedance)_bbiqInputImpedanceI.Value;
            }

            if (_bbiqInputImpedanceQ != null)
            {
                zQ = (BbiqInputImpedance)_bbiqInputImpedanceQ.Value;
            }

            string dRet = string.Empty;

            // No valid annotation for this signal input
            SignalInput signalInput = (SignalInput)_inputPort.Value;
            if (signalInput == SignalInput.Bbiq)
            {
                 StringBuilder sb = new StringBuilder();
                 sb.Append("I: ");
                 sb.Append(BbiqInputImpedanceText(zI));
                 sb.Append("    Q: ");
                 sb.Append(BbiqInputImpedanceText(zQ));
                 dRet = sb.ToString();
            }

            return dRet;
        }

        /// <summary>
        /// Any value other than Ohm50 or Ohm1M gives empty text, so that side reads just "I: " or
        /// "Q: ".
        /// </summary>
        private string BbiqInputImpedanceText(BbiqInputImpedance z)
        {
            switch (z)
            {
                case BbiqInputImpedance.Ohm50:
                    return "50 Ω";
                case BbiqInputImpedance.Ohm1M:
                    return IMPEDANCE_1MOHM_NO_SPACE;
            }

            return string.Empty;
        }

        protected internal EnumParamValue<BbiqGainRange> IRangeAnnotation { get; set; }

        protected internal EnumParamValue<BbiqGainRange> QRangeAnnotation { get; set; }

        protected virtual void AddIQRange()
        {
            if (_bbiqIRange != null)
            {
                var iRange = new EnumParamValue<BbiqGainRange>(_bbiqIRange, AmplitudeViewValueUtil.GetIQRangeMeasBarEnumLabels(), "IRangeAnnotation") { LabelFunc = SoftpanelResources.Methods.IRange };
                IRangeAnnotation = iRange;
                AddValue(IRangeAnnotation);
            }

            if (_bbiqQRange != null)
            {
                var qRange = new EnumParamValue<BbiqGainRange>(_bbiqQRange, AmplitudeViewValueUtil.GetIQRangeMeasBarEnumLabels(), "QRangeAnnotation") { LabelFunc = SoftpanelResources.Methods.QRange };
                QRangeAnnotation = qRange;
                AddValue(QRangeAnnotation);
            }

            ParamValue value = AmplitudeViewValueUtil.AddIRange(this.Data, ValuesInfo);
            if (value != null)
            {
                AddValue(value);
            }

            value = AmplitudeViewValueUtil.AddQRange(this.Data, ValuesInfo);
            if (value != null)
            {
                AddValue(value);
            }
        }

        /// <summary>
        /// Needs both the signal ID state and the input port. InputExtViewData registers the signal
        /// ID values into this view data, and then the "SigID" entry is styled here.
        /// </summary>
        protected void AddSigId()
        {
            if (_sigIdState != null && _inputPort != null)
            {
                InputExtViewData.AddSignalIdViewValues(this, ValuesInfo);
                // The pattern match skips styling when the entry is not a BooleanParamValue.
                if (this.Values["SigID"] is BooleanParamValue label)
                {
                    // The style is amber while signal ID is on and no style while it is off. The
                    // modifier, tied to _sigIdState, calls RefreshMetadata on the value so the
                    // style can follow the state.
                    label.StyleFunc = () => _sigIdState.Value ? FilledColors.Amber : null;
                    label.Modifier = new ValueModifier<ParamValue>((v) =>
                    {
                        v.RefreshMetadata();
                    }, _sigIdState);
                }
            }
        }

        #endregion AddInput

        #region AddInputCoupling and Impedance

        /// <summary>
        /// Null unless AddInputCoupling found a coupling parameter.
        /// </summary>
        protected internal ComputedValue<string> CouplingAnnotation { get; set; }

        protected void AddInputCoupling()
        {
            if (_inputCoupling != null)
            {
                // SA has minor acquistion optimizations for AC coupling
                // So need to assures optimization flags are updated. 
                AddValue(InputOutputUtil.GetInputCoupling(Data)); //SendUpdates doesn't work, so we have to do this manually
                // The style is amber for DC coupling and none otherwise. The modifier tied to
                // _inputCoupling refreshes the value's metadata so that style can follow a
                // coupling change.
                ComputedValue<string> value = new ComputedValue<string>(Data, CouplingAnnotationKey, true, _inputCoupling, _extMixingBias, _extMixingBiasState)
                { GetFunction = GetCoupling, LabelFunc = SoftpanelResources.Methods.AnnotBar_Coupling,
                    StyleFunc = () => ((InputCoupling)_inputCoupling.Value == InputCoupling.DC ? FilledColors.Amber : null),
                    Modifier = new ValueModifier<ComputedValue<string>>((v) =>
                    {
                        v.RefreshMetadata();
                    }, _inputCoupling) };
                CouplingAnnotation = value;
                AddValue(CouplingAnnotation);
            }
        }

        /// <summary>
        /// This method returns Coupling annotation.
        /// </summary>
        /// <returns>Coupling annotation text</returns>
        protected virtual string GetCoupling()
        {
            InputCoupling inputCoupling = (InputCoupling)_inputCoupling.Value;
            SignalInput signalInput = (SignalInput)_inputPort.Value;
            string annotValue = string.Empty;
            if (signalInput.Equals(SignalInput.RF))
            {
                if (inputCoupling == InputCoupling.DC)
                {
                    annotValue = SoftpanelResources.AnnotBar_DC;
                }
                else
                {
                    annotValue = SoftpanelResources.AnnotBar_AC;
                }
            }
            return annotValue;
        }
        #endregion
    }
}
