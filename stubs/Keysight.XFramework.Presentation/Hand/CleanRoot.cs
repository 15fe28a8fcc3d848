// Hand-written plain stand-ins (part CleanRoot): members the project's calls need that the generated stand-ins lack.
namespace Keysight.XFramework.Presentation
{
    /// <summary>How a value shows (plain stand-in: each member is its own value).</summary>
    public partial class VisibilityType
    {
        public static VisibilityType Gone { get; set; } = new VisibilityType();
        public static VisibilityType Hidden { get; set; } = new VisibilityType();
        public static VisibilityType Read { get; set; } = new VisibilityType();
        public static VisibilityType ReadOnly { get; set; } = new VisibilityType();
        public static VisibilityType Unset { get; set; } = new VisibilityType();
    }

    public partial class DiagramViewModelBase
    {
        public virtual IViewModel Parent { get; set; }
    }

    public partial interface IMsrFormatParameterSetSerializer
    {
        string FileNameFilter { get; }
    }

    public partial class Keys
    {
        /// <summary>The LTE property names (plain stand-in: each name is its own key).</summary>
        public partial class LTE
        {
            public partial class MeasurementMethodPropertyNames
            {
                public static string MeasMethod { get; set; } = "MeasMethod";
            }
        }
    }

    public partial class ResultSetViewModel
    {
        /// <summary>Whether the layout was changed since it was last saved or reset.</summary>
        public virtual LocalBoolValue IsDirty { get; set; } = new LocalBoolValue();

        /// <summary>Whether the layout is one the user saved.</summary>
        public virtual LocalBoolValue IsUserDefined { get; set; } = new LocalBoolValue();
    }

