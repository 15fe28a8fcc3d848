/*
 * Turns the demodulated bit trace of one WCDMA code channel into a slot-by-slot bit display with a
 * coloured title. Initialize binds the measurement parameters by name and creates the TitleInfo
 * and Slots objects that the view binds to. Refresh reads those parameters, works out the first
 * slot label from the first slot number plus the measurement offset, and hands off to one decoder
 * chosen by the channel type. Each decoder rewrites the title lines and raises a change for
 * TitleInfo, then rebuilds Slots, either through the CdpDemodBitsUtilsWpf helpers or with its own
 * loop, and raises a change for Slots. Initialize must have run before Refresh, because every
 * field Refresh reads is set there.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Cdp
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.CodeDomainWcdma;
    using Agilent.SA.Measurements.DemodMeasUtil;
    using Agilent.SA.Measurements.WcdmaEnums;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.Ccl.Api.UI;

    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System.Windows.Media;

    using SAListValueCcl = Keysight.SA.Data.SAListValue<float>;
    using SAListValueCddCcl = Keysight.SA.Data.SAListValue<double>;

    /// <summary>
    /// View model paired with CdpDemodBitsView. After Initialize, this class never replaces
    /// TitleInfo or Slots; each refresh rewrites the same two objects in place and then raises
    /// change notifications for them.
    /// </summary>
    [View(typeof(CdpDemodBitsView))]
    internal class CdpDemodBitsViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Two title lines. Every decoder fills Line1. Only the DPCH decoder with 8 or 16 pilot
        /// bits fills Line2; all other paths clear it.
        /// </summary>
        public TitleInfo TitleInfo { get; set; }
        /// <summary>
        /// Slots shown by the view, in display order. Each decoder empties and refills it, either
        /// through a CdpDemodBitsUtilsWpf helper or with its own loop.
        /// </summary>
        public SlotContainer Slots { get; set; }
        
        /// <summary>
        /// Channel title texts, one per decoder. The leading and trailing spaces are part of what
        /// is shown. A code label such as "C7(3)" is appended directly after the text.
        /// </summary>
        private const string UpLinkDpdchOrEdpdchOrUnknown = " Up Link DPDCH or E-DPDCH or UNKNOWN ";
        private const string UpLinkEdpdchOrUnknown = " Up Link E-DPDCH or UNKNOWN ";
        private const string UpLinkDpdchOrUnknown = " Up Link DPDCH or UNKNOWN ";
        private const string UpLinkEdpdcch = " Up Link E-DPCCH ";
        private const string DownLinkUnknown = " Down Link UNKNOWN ";
        private const string DownLinkPccpch = " Down Link P-CCPCH ";
        private const string DownLinkCpich = " Down Link CPICH ";
        private const string DownLinkHsscchOrUnknown = " Down Link HS-SCCH or UNKNOWN ";
        private const string DownLinkHspdschQpskOrUnknown = " Down Link HS-PDSCH (QPSK) or UNKNOWN  ";
        private const string DownLinkHspdsch16QamOrUnknown = " Down Link HS-PDSCH (16QAM) or UNKNOWN ";
        private const string DownLinkHspdsch64QamOrUnknown = " Down Link HS-PDSCH (64QAM) or UNKNOWN ";
        /// <summary>
        /// Up-link DPCCH title. Its decoder adds the PILOT, TFCI, FBI and TPC legend after it.
        /// </summary>
        private const string UpLinkDpcch = " Up Link DPCCH ";
        /// <summary>
        /// Legend labels. PILOT is drawn in SkyBlue and TPC in Green, the same colours the DPCCH
        /// and DPCH decoders give to those bit ranges.
        /// </summary>
        private const string Pilot = " PILOT ";
        private const string Tpc = " TPC ";
        private const string UpLinkHsdpcch = " Up Link HS-DPCCH ";
        private const string DownLinkDpch = " Down Link DPCH ";
        /// <summary>
        /// Channel text for the second DPCH title line. It is followed by the same code label as
        /// line one.
        /// </summary>
        private const string OrSccpch = "     or S-CCPCH ";

        /// <summary>
        /// Read only in the default branch of Refresh, to choose between base-station and mobile
        /// decoding of an unrecognised channel type.
        /// </summary>
        private IEnumParameter<Agilent.SA.Types.RadioDevice> _deviceSelection;
        /// <summary>
        /// Demodulated bit trace passed to every decoder. Each element is cast to int and shown as
        /// one bit digit.
        /// </summary>
        private SAListParameter<float> _traceDemodBits;
        /// <summary>
        /// Per-slot HARQ/CQI trace. Only the HS-DPCCH decoder uses it.
        /// </summary>
        private SAListParameter<double> _traceSlotHArqCqi;
        /// <summary>
        /// Timing value shown in the title as tDPCH, tHS-PDSCH or tHS-DPCCH, depending on the
        /// decoder. Most decoders show -999 as "---".
        /// </summary>
        private IIntParameter _sresTDpch;
        /// <summary>
        /// Added to _sresMeasOffset in Refresh to give the label of the first displayed slot.
        /// </summary>
        private IIntParameter _sresFirstSlotNumberCh;
        private IIntParameter _sresMeasOffset;
        /// <summary>
        /// Pilot bit count. It selects the DPCH title layout and bit table, and sets the DPCCH
        /// pilot colour range.
        /// </summary>
        private IIntParameter _sresNumPilotBits;
        /// <summary>
        /// Its value is cast to WcdmaChannelType and chooses which decoder Refresh calls.
        /// </summary>
        private IEnumParameter _sresChannelType;
        /// <summary>
        /// Bound through DicUtil.SafeBind, unlike the other parameters, and passed on as a
        /// DemodModSchemeType.
        /// </summary>
        private IIntParameter _sresModScheme;
        private IIntParameter _sresCodeLevel;
        private IIntParameter _sresCodeNumber;
        private IEnumParameter _sresIqPart;
        /// <summary>
        /// Passed to the decoders as slotLength, so it is the number of slots built into Slots.
        /// </summary>
        private IIntParameter _sresMeasInterval;
        /// <summary>
        /// DPCCH slot format. Together with the pilot bit count, it selects the DPCCH bit table.
        /// </summary>
        private IIntParameter _slotFormat;
        /// <summary>
        /// Chooses bit or hex rendering for the 16QAM and 64QAM HS-PDSCH decoders.
        /// </summary>
        private IEnumParameter _demodBitsFormat;
        /// <summary>
        /// Buffer for the HARQ/CQI trace. It is passed by ref so WcdmaCommonUtil.CopyToArray can
        /// fill or replace it. Its entries are indexed by slot position within the displayed run.
        /// </summary>
        private int[] _hArqCqiTrace;

        public CdpDemodBitsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            this.ResultName = "DemodBits";
            // Initialize runs from this constructor only when the object is exactly this type. A
            // subclass instance skips it here.
            if (this.GetType() == typeof(CdpDemodBitsViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Binds every parameter field by name from Data, creates the title and slot containers,
        /// and hooks the window title and name to the DemodBits resource. Refresh depends on all of
        /// these.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // The radio device parameter is looked up by a literal name, while the others use
            // NameStrings constants.
            this._deviceSelection = Data.SafeGet<IEnumParameter<Agilent.SA.Types.RadioDevice>>("Radio Device");
            this._traceDemodBits = Data.SafeGet<SAListParameter<float>>(NameStrings.TraceDemodBits);
            this._traceSlotHArqCqi = Data.SafeGet<SAListParameter<double>>(NameStrings.TraceSlotHArqCqi);
            this._sresTDpch = Data.SafeGet<IIntParameter>(NameStrings.SresTDpch);
            this._sresFirstSlotNumberCh = Data.SafeGet<IIntParameter>(NameStrings.SresFirstSlotNumberCh);
            this._sresMeasOffset = Data.SafeGet<IIntParameter>(NameStrings.SresMeasOffset);
            this._sresNumPilotBits = Data.SafeGet<IIntParameter>(NameStrings.SresNumPilotBits);
            this._sresChannelType = Data.SafeGet<IEnumParameter>(NameStrings.SresChannelType);
            // The dictionary cast is needed because SafeBind takes an IDictionary and a target
            // type rather than a generic argument.
            this._sresModScheme = ((IIntParameter)DicUtil.SafeBind((System.Collections.IDictionary)Data, NameStrings.SresModScheme, typeof(IIntParameter)));
            this._sresCodeLevel = Data.SafeGet<IIntParameter>(NameStrings.SresCodeLevel);
            this._sresCodeNumber = Data.SafeGet<IIntParameter>(NameStrings.SresCodeNumber);
            this._sresIqPart = Data.SafeGet<IEnumParameter>(NameStrings.SresIqPart);
            this._sresMeasInterval = Data.SafeGet<IIntParameter>(NameStrings.SresMeasInterval);
            this._slotFormat = Data.SafeGet<IIntParameter>(NameStrings.SresDpcchSlotFormat);
            this._demodBitsFormat = Data.SafeGet<IEnumParameter>(NameStrings.DemodBitsFormat);

            this.TitleInfo = new TitleInfo();
            // Layout of the bit grid: five blocks per line and ten bits per block, so one line
            // holds 50 bit cells.
            Slots = new SlotContainer { NumOfBlocksPerLine = 5, NumOfBitsPerBlock = 10 };

            // The label is a delegate, so the window title is computed each time it is read rather
            // than fixed now.
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.DemodBits);
            Name.GetFunction = SoftpanelResources.Methods.DemodBits;
        }

        /// <summary>
        /// Rebuilds the whole display from the current parameter values. Each case passes the bit
        /// trace, code level and code number, then the measurement interval as slotLength and
        /// tDataChip as slotNum. Some cases add extra arguments that their decoder needs.
        /// </summary>
        protected override void Refresh()
        {
            base.Refresh();

            // Label of the first displayed slot. For example, a first slot number of 3 and an
            // offset of 2 give 5, so slots are labelled 5, 6, 7 and so on.
            var tDataChip = _sresFirstSlotNumberCh.Value + _sresMeasOffset.Value;

            switch ((WcdmaChannelType)_sresChannelType.Value)
            {
                // CPICH and P-CCPCH take only the common arguments, with no timing value.
                case WcdmaChannelType.Cpich:
                    DecodeChannelBaseCpich(
                        _traceDemodBits.Value,
                        _sresCodeLevel.Value,
                        _sresCodeNumber.Value,
                        _sresMeasInterval.Value,
                        tDataChip);
                    break;
                case WcdmaChannelType.PCcpch:
                    DecodeChannelBasePCcpch(_traceDemodBits.Value,
                        _sresCodeLevel.Value,
                        _sresCodeNumber.Value,
                        _sresMeasInterval.Value,
                        tDataChip);
                    break;
                // DPCH also gets the tDPCH value and the pilot bit count, which picks both its
                // title layout and its bit table.
                case WcdmaChannelType.Dpch:
                    DecodeChannelBaseDpch(_traceDemodBits.Value,
                        _sresCodeLevel.Value,
                        _sresCodeNumber.Value,
                        _sresMeasInterval.Value,
                        tDataChip,
                        _sresTDpch.Value,
                        _sresNumPilotBits.Value);
                    break;
                // 64QAM and 16QAM HS-PDSCH also take the display format, because they can render
                // as bits or as hex.
                case WcdmaChannelType.HsPdschTest64Qam:
                    DecodeChannelBaseHsPdsch64Qam(_traceDemodBits.Value,
                        _sresCodeLevel.Value,
                        _sresCodeNumber.Value,
                        _sresMeasInterval.Value,
                        tDataChip,
                        _sresTDpch.Value,
                        _sresNumPilotBits.Value,
                        (DemodBitsFormatType)_demodBitsFormat.Value);
                    break;
                case WcdmaChannelType.HsPdschTest16Qam:
                    DecodeChannelBaseHsPdsch16Qam(_traceDemodBits.Value,
                        _sresCodeLevel.Value,
                        _sresCodeNumber.Value,
                        _sresMeasInterval.Value,
                        tDataChip,
                        _sresTDpch.Value,
                        (DemodBitsFormatType)_demodBitsFormat.Value);
                    break;
                case WcdmaChannelType.HsPdschTestQpsk:
                    DecodeChannelBaseHsPdschQpsk(_traceDemodBits.Value,
                        _sresCodeLevel.Value,
                        _sresCodeNumber.Value,
                        _sresMeasInterval.Value,
                        tDataChip,
                        _sresTDpch.Value);
                    break;
                case WcdmaChannelType.HsScch:
                    DecodeChannelBaseHsScch(_traceDemodBits.Value,
                        _sresCodeLevel.Value,
                        _sresCodeNumber.Value,
                        _sresMeasInterval.Value,
                        tDataChip,
                        _sresTDpch.Value);
                    break;
                // Mobile decoders also get the I/Q branch and modulation scheme, which set how
                // many bits one slot holds. DPCCH and DPDCH also get the slot format and pilot
                // count.
                case WcdmaChannelType.MobileDpcch:
                    DecodeChannelMobileDpcch(_traceDemodBits.Value,
                        _sresCodeLevel.Value,
                        _sresCodeNumber.Value,
                        (DemodIqBranchType)_sresIqPart.Value,
                        (DemodModSchemeType)_sresModScheme.Value,
                        _slotFormat.Value,
                        _sresMeasInterval.Value,
                        tDataChip,
                        _sresNumPilotBits.Value);
                    break;
                // HS-DPCCH is the only decoder that reads the second trace, and it receives the
                // tDPCH value as its tHS-DPCCH timing.
                case WcdmaChannelType.MobileHsDpcch:
                    DecodeChannelMobileHsDpcch(_traceDemodBits.Value,
                        _traceSlotHArqCqi.Value,
                        _sresCodeLevel.Value,
                        _sresCodeNumber.Value,
                        (DemodIqBranchType)_sresIqPart.Value,
                        (DemodModSchemeType)_sresModScheme.Value,
                        _sresMeasInterval.Value,
                        tDataChip,
                        _sresTDpch.Value);
                    break;
                case WcdmaChannelType.MobileEDpcch:
                    DecodeChannelMobileEDpcch(
                        _traceDemodBits.Value,
                        _sresCodeLevel.Value,
                        _sresCodeNumber.Value,
                        (DemodIqBranchType)_sresIqPart.Value,
                        (DemodModSchemeType)_sresModScheme.Value,
                        _sresMeasInterval.Value,
                        tDataChip);
                    break;
                case WcdmaChannelType.MobileDpdchOrUnknown:
                    DecodeChannelMobileDpdchOrUnknown(
                        _traceDemodBits.Value,
                        _sresCodeLevel.Value,
                        _sresCodeNumber.Value,
                        (DemodIqBranchType)_sresIqPart.Value,
                        (DemodModSchemeType)_sresModScheme.Value,
                        _slotFormat.Value,
                        _sresMeasInterval.Value,
                        tDataChip,
                        _sresNumPilotBits.Value);
                    break;
                case WcdmaChannelType.MobileEDpdchOrUnknown:
                    DecodeChannelMobileEDpdchOrUnknown(
                        _traceDemodBits.Value,
                        _sresCodeLevel.Value,
                        _sresCodeNumber.Value,
                        (DemodIqBranchType)_sresIqPart.Value,
                        (DemodModSchemeType)_sresModScheme.Value,
                        _sresMeasInterval.Value,
                        tDataChip);
                    break;
                case WcdmaChannelType.MobileDpdchOrEDpdchOrUnknown:
                    DecodeChannelMobileDpdchOrEDpdchOrUnknown(
                        _traceDemodBits.Value,
                        _sresCodeLevel.Value,
                        _sresCodeNumber.Value,
                        (DemodIqBranchType)_sresIqPart.Value,
                        (DemodModSchemeType)_sresModScheme.Value,
                        _sresMeasInterval.Value,
                        tDataChip);
                    break;
                // Any other channel type is shown as an unknown down-link channel on a base
                // station, and as an up-link DPDCH on any other device.
                default:
                    if (_deviceSelection.Value.Equals(Agilent.SA.Types.RadioDevice.BaseStation))
                    {
                        DecodeChannelBaseUnknown(
                            _traceDemodBits.Value,
                            _sresCodeLevel.Value,
                            _sresCodeNumber.Value,
                            _sresMeasInterval.Value,
                            tDataChip,
                            _sresTDpch.Value);
                    }
                    else
                    {
                        DecodeChannelMobileDpdchOrUnknown(
                            _traceDemodBits.Value,
                            _sresCodeLevel.Value,
                            _sresCodeNumber.Value,
                            (DemodIqBranchType)_sresIqPart.Value,
                            (DemodModSchemeType)_sresModScheme.Value,
                            _slotFormat.Value,
                            _sresMeasInterval.Value,
                            tDataChip,
                            _sresNumPilotBits.Value);
                    }
                    break;

            }
        }

        /// <summary>
        /// Shows an up-link DPDCH, E-DPDCH or unknown channel. Line1 gets only the channel text,
        /// with no legend and no separator, and Line2 is cleared. The bits are laid out by the
        /// I/Q-aware HPSK helper.
        /// </summary>
        private void DecodeChannelMobileDpdchOrEDpdchOrUnknown(SAListValueCcl bitsData, int codeLevel, int codeIndex, DemodIqBranchType iqPart, DemodModSchemeType modScheme, int slotLength, int slotNum)
        {
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")";
            TitleInfo.Line1.ChannelText = UpLinkDpdchOrEdpdchOrUnknown + strLevelIndex;
            TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
            TitleInfo.Line1.ConfigText1 = string.Empty;
            TitleInfo.Line1.ConfigText2 = string.Empty;
            TitleInfo.Line1.ConfigText3 = string.Empty;
            TitleInfo.Line1.ConfigText4 = string.Empty;
            TitleInfo.Line1.IsSeparatorVisible = false;
            TitleInfo.Line2.Clear();
            NotifyOfPropertyChange(() => TitleInfo);

            // The bits per slot depend on code level, I/Q branch and modulation scheme. This count
            // sets how far the helper steps through bitsData for each slot.
            int nBitsMS = CdpDemodBitsUtils.GetBitsPerSlotMS(codeLevel, iqPart, modScheme);
            // This IQ variant takes the modulation scheme as well as the branch, unlike
            // GenerateDemodBitsStringHpsk used by the DPDCH and E-DPCCH decoders.
            CdpDemodBitsUtilsWpf.GenerateDemodBitsStringHpskIQ(Slots, iqPart, modScheme, slotNum, slotLength, nBitsMS, bitsData);

            NotifyOfPropertyChange(() => Slots);
        }

        /// <summary>
        /// Same steps as the DPDCH-or-E-DPDCH decoder above; only the channel text differs.
        /// </summary>
        private void DecodeChannelMobileEDpdchOrUnknown(SAListValueCcl bitsData, int codeLevel, int codeIndex, DemodIqBranchType iqPart, DemodModSchemeType modScheme, int slotLength, int slotNum)
        {
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")";
            TitleInfo.Line1.ChannelText = UpLinkEdpdchOrUnknown + strLevelIndex;
            TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
            TitleInfo.Line1.ConfigText1 = string.Empty;
            TitleInfo.Line1.ConfigText2 = string.Empty;
            TitleInfo.Line1.ConfigText3 = string.Empty;
            TitleInfo.Line1.ConfigText4 = string.Empty;
            TitleInfo.Line1.IsSeparatorVisible = false;
            TitleInfo.Line2.Clear();
            NotifyOfPropertyChange(() => TitleInfo);

            int nBitsMS = CdpDemodBitsUtils.GetBitsPerSlotMS(codeLevel, iqPart, modScheme);
            CdpDemodBitsUtilsWpf.GenerateDemodBitsStringHpskIQ(Slots, iqPart, modScheme, slotNum, slotLength, nBitsMS, bitsData);

            NotifyOfPropertyChange(() => Slots);
        }

        /// <summary>
        /// Up-link DPDCH or unknown channel. It is also the fallback in Refresh for unrecognised
        /// types on a non-base-station device. The slot format and pilot count are accepted, but
        /// only codeLevel, iqPart and modScheme shape the layout here.
        /// </summary>
        private void DecodeChannelMobileDpdchOrUnknown(SAListValueCcl bitsData, int codeLevel, int codeIndex, DemodIqBranchType iqPart, DemodModSchemeType modScheme, int slotFormat, int slotLength, int slotNum, int pilotBits)
        {
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")";
            TitleInfo.Line1.ChannelText = UpLinkDpdchOrUnknown + strLevelIndex;
            TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
            TitleInfo.Line1.ConfigText1 = string.Empty;
            TitleInfo.Line1.ConfigText2 = string.Empty;
            TitleInfo.Line1.ConfigText3 = string.Empty;
            TitleInfo.Line1.ConfigText4 = string.Empty;
            TitleInfo.Line1.IsSeparatorVisible = false;
            TitleInfo.Line2.Clear();
            NotifyOfPropertyChange(() => TitleInfo);

            int nBitsMS = CdpDemodBitsUtils.GetBitsPerSlotMS(codeLevel, iqPart, modScheme);
            // Lays out the bits with the plain HPSK helper, which takes the branch but not the
            // modulation scheme.
            CdpDemodBitsUtilsWpf.GenerateDemodBitsStringHpsk(Slots, slotNum, slotLength, nBitsMS, bitsData, iqPart);

            NotifyOfPropertyChange(() => Slots);
        }

        /// <summary>
        /// E-DPCCH decoder. Its title and layout steps match the DPDCH decoder, with a different
        /// channel text.
        /// </summary>
        private void DecodeChannelMobileEDpcch(SAListValueCcl bitsData, int codeLevel, int codeIndex, DemodIqBranchType iqPart, DemodModSchemeType modScheme, int slotLength, int slotNum)
        {
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")";
            TitleInfo.Line1.ChannelText = UpLinkEdpdcch + strLevelIndex;
            TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
            TitleInfo.Line1.ConfigText1 = string.Empty;
            TitleInfo.Line1.ConfigText2 = string.Empty;
            TitleInfo.Line1.ConfigText3 = string.Empty;
            TitleInfo.Line1.ConfigText4 = string.Empty;
            TitleInfo.Line1.IsSeparatorVisible = false;
            TitleInfo.Line2.Clear();
            NotifyOfPropertyChange(() => TitleInfo);

            int nBitsMS = CdpDemodBitsUtils.GetBitsPerSlotMS(codeLevel, iqPart, modScheme);
            CdpDemodBitsUtilsWpf.GenerateDemodBitsStringHpsk(Slots, slotNum, slotLength, nBitsMS, bitsData, iqPart);

            NotifyOfPropertyChange(() => Slots);
        }

        /// <summary>
        /// Unknown down-link channel on a base station. It shows the tDPCH value in the title and
        /// lays the bits out as QPSK.
        /// </summary>
        private void DecodeChannelBaseUnknown(SAListValue<float> bitsData, int codeLevel, int codeIndex, int slotLength, int slotNum, int tDpch)
        {
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")";
            // The value -999 is shown as "---", not as a number.
            string strDpch = (tDpch == -999) ? "---" : tDpch.ToString();
            TitleInfo.Line1.ChannelText = DownLinkUnknown + strLevelIndex;
            TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
            TitleInfo.Line1.ConfigText1 = "tDPCH(" + strDpch + ")";
            TitleInfo.Line1.ConfigText1Color = Colors.White;
            TitleInfo.Line1.ConfigText2 = string.Empty;
            TitleInfo.Line1.ConfigText3 = string.Empty;
            TitleInfo.Line1.ConfigText4 = string.Empty;
            // Unlike the decoders without a timing value, this one turns the separator on so the
            // tDPCH text stands apart from the channel text.
            TitleInfo.Line1.IsSeparatorVisible = true;
            TitleInfo.Line2.Clear();
            NotifyOfPropertyChange(() => TitleInfo);

            // Builds a DPCH bit table with zero pilot bits. Only its bitsPerSlot is used, and it
            // depends solely on the code level.
            var tableDpch = new CdpDemodBitsUtils.BitPositionTableDpch(codeLevel, 0);
            var nBitsDpch = tableDpch.bitsPerSlot;
            CdpDemodBitsUtilsWpf.GenerateDemodBitsStringQpsk(Slots, slotNum, slotLength, nBitsDpch, bitsData);

            NotifyOfPropertyChange(() => Slots);
        }

        /// <summary>
        /// P-CCPCH decoder. It has a fixed 20 bits per slot and shows no timing or legend in the
        /// title.
        /// </summary>
        private void DecodeChannelBasePCcpch(SAListValueCcl bitsData, int codeLevel, int codeIndex, int slotLength, int slotNum)
        {
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")";
            TitleInfo.Line1.ChannelText = DownLinkPccpch + strLevelIndex;
            TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
            TitleInfo.Line1.ConfigText1 = string.Empty;
            TitleInfo.Line1.ConfigText2 = string.Empty;
            TitleInfo.Line1.ConfigText3 = string.Empty;
            TitleInfo.Line1.ConfigText4 = string.Empty;
            TitleInfo.Line1.IsSeparatorVisible = false;
            TitleInfo.Line2.Clear();
            NotifyOfPropertyChange(() => TitleInfo);

            const int nBitsPCcpch = 20;
            // The trailing argument 1 is passed only here, not in the CPICH call that otherwise
            // shares this helper and bit count.
            CdpDemodBitsUtilsWpf.GenerateDemodBitsStringQpsk(Slots, slotNum, slotLength, nBitsPCcpch, bitsData, 1);

            NotifyOfPropertyChange(() => Slots);
        }

        /// <summary>
        /// CPICH decoder. It has the same fixed 20 bits per slot as P-CCPCH, without the extra
        /// helper argument.
        /// </summary>
        private void DecodeChannelBaseCpich(SAListValueCcl bitsData, int codeLevel, int codeIndex, int slotLength, int slotNum)
        {
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")";
            TitleInfo.Line1.ChannelText = DownLinkCpich + strLevelIndex;
            TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
            TitleInfo.Line1.ConfigText1 = string.Empty;
            TitleInfo.Line1.ConfigText2 = string.Empty;
            TitleInfo.Line1.ConfigText3 = string.Empty;
            TitleInfo.Line1.ConfigText4 = string.Empty;
            TitleInfo.Line1.IsSeparatorVisible = false;
            TitleInfo.Line2.Clear();
            NotifyOfPropertyChange(() => TitleInfo);

            const int nBitsCpich = 20;
            CdpDemodBitsUtilsWpf.GenerateDemodBitsStringQpsk(Slots, slotNum, slotLength, nBitsCpich, bitsData);

            NotifyOfPropertyChange(() => Slots);
        }

        /// <summary>
        /// HS-SCCH or unknown channel. The tDPCH value is labelled tHS-PDSCH, and the QPSK layout
        /// uses a fixed 40 bits per slot.
        /// </summary>
        private void DecodeChannelBaseHsScch(SAListValueCcl bitsData, int codeLevel, int codeIndex, int slotLength, int slotNum, int tDpch)
        {
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")"; ;
            string strDpch = (tDpch == -999) ? "---" : tDpch.ToString();
            TitleInfo.Line1.ChannelText = DownLinkHsscchOrUnknown + strLevelIndex;
            TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
            TitleInfo.Line1.ConfigText1 = "tHS-PDSCH(" + strDpch + ")";
            TitleInfo.Line1.ConfigText1Color = Colors.White;
            TitleInfo.Line1.ConfigText2 = string.Empty;
            TitleInfo.Line1.ConfigText3 = string.Empty;
            TitleInfo.Line1.ConfigText4 = string.Empty;
            TitleInfo.Line1.IsSeparatorVisible = true;
            TitleInfo.Line2.Clear();
            NotifyOfPropertyChange(() => TitleInfo);
            CdpDemodBitsUtilsWpf.GenerateDemodBitsStringQpsk(Slots, slotNum, slotLength, 40, bitsData);
            NotifyOfPropertyChange(() => Slots);
        }

        /// <summary>
        /// HS-PDSCH QPSK decoder with a fixed 320 bits per slot. It has no format choice, so the
        /// output is always shown as bits.
        /// </summary>
        private void DecodeChannelBaseHsPdschQpsk(SAListValueCcl bitsData, int codeLevel, int codeIndex, int slotLength, int slotNum, int tDpch)
        {
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")";
            string strDpch = (tDpch == -999) ? "---" : tDpch.ToString();
            TitleInfo.Line1.ChannelText = DownLinkHspdschQpskOrUnknown + strLevelIndex;
            TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
            TitleInfo.Line1.ConfigText1 = "tHS-PDSCH(" + strDpch + ")";
            TitleInfo.Line1.ConfigText1Color = Colors.White;
            TitleInfo.Line1.ConfigText2 = string.Empty;
            TitleInfo.Line1.ConfigText3 = string.Empty;
            TitleInfo.Line1.ConfigText4 = string.Empty;
            TitleInfo.Line1.IsSeparatorVisible = true;
            TitleInfo.Line2.Clear();
            NotifyOfPropertyChange(() => TitleInfo);

            // Bits per slot for QPSK HS-PDSCH. The 16QAM and 64QAM decoders use 640 and 960.
            const int kDemodBitsQpsk = 320;
            CdpDemodBitsUtilsWpf.GenerateDemodBitsStringQpsk(Slots, slotNum, slotLength, kDemodBitsQpsk, bitsData);

            NotifyOfPropertyChange(() => Slots);
        }

        /// <summary>
        /// HS-PDSCH 16QAM decoder with a fixed 640 bits per slot. The format parameter chooses bit
        /// or hex rendering.
        /// </summary>
        private void DecodeChannelBaseHsPdsch16Qam(SAListValueCcl bitsData, int codeLevel, int codeIndex, int slotLength, int slotNum, int tDpch,
            DemodBitsFormatType formatType)
        {
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")";
            string strDpch = (tDpch == -999) ? "---" : tDpch.ToString();
            TitleInfo.Line1.ChannelText = DownLinkHspdsch16QamOrUnknown + strLevelIndex;
            TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
            TitleInfo.Line1.ConfigText1 = "tHS-PDSCH(" + strDpch + ")";
            TitleInfo.Line1.ConfigText1Color = Colors.White;
            TitleInfo.Line1.ConfigText2 = string.Empty;
            TitleInfo.Line1.ConfigText3 = string.Empty;
            TitleInfo.Line1.ConfigText4 = string.Empty;
            TitleInfo.Line1.IsSeparatorVisible = true;
            TitleInfo.Line2.Clear();
            NotifyOfPropertyChange(() => TitleInfo);
            const int nBitsHsPdsch = 640;

            // Only the Bit format produces digits. Any other format value goes to the hex helper.
            if (formatType == DemodBitsFormatType.Bit)
            {
                CdpDemodBitsUtilsWpf.GenerateDemodBitsString16Qam(Slots, slotNum, slotLength, nBitsHsPdsch, bitsData);
            }
            else
            {
                CdpDemodBitsUtilsWpf.GenerateDemodBitsString16QamHex(Slots, slotNum, slotLength, nBitsHsPdsch, bitsData);
            }
            NotifyOfPropertyChange(() => Slots);
        }

        /// <summary>
        /// HS-PDSCH 64QAM decoder with a fixed 960 bits per slot. Like 16QAM, it renders as bits or
        /// hex depending on the format.
        /// </summary>
        private void DecodeChannelBaseHsPdsch64Qam(SAListValueCcl bitsData, int codeLevel, int codeIndex, int slotLength, int slotNum, int tDpch, int pilotBits, DemodBitsFormatType formatType)
        {
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")";
            string strDpch = (tDpch == -999) ? "---" : tDpch.ToString();
            TitleInfo.Line1.ChannelText = DownLinkHspdsch64QamOrUnknown + strLevelIndex;
            TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
            TitleInfo.Line1.ConfigText1 = "tHS-PDSCH(" + strDpch + ")";
            TitleInfo.Line1.ConfigText1Color = Colors.White;
            TitleInfo.Line1.ConfigText2 = string.Empty;
            TitleInfo.Line1.ConfigText3 = string.Empty;
            TitleInfo.Line1.ConfigText4 = string.Empty;
            TitleInfo.Line1.IsSeparatorVisible = true;
            TitleInfo.Line2.Clear();
            NotifyOfPropertyChange(() => TitleInfo);

            const int nBitsHsPdsch = 960;
            // Only the Bit format uses the digit helper; every other value falls through to the
            // hex helper.
            if (formatType == DemodBitsFormatType.Bit)
            {
                CdpDemodBitsUtilsWpf.GenerateDemodBitsString64Qam(Slots, slotNum, slotLength, nBitsHsPdsch, bitsData);
            }
            else
            {
                CdpDemodBitsUtilsWpf.GenerateDemodBitsString64QamHex(Slots, slotNum, slotLength, nBitsHsPdsch, bitsData);
            }
            NotifyOfPropertyChange(() => Slots);
        }


        /// <summary>
        /// Up-link DPCCH decoder. It lays out the bits with the HPSK helper, then recolours four
        /// field ranges in each slot's first data list: pilot, TFCI, FBI and TPC, in that order.
        /// Field widths come from a table keyed by slot format and pilot count.
        /// </summary>
        private void DecodeChannelMobileDpcch(SAListValueCcl bitsData, int codeLevel, int codeIndex, DemodIqBranchType iqPart, DemodModSchemeType modScheme, int slotFormat, int slotLength, int slotNum, int pilotBits)
        {
            // The table is built before the title, because the title shows TFCI and FBI only when
            // the table gives them a non-zero width.
            var tableDpcch = new CdpDemodBitsUtils.BitPositionTableDpcch(slotFormat, pilotBits);
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")";
            // An empty string leaves that legend slot blank, so the title lists only fields that
            // exist in this slot format.
            var strTfci = (tableDpcch.tfciBits != 0) ? " TFCI " : "";
            var strFbi = (tableDpcch.fbiBits != 0) ? " FBI " : "";
            TitleInfo.Line1.ChannelText = UpLinkDpcch + strLevelIndex;
            TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
            TitleInfo.Line1.ConfigText1 = Pilot;
            TitleInfo.Line1.ConfigText1Color = Colors.SkyBlue;
            TitleInfo.Line1.ConfigText2 = strTfci;
            TitleInfo.Line1.ConfigText2Color = Colors.Yellow;
            TitleInfo.Line1.ConfigText3 = strFbi;
            TitleInfo.Line1.ConfigText3Color = Colors.Violet;
            TitleInfo.Line1.ConfigText4 = Tpc;
            TitleInfo.Line1.ConfigText4Color = Colors.Green;
            TitleInfo.Line1.IsSeparatorVisible = true;
            TitleInfo.Line2.Clear();
            NotifyOfPropertyChange(() => TitleInfo);

            int nBitsMS = CdpDemodBitsUtils.GetBitsPerSlotMS(codeLevel, iqPart, modScheme);
            CdpDemodBitsUtilsWpf.GenerateDemodBitsStringHpsk(Slots, slotNum, slotLength, nBitsMS, bitsData, iqPart);

            // Field starts within a slot. The pilot begins at 0, TFCI follows the pilot, FBI
            // follows TFCI, and TPC follows FBI. For example, 6 pilot, 2 TFCI, 0 FBI and 2 TPC
            // bits give starts of 0, 6, 8 and 8, so bits 0-5 are SkyBlue, 6-7 Yellow and 8-9
            // Green.
            var nBits2Tfi = tableDpcch.tfciBits;
            var nBits2Fbi = tableDpcch.fbiBits;
            var nBits2Tpc = tableDpcch.tpcBits;
            int iBit = 0;
            int iBit2 = pilotBits;
            int iBit3 = iBit2 + nBits2Tfi;
            int iBit4 = iBit2 + nBits2Tfi + nBits2Fbi;

            // Runs after the helper has filled Slots, so each slot already has the data list being
            // recoloured. A zero-width field, such as an absent FBI, passes a count of 0.
            foreach (var slot in Slots)
            {
                var data = slot.DataLists[0];
                CdpDemodBitsUtilsWpf.UpdateBitColor(data, iBit, pilotBits, Colors.SkyBlue);
                CdpDemodBitsUtilsWpf.UpdateBitColor(data, iBit2, nBits2Tfi, Colors.Yellow);
                CdpDemodBitsUtilsWpf.UpdateBitColor(data, iBit3, nBits2Fbi, Colors.Violet);
                CdpDemodBitsUtilsWpf.UpdateBitColor(data, iBit4, nBits2Tpc, Colors.Green);
            }
            NotifyOfPropertyChange(() => Slots);
        }

        private void DecodeChannelMobileHsDpcch(SAListValueCcl bitsData, SAListValueCddCcl harqCqiTrace, int codeLevel, int codeIndex,
            DemodIqBranchType iqPart, DemodModSchemeType modScheme, int slotLength, int slotNum, int tHsDpcch)
        {
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")";
            // Unlike the down-link decoders, this timing text is shown as the raw number, with no
            // "---" substitution.
            string strDpch = " tHS-DPCCH(" + tHsDpcch + ")";
            TitleInfo.Line1.ChannelText = UpLinkHsdpcch + strLevelIndex;
            TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
            TitleInfo.Line1.ConfigText1 = strDpch;
            TitleInfo.Line1.ConfigText1Color = Colors.White;
            TitleInfo.Line1.ConfigText2 = string.Empty;
            TitleInfo.Line1.ConfigText3 = string.Empty;
            TitleInfo.Line1.ConfigText4 = string.Empty;
            TitleInfo.Line1.IsSeparatorVisible = false;
            TitleInfo.Line2.Clear();
            NotifyOfPropertyChange(() => TitleInfo);

            // Copies the HARQ/CQI trace into the int buffer before the loop reads it by slot
            // position.
            WcdmaCommonUtil.CopyToArray(harqCqiTrace, ref _hArqCqiTrace);
            int nBitsMS = CdpDemodBitsUtils.GetBitsPerSlotMS(codeLevel, iqPart, modScheme);

            // Emptied before the length check, so a short trace leaves an empty display rather
            // than stale slots.
            Slots.Clear();

            int nMult = iqPart == DemodIqBranchType.BphaseQbranch ? 2 : 1;
            // The trace must cover every requested slot. For example, 10 bits per slot, 3 slots
            // and both branches need at least 60 elements. A null or shorter trace shows nothing.
            if (bitsData == null || bitsData.Length < nBitsMS * slotLength * nMult)
            {
                NotifyOfPropertyChange(() => Slots);
                return;
            }

            for (int slot = 0; slot < slotLength; ++slot)
            {
                // Slot labels wrap at 15. A first label of 13 with 4 slots gives 13, 14, 0 and 1.
                int nSlot = (slotNum + slot) % 15;
                var sl = new Slot(nSlot);
                BitDataContainer iData = new BitDataContainer("I");
                BitDataContainer qData = new BitDataContainer("Q");
                sl.DataLists.Add(iData);
                sl.DataLists.Add(qData);

                Slots.Add(sl);

                // Offset of this slot's bits in a single-branch trace. The dual-branch reads
                // double it to skip past the interleaved pairs.
                int iStart = nBitsMS * slot;

                for (int k = 0; k < nBitsMS; ++k)
                {
                    int iBit;
                    int qBit;
                    // With both branches, bit k of a slot comes from an I/Q pair. For example,
                    // slot 1 with 10 bits per slot reads elements 22 and 23 for k = 1.
                    if (iqPart == DemodIqBranchType.BphaseQbranch)
                    {
                        iBit = (int)bitsData[2 * iStart + 2 * k];
                        qBit = (int)bitsData[2 * iStart + 2 * k + 1];
                    }
                    else if (iqPart == DemodIqBranchType.BphaseBranch)
                    {
                        // With a single branch, the trace holds only that branch, so the other row
                        // gets 0.
                        iBit = (int)bitsData[iStart + k];
                        qBit = 0;
                    }
                    else
                    {
                        iBit = 0;
                        qBit = (int)bitsData[iStart + k];
                    }
                    // Converts each bit to its digit text before it is added to the slot through
                    // the branch-aware helper.
                    var iBitString = CdpDemodBitsUtils.BitToDigitString(iBit);
                    var qBitString = CdpDemodBitsUtils.BitToDigitString(qBit);
                    if (k < -1)
                    {
                        iBitString = " ";
                        qBitString = " ";
                    }
                    CdpDemodBitsUtilsWpf.AddResultToSlot(sl, iqPart, iBitString, qBitString);
                }

                // Both annotation strings stay empty unless a branch below sets them, so a slot
                // with no value still gets a blank row.
                string hqString = string.Empty;
                string cqiString = string.Empty;

                int nCycle = nSlot;
                // Slots whose label is a multiple of 3 show the HARQ text. The next two slots show
                // CQI-1 and CQI-2, but only when the trace value for that slot is positive.
                if (nCycle % 3 == 0)
                {
                    hqString = CdpDemodBitsUtilsWpf.GetHArqString(_hArqCqiTrace[slot]);
                    cqiString = CdpDemodBitsUtilsWpf.GetHArqString(_hArqCqiTrace[slot]);
                }
                else if (nCycle % 3 == 1)
                {
                    if (_hArqCqiTrace[slot] > 0)
                    {
                        hqString = "  CQI-1 : " + _hArqCqiTrace[slot];
                        cqiString = "  CQI-1 : " + _hArqCqiTrace[slot];
                    }
                }
                else if (nCycle % 3 == 2)
                {
                    if (_hArqCqiTrace[slot] > 0)
                    {
                        hqString = "  CQI-2 : " + _hArqCqiTrace[slot];
                        cqiString = "  CQI-2 : " + _hArqCqiTrace[slot];
                    }
                }
                // Adds the annotation row after the bit rows, so it appears last in the slot.
                CdpDemodBitsUtilsWpf.AddResultToSlot(sl, iqPart, hqString, cqiString);
            }
            NotifyOfPropertyChange(() => Slots);
        }

        private void DecodeChannelBaseDpch(SAListValue<float> bitsTrace, int codeLevel, int codeIndex, int slotLength, int slotNum,
            int tauValue, int pilotBits)
        {
            // The value -999 is shown as "---" in both the tDPCH and tS-CCPCH labels.
            string strTau = (tauValue == -999) ? "---" : tauValue.ToString();
            string strLevel = codeLevel.ToString();
            string strLevelIndex = "C" + strLevel + "(" + codeIndex + ")";

            // With 8 or 16 pilot bits, Line2 offers the S-CCPCH reading of the same code with
            // PILOT and tS-CCPCH. Its first legend slot is left empty because that line has no
            // TPC.
            if (pilotBits == 8 || pilotBits == 16)
            {
                TitleInfo.Line1.ChannelText = DownLinkDpch + strLevelIndex;
                TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
                TitleInfo.Line1.ConfigText1 = Tpc;
                TitleInfo.Line1.ConfigText1Color = Colors.Green;
                TitleInfo.Line1.ConfigText2 = Pilot;
                TitleInfo.Line1.ConfigText2Color = Colors.SkyBlue;
                TitleInfo.Line1.ConfigText3 = "tDPCH(" + strTau + ")";
                TitleInfo.Line1.ConfigText3Color = Colors.White;
                TitleInfo.Line1.ConfigText4 = string.Empty;
                TitleInfo.Line1.IsSeparatorVisible = true;
                TitleInfo.Line2.ChannelText = OrSccpch + strLevelIndex;
                TitleInfo.Line2.ChannelTextColor = Colors.Yellow;
                TitleInfo.Line2.ConfigText1 = string.Empty;
                TitleInfo.Line2.ConfigText2 = Pilot;
                TitleInfo.Line2.ConfigText2Color = Colors.SkyBlue;
                TitleInfo.Line2.ConfigText3 = "tS-CCPCH(" + strTau + ")";
                TitleInfo.Line2.ConfigText3Color = Colors.White;
                TitleInfo.Line2.ConfigText4 = string.Empty;
                TitleInfo.Line2.IsSeparatorVisible = true;
            }
            else
            {
                TitleInfo.Line1.ChannelText = DownLinkDpch + strLevelIndex;
                TitleInfo.Line1.ChannelTextColor = Colors.Yellow;
                TitleInfo.Line1.ConfigText1 = Tpc;
                TitleInfo.Line1.ConfigText1Color = Colors.Green;
                TitleInfo.Line1.ConfigText2 = Pilot;
                TitleInfo.Line1.ConfigText2Color = Colors.SkyBlue;
                TitleInfo.Line1.ConfigText3 = "tDPCH(" + strTau + ")";
                TitleInfo.Line1.ConfigText3Color = Colors.White;
                TitleInfo.Line1.ConfigText4 = string.Empty;
                TitleInfo.Line1.IsSeparatorVisible = true;
                // Any other pilot count shows the DPCH line alone.
                TitleInfo.Line2.Clear();
            }

            NotifyOfPropertyChange(() => TitleInfo);

            // Field widths for this code level and pilot count: the first data field, TPC, TFCI,
            // and the total bits per slot.
            var table = new CdpDemodBitsUtils.BitPositionTableDpch(codeLevel, pilotBits);
            var nBits1 = table.data1Bits;
            var nBitsTpc = table.tpcBits;
            var nBitsTfci = table.tfciBits;
            var nBits = table.bitsPerSlot;
            // Bit positions within a slot. TPC starts after the first data field, TFCI starts
            // after TPC, and the pilot occupies the last pilotBits bits.
            int iBit = nBits1;
            int iBit2 = iBit + nBitsTpc;
            int iBit3 = nBits - pilotBits;
            // Every position and width is halved because each loop step k covers one I/Q pair, or
            // two trace bits.
            var nBitsHalf = nBits1 / 2;
            var nBitsTpcHalf = nBitsTpc / 2;
            var nBitsTfciHalf = nBitsTfci / 2;
            var nBitsPilotHalf = pilotBits / 2;
            var bits1IndexHalf = nBitsHalf;
            var tpcIndexHalf = iBit2 / 2;
            var pilotIndexHalf = iBit3 / 2;

            // Emptied before the length check, so a short or null trace leaves no stale slots on
            // screen.
            Slots.Clear();

            if (bitsTrace == null || bitsTrace.Length < nBits * slotLength)
            {
                NotifyOfPropertyChange(() => Slots);
                return;
            }

            // Both constants are 2. kHalf turns bits per slot into pairs per slot, and
            // kSlotDataStep moves from one I/Q pair to the next in the trace.
            const int kHalf = 2;
            const int kSlotDataStep = 2;
            for (int slot = 0; slot < slotLength; ++slot)
            {
                // Same wrap at 15 as the HS-DPCCH decoder, so labels run 14, 0, 1 and onward.
                int nSlot = (slotNum + slot) % 15;
                var sl = new Slot(nSlot);
                BitDataContainer iData = new BitDataContainer("I");
                BitDataContainer qData = new BitDataContainer("Q");
                sl.DataLists.Add(iData);
                sl.DataLists.Add(qData);

                Slots.Add(sl);

                int iStart = nBits * slot;

                // One cell per pair, so a 20-bit slot gives 10 cells. For example, with 20 bits, a
                // first data field of 2, 2 TPC, 2 TFCI and 4 pilot bits, cell 1 is Green, cell 2
                // Gray, cells 8 and 9 SkyBlue, and the rest White.
                for (int k = 0; k < nBits / kHalf; ++k)
                {
                    // The trace length is checked before the loop, so a trace shorter than nBits
                    // times slotLength leaves the view blank instead of reaching here.
                    var iBit1 = (int)bitsTrace[iStart + kSlotDataStep * k];
                    var qBit = (int)bitsTrace[iStart + kSlotDataStep * k + 1];
                    var iBitString = CdpDemodBitsUtils.BitToDigitString(iBit1);
                    var qBitString = CdpDemodBitsUtils.BitToDigitString(qBit);

                    // White is used for any pair that falls outside the TPC, TFCI and pilot
                    // ranges, such as data bits.
                    var color = Colors.White;

                    // The checks run in order, so when ranges overlap, a later match (TFCI, then
                    // pilot) overrides an earlier colour.
                    if (bits1IndexHalf <= k && k < bits1IndexHalf + nBitsTpcHalf)
                        color = Colors.Green;

                    if (tpcIndexHalf <= k && k < tpcIndexHalf + nBitsTfciHalf)
                        color = Colors.Gray;

                    if (pilotIndexHalf <= k && k < pilotIndexHalf + nBitsPilotHalf)
                        color = Colors.SkyBlue;

                    iData.Add(new BitData(iBitString, color));
                    qData.Add(new BitData(qBitString, color));
                }
            }
            NotifyOfPropertyChange(() => Slots);
        }
    }
}