    /// <summary>The W-CDMA base-station test models (plain stand-in: each member is its own value).</summary>
    public partial class TestModelWcdmaBsType
    {
        public static TestModelWcdmaBsType Custom { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Default { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel1_16 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel1_32 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel1_4 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel1_64 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel1_8 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel2_16 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel3_16 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel3_32 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel3_4 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel3_8 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel4_Pcpich { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel4_Pcpich_Tm4 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel5_HS_PDSCH2_Dpch6 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel5_HS_PDSCH4_Dpch14 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel5_HS_PDSCH4_Dpch4 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel5_HS_PDSCH8_Dpch30 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel6_HS_PDSCH4_Dpch0 { get; set; } = new TestModelWcdmaBsType();
        public static TestModelWcdmaBsType Testmodel6_HS_PDSCH8_Dpch22 { get; set; } = new TestModelWcdmaBsType();
    }
}

namespace Agilent.SA.Application.ResourceCatalog
{
    public partial class SoftpanelResources
    {
        public static string WBDigitalBus { get; set; } = "WBDigitalBus";
        public static string Mark { get; set; } = "Mark";
        public static string Octaves { get; set; } = "Octaves";
        public static string Decades { get; set; } = "Decades";

        /// <summary>The parameter names the soft panel uses (plain stand-in: each name is its own key).</summary>
        public partial class Names
        {
            public static string Range { get; set; } = "Range";
        }

        public partial class Methods
        {
            public static string AverageHoldTraceNote() => "AverageHoldTraceNote";
        }

        public static global::Keysight.XFramework.Common.ResourceString DpchSccpch16 { get; set; } = "DpchSccpch16";
        public static global::Keysight.XFramework.Common.ResourceString DpchSccpch32 { get; set; } = "DpchSccpch32";
        public static global::Keysight.XFramework.Common.ResourceString DpchSccpch64 { get; set; } = "DpchSccpch64";
        public static global::Keysight.XFramework.Common.ResourceString DpchSccpch4 { get; set; } = "DpchSccpch4";
        public static global::Keysight.XFramework.Common.ResourceString DpchSccpch8 { get; set; } = "DpchSccpch8";
        public static global::Keysight.XFramework.Common.ResourceString Sccpch { get; set; } = "Sccpch";
        public static global::Keysight.XFramework.Common.ResourceString PCpich { get; set; } = "PCpich";
        public static global::Keysight.XFramework.Common.ResourceString TM4Include { get; set; } = "TM4Include";
        public static global::Keysight.XFramework.Common.ResourceString HsPdsch2Dpch6 { get; set; } = "HsPdsch2Dpch6";
        public static global::Keysight.XFramework.Common.ResourceString HsPdsch4Dpch14 { get; set; } = "HsPdsch4Dpch14";
        public static global::Keysight.XFramework.Common.ResourceString HsPdsch8Dpch30 { get; set; } = "HsPdsch8Dpch30";
        public static global::Keysight.XFramework.Common.ResourceString HsPdsch4Dpch4 { get; set; } = "HsPdsch4Dpch4";
    }
}

namespace Keysight.XFramework.Common
{
    public partial class XCascadingListNodeParams
    {
        public XCascadingListNodeParams(global::System.Func<string>[] additionalHeaders, object viewValue) { }
    }

    public partial class EnumMemberInfo
    {
        public virtual string DisplayName { get; set; }
        public virtual object EnumValue { get; set; }
    }
}

namespace Agilent.SA.Measurements.LteAdvEvm
{
    public partial interface ILteAdvUserDataProviders
    {
        global::Agilent.SA.InstInterfaces.IValidUiDataProvider<global::Agilent.SA.InstInterfaces.ITwoDimIndex> PdschAllocProvider { get; }
        global::Agilent.SA.InstInterfaces.IValidUiDataProvider<global::Agilent.SA.InstInterfaces.ITwoDimIndex> PdschNBIoTAllocProvider { get; }
        global::Agilent.SA.InstInterfaces.IValidUiDataProvider<global::Agilent.SA.InstInterfaces.ITwoDimIndex> PucchAllocProvider { get; }
        global::Agilent.SA.InstInterfaces.IValidUiDataProvider<global::Agilent.SA.InstInterfaces.ITwoDimIndex> PuschAllocProvider { get; }
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial class ParamValue
    {
        /// <summary>The value of an enumerated parameter, read as its enumeration (stand-ins whose enumeration is a class).</summary>
        public static explicit operator LteEqTraining(ParamValue value) => value?.Value as LteEqTraining;
        public static explicit operator LteCevmUlSyncType(ParamValue value) => value?.Value as LteCevmUlSyncType;
        public static explicit operator LteSymbolTimeAdj(ParamValue value) => value?.Value as LteSymbolTimeAdj;
        public static explicit operator LteEvmWindowLength(ParamValue value) => value?.Value as LteEvmWindowLength;
        public static explicit operator LteEvmMinimization(ParamValue value) => value?.Value as LteEvmMinimization;
        public static explicit operator global::Agilent.SA.Types.LteLinkType(ParamValue value) => value?.Value as global::Agilent.SA.Types.LteLinkType;
    }
}

namespace Keysight.XFramework.Common
{
    /// <summary>Reading and writing a view value as a plain value.</summary>
    public static class ViewValueAccessExtensions
    {
        /// <summary>The value read as an integer.</summary>
        public static int GetInt(this IViewValue value) => global::System.Convert.ToInt32(value.Value);

        /// <summary>Sets the value; true when it was set.</summary>
        public static bool TrySetValue(this IViewValue value, object newValue)
        {
            value.Value = newValue;
            return true;
        }
    }
}

namespace Keysight.SA.Data
{
    public partial class LteProxy
    {
        /// <summary>The LTE parameter names (plain stand-in: each name is its own key).</summary>
        public partial class Params
        {
            public static string DemodEMTCAnalysis { get; set; } = "DemodEMTCAnalysis";
            public static string DemodEmtcAutoDetectMode { get; set; } = "DemodEmtcAutoDetectMode";
            public static string DemodEmtcCeModeDownlink { get; set; } = "DemodEmtcCeModeDownlink";
            public static string DemodEmtcCeModeUplink { get; set; } = "DemodEmtcCeModeUplink";
            public static string DemodEmtcConsecutiveSubframeNum { get; set; } = "DemodEmtcConsecutiveSubframeNum";
            public static string DemodEmtcPdschAbsSubFrameNum { get; set; } = "DemodEmtcPdschAbsSubFrameNum";
            public static string DemodEmtcPuschAbsSubFrameNum { get; set; } = "DemodEmtcPuschAbsSubFrameNum";
            public static string DemodLTEAntDetThresh { get; set; } = "DemodLTEAntDetThresh";
            public static string DemodLTEAntennaPort { get; set; } = "DemodLTEAntennaPort";
            public static string DemodLTECarrierAllocated { get; set; } = "DemodLTECarrierAllocated";
            public static string DemodLTECellId { get; set; } = "DemodLTECellId";
            public static string DemodLTECellIdMode { get; set; } = "DemodLTECellIdMode";
            public static string DemodLTEMIMODecoding { get; set; } = "DemodLTEMIMODecoding";
            public static string DemodLTENumTxAntenna { get; set; } = "DemodLTENumTxAntenna";
            public static string DemodLTEPDSCHCellSpecificRatio { get; set; } = "DemodLTEPDSCHCellSpecificRatio";
            public static string DemodLTEPilotPRS { get; set; } = "DemodLTEPilotPRS";
            public static string DemodLTEPuschDftSwap { get; set; } = "DemodLTEPuschDftSwap";
            public static string DemodLTEServingCellIdx { get; set; } = "DemodLTEServingCellIdx";
            public static string DemodLTESyncSigAntennaPort { get; set; } = "DemodLTESyncSigAntennaPort";
            public static string DemodLTEULHalfSubcarShift { get; set; } = "DemodLTEULHalfSubcarShift";
            public static string DLSyncType { get; set; } = "DLSyncType";
            public static string InactiveAntPathInclude { get; set; } = "InactiveAntPathInclude";
            public static string LTEAntennaAutoLocal { get; set; } = "LTEAntennaAutoLocal";
            public static string MpdcchStartSymbolNumber { get; set; } = "MpdcchStartSymbolNumber";
            public static string PbchRepetitionActive { get; set; } = "PbchRepetitionActive";
            public static string ULSyncType { get; set; } = "ULSyncType";
        }
    }
}

namespace Agilent.SA.Types
{
    /// <summary>Plain stand-in of an engine enumeration: each member is its own value.</summary>
    public partial class ListSequencerRadioBand
    {
        public static ListSequencerRadioBand CdmaCdma2000Mhz1700 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz1800 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz1900 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz1900_2nd { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz2100 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz2300 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz2500 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz2700 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz3300 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz3700 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz400 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz4200 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz4300 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz4800 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz800 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand CdmaCdma2000Mhz850 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand GsmEdgeGsm1800 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand GsmEdgeGsm1800E { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand GsmEdgeGsm1900 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand GsmEdgeGsm450 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand GsmEdgeGsm480 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand GsmEdgeGsm750 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand GsmEdgeGsm850 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand GsmEdgeGsm850E { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand GsmEdgeGsm900 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand GsmEdgeGsm900E { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand1 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand10 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand11 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand12 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand13 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand14 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand15 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand16 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand17 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand18 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand19 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand2 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand20 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand21 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand22 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand23 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand24 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand25 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand26 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand27 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand28 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand29 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand3 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand30 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand31 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand32 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand33 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand34 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand4 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand5 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand6 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand7 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand8 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteFddBand9 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand33 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand34 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand35 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand36 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand37 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand38 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand39 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand40 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand41 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand42 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand43 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand44 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand45 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand LteTddBand46 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand None { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand TdScdmaA { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand TdScdmaB { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand TdScdmaC { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand TdScdmaD { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand TdScdmaE { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand TdScdmaF { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand1 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand10 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand11 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand12 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand13 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand14 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand19 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand2 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand3 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand4 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand5 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand6 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand7 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand8 { get; set; } = new ListSequencerRadioBand();
        public static ListSequencerRadioBand WcdmaHspaBand9 { get; set; } = new ListSequencerRadioBand();
    }
}

namespace Agilent.SA.Measurements
{
    public partial class BtModeStateFactory
    {
        public partial class LMHChannel
        {
            public static LMHChannel HIGH { get; set; } = new LMHChannel();
            public static LMHChannel LOW { get; set; } = new LMHChannel();
            public static LMHChannel MID { get; set; } = new LMHChannel();
        }

        public partial class LEPhyEnum
        {
            public static LEPhyEnum Le1M { get; set; } = new LEPhyEnum();
            public static LEPhyEnum Le2M { get; set; } = new LEPhyEnum();
            public static LEPhyEnum LeCoded { get; set; } = new LEPhyEnum();
        }
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>Plain stand-in of an engine enumeration: each member is its own value.</summary>
    public partial class MaxMixerLevelRule
    {
        public static MaxMixerLevelRule Compression { get; set; } = new MaxMixerLevelRule();
        public static MaxMixerLevelRule Normal { get; set; } = new MaxMixerLevelRule();
        public static MaxMixerLevelRule TOI { get; set; } = new MaxMixerLevelRule();
    }
}

namespace Agilent.SA.InstInterfaces
{
    public partial class ViewDataSlice
    {
        /// <summary>Adds an on/off value for this slice's element of a parameter array, with its label.</summary>
        public virtual void AddOnOffValue(dynamic p0, int index, global::System.Func<string> labelFunc, dynamic p3, dynamic p4) => AddElementValue("OnOff", p0, index, null, labelFunc);
    }
}

namespace Agilent.SA.Application.ResourceCatalog
{
    public partial class EnumDisplayNames
    {
        /// <summary>The catalogue's resources (plain stand-in: each text is its own key).</summary>
        public static global::System.Resources.ResourceManager ResourceManager { get; set; } = new KeyResourceManager();

        public static global::System.Globalization.CultureInfo Culture { get; set; }
    }

    /// <summary>A resource manager whose every text is its own key (the stand-in catalogue's rule).</summary>
    public class KeyResourceManager : global::System.Resources.ResourceManager
    {
        public override string GetString(string name) => name;
        public override string GetString(string name, global::System.Globalization.CultureInfo culture) => name;
    }
}

namespace Keysight.XFramework
{
    public partial class ViewData
    {
        /// <summary>The dispatcher of the thread that made the view data (plain stand-in: every thread has access; work runs at once).</summary>
        public virtual StandInDispatcher Dispatcher { get; } = new StandInDispatcher();
    }

    /// <summary>
    /// Plain stand-in for the UI thread's dispatcher that a view data hands its work to: with no UI thread here, every
    /// caller has access and queued work runs at once. It names no WPF type, so a view data's work runs off Windows.
    /// </summary>
    public class StandInDispatcher
    {
        public bool CheckAccess() => true;
        public void BeginInvoke(global::System.Action action) => action?.Invoke();
        public void Invoke(global::System.Action action) => action?.Invoke();
    }
}

namespace Agilent.SA.Types
{
    /// <summary>The engine's data registers (plain stand-in: an enumeration read and written by number).</summary>
    public enum DataRegType
    {
    }

    /// <summary>The engine's result windows (plain stand-in: an enumeration read and written by number).</summary>
    public enum WindowIndexType
    {
    }
}

namespace Agilent.SA.Measurements
{
    /// <summary>The LTE-Advanced component carriers (plain stand-in: an enumeration read as a number).</summary>
    public enum LteAdvExtendedCarrier
    {
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>The host's settings panel: a panel that shows the values of its view data (plain stand-in).</summary>
    public partial class SettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public SettingsPanelViewModel(object viewData, object parent, object viewLocator, object serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
        }
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>A point of an X/Y table.</summary>
    public partial class XYPair
    {
        public XYPair(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>Orders points by X.</summary>
        public partial class SortByX : global::System.Collections.Generic.IComparer<XYPair>
        {
            public int Compare(XYPair a, XYPair b) => a.X.CompareTo(b.X);
        }
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>A table column that shows the elements of a numeric list parameter.</summary>
    public partial class TableListNumericParameterColumn : TableColumnBase
    {
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial interface INavigationService
    {
        /// <summary>Navigates to the view model.</summary>
        void Select(IViewModel viewModel, object p1 = null);
    }

    public partial class MeasurementViewModelBase
    {
        /// <summary>The measurement's hardkey panels.</summary>
        public virtual global::System.Collections.Generic.List<IViewModel> HardkeyPanels { get; set; } = new global::System.Collections.Generic.List<IViewModel>();
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>The arguments of a touch gesture at a position.</summary>
    public partial class TouchPositionRoutedEventArgs : global::System.Windows.RoutedEventArgs
    {
    }

    /// <summary>The arguments of a touch gesture with its data.</summary>
    public partial class TouchDataRoutedEventArgs : global::System.Windows.RoutedEventArgs
    {
    }
}

namespace Keysight.XFramework.Presentation
{
    using Keysight.XFramework.Common;

    public partial class ValueUtils
    {
        /// <summary>The owner's modifier, made on first read.</summary>
        public static ValueModifier<T> GetModifier<T>(T owner, ref ValueModifier<T> field) => field ?? (field = new ValueModifier<T>());

        /// <summary>Sets the owner's modifier.</summary>
        public static ValueModifier<T> SetModifier<T>(T owner, ref ValueModifier<T> field, ValueModifier<T> value) => field = value;

        /// <summary>The values of a view model or a view data.</summary>
        private static Values ValuesOf(object owner) =>
            owner is ViewModelBase viewModel ? viewModel.Values
            : owner is IViewData viewData ? viewData.Values
            : owner is DiagramViewModelBase diagram ? (Values)diagram.Values
            : null;

        /// <summary>Adds each value of the view data to the target under its own key, less the keys excluded.</summary>
        public static void AddAll(object target, object viewData, object excludeKeys)
        {
            var source = ValuesOf(viewData);
            var values = ValuesOf(target);
            if (source == null || values == null) return;
            var excluded = new global::System.Collections.Generic.HashSet<string>(Names(excludeKeys));
            foreach (var entry in source.Entries)
            {
                if (!excluded.Contains(entry.Key)) values.Add(entry.Key, entry.Value);
            }
        }

        /// <summary>Adds the view data's values of the given keys (those it has) to the target under their keys.</summary>
        public static void Include(object target, object viewData, params object[] keys)
        {
            var source = viewData as global::Agilent.SA.Vsa.IViewDataEx;
            var values = ValuesOf(target);
            if (source == null || values == null) return;
            foreach (var key in Names(keys))
            {
                var value = source[key];
                if (value != null) values.Add(key, value);
            }
        }

        /// <summary>The keys of a key, a list of keys or lists of keys.</summary>
        private static global::System.Collections.Generic.IEnumerable<string> Names(object keys)
        {
            if (keys == null) yield break;
            if (keys is string || !(keys is global::System.Collections.IEnumerable list))
            {
                yield return keys.ToString();
                yield break;
            }
            foreach (var item in list)
            {
                foreach (var name in Names(item)) yield return name;
            }
        }
    }
}
