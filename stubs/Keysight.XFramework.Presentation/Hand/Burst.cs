// Hand-written plain stand-ins (part Burst): members the project's calls need that the generated stand-ins lack.
namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections.Generic;
    using Keysight.XFramework.Common;

    /// <summary>A dialog page that shows the view T0 with the values its page adds (plain stand-in).</summary>
    public partial class StdDialogPageViewModel<T0> : DialogPageViewModelEx
    {
        public StdDialogPageViewModel(object viewData, object parent, object viewLocator, object serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) { }

        protected override Type ViewType { get => typeof(T0); set { } }
    }

    /// <summary>The host window's view model; its status tool bar is only carried (plain stand-in).</summary>
    public partial class InstrumentHostViewModel
    {
        public virtual LocalValue<StatusToolBarViewModel> StatusToolBarViewModel { get; set; } = new LocalValue<StatusToolBarViewModel>("StatusToolBarViewModel");
    }

    /// <summary>The host's status tool bar; its indicator is only carried (plain stand-in).</summary>
    public partial class StatusToolBarViewModel
    {
        public virtual object StatusIndicator { get; set; }
    }

    /// <summary>The host's status indicator: the status messages it shows (plain stand-in).</summary>
    public partial class StatusIndicatorViewModel
    {
        public virtual LocalValue<RangeObservableCollection<StatusInfo>> StatusCollection { get; set; } = new LocalValue<RangeObservableCollection<StatusInfo>>("StatusCollection");
    }

    /// <summary>An observable collection (plain stand-in: the framework's collection does the work).</summary>
    public partial class RangeObservableCollection<T0> : System.Collections.ObjectModel.ObservableCollection<T0>
    {
    }

    /// <summary>A result layout of four results beside a fifth (plain stand-in: the sizes are only carried).</summary>
    public partial class QuadVertHorzResultViewModel : ResultSetViewModelEx
    {
        public QuadVertHorzResultViewModel(object viewData, object parent, object viewLocator, object serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) { }
        public virtual void SetSize(double p0, double p1) { }
    }

    /// <summary>Names of the pulse measurement's parameters (plain stand-in: each name is its own key).</summary>
    public partial class PulseKeys
    {
        public static global::Keysight.XFramework.Common.ResourceString DemodPulseFreqReportMode { get; set; } = "DemodPulseFreqReportMode";
    }

    /// <summary>The PFER measurement's marker data (plain stand-in: no marker data, so every reading is 0).</summary>
    public partial class PferMarkerDataHandler
    {
        public virtual double GetAnnotationYandZValue(int index, bool p1) => default;
        public virtual double GetMarkerAbsXPosition(int index) => default;
        public virtual double GetMarkerAbsYPosition(int index) => default;
    }
}

namespace Xsa
{
    /// <summary>Names of the transmit power setup parameters (plain stand-in: each name is its own key).</summary>
    public partial class Names
    {
        public static string EnableNonStdMeasurements { get; set; } = nameof(EnableNonStdMeasurements);
    }
}

namespace Agilent.SA.Measurements
{
    /// <summary>The SAM manager (plain stand-in: the lock object is a plain object).</summary>
    public partial class SAMManager
    {
        public virtual object UIUpdateSyncRoot { get; } = new object();
    }
}

namespace Agilent.SA.Measurements.Pulse
{
    /// <summary>The pulse measurement's result kinds (plain stand-in: each name is only carried).</summary>
    public enum ResultData
    {
        AmplitudeMeHist = 0,
        AvgDroop = 1,
        BottomAtMin = 2,
        BottomDroop = 3,
        BottomMeHist = 4,
        Carrier = 5,
        CarrierHist = 6,
        Chirp = 7,
        ChirpHist = 8,
        ChirpVsFrequency = 9,
        ChirpVsSample = 10,
        ClassicViewTable = 11,
        DecayHist = 12,
        DecodeHist = 13,
        DecodeTrend = 14,
        DeltaCarrier = 15,
        DeltaCarrierHist = 16,
        DeltaPhase = 17,
        DeltaPhaseHist = 18,
        Droop = 19,
        DroopHist = 20,
        DSE_av = 21,
        DSE_avHist = 22,
        DSE_max = 23,
        DSE_maxHist = 24,
        DSE_min = 25,
        DSE_minHist = 26,
        Duty = 27,
        DutyCycle = 28,
        DutyCycleHist = 29,
        DutyHist = 30,
        FallOvershoot = 31,
        FallOvershootHist = 32,
        FallPercent = 33,
        FallPercentHist = 34,
        FallTime = 35,
        FallTimeHist = 36,
        FallUncertainty = 37,
        FallUncertaintyHist = 38,
        FreqDeviationP2P = 39,
        FreqDeviationP2PHist = 40,
        FreqDeviationRMS = 41,
        FreqDeviationRMSHist = 42,
        FreqOnLine = 43,
        MagEvm = 44,
        MarkerFrequency = 45,
        MarkerFrequencyHist = 46,
        MarkerTable = 47,
        MaxOffPower = 48,
        OffEvm = 49,
        OutputHist = 50,
        OutputTrend = 51,
        PdwHist = 52,
        PdwTrend = 53,
        PeakOffPower = 54,
        Period = 55,
        PeriodHist = 56,
        PeriodPRD = 57,
        PeriodPRDHist = 58,
        Phase = 59,
        PhaseError = 60,
        PhaseErrorHist = 61,
        PhaseErrorPP = 62,
        PhaseErrorPPHist = 63,
        PhaseErrorRMS = 64,
        PhaseErrorRMSHist = 65,
        PhaseOffset = 66,
        PhaseOffsetBegin = 67,
        PhaseOffsetBeginHist = 68,
        PhaseOffsetHist = 69,
        PkRippleTimeHist = 70,
        PowerOnCont = 71,
        PowerOnLine = 72,
        PowerOnPdw = 73,
        PowerOnPulse = 74,
        PowerOnScan = 75,
        PRFUncertainty = 76,
        PRFUncertaintyHist = 77,
        Pulse = 78,
        PulseAmpData = 79,
        PulseBuilderVsSample = 80,
        PulsePhaseData = 81,
        PulseVsSample = 82,
        ResultTable = 83,
        RippleHist = 84,
        RippleP2P = 85,
        RipplePk_00_10 = 86,
        RipplePk_00_10Hist = 87,
        RipplePk_10_90 = 88,
        RipplePk_10_90Hist = 89,
        RipplePk_90_100 = 90,
        RipplePk_90_100Hist = 91,
        RiseOvershoot = 92,
        RiseOvershootHist = 93,
        RMS_00_10 = 94,
        RMS_00_10Hist = 95,
        RMS_10_90 = 96,
        RMS_10_90Hist = 97,
        RMS_90_100 = 98,
        RMS_90_100Hist = 99,
        RMS_Max = 100,
        RMS_MaxHist = 101,
        RMS_Mean = 102,
        RMS_MeanHist = 103,
        RMS_Min = 104,
        RMS_MinHist = 105,
        ScatterIntraPulseErr2Dfm = 106,
        ScatterIntraPulseRecovered2Dfm = 107,
        ScatterIntraPulseTrue2Dfm = 108,
        Spectrum = 109,
        StatisticalWaveform = 110,
        TableGeneralSettingDisplay = 111,
        TopAtMax = 112,
        TopAtMaxHist = 113,
        TopAtMinHist = 114,
        TopAtPctHist = 115,
        TopDroop = 116,
        TraceData = 117,
        Vid = 118,
        VidDecay = 119,
        VidFall = 120,
        VidRise = 121,
        VidSettled = 122,
        VidTop = 123,
        VidWidth = 124,
        VtopHist = 125,
        Width = 126,
        WidthHist = 127,
        AutoCorrelation = 128,
        AverageSpectrum = 129,
        CumulativeStats = 130,
        CurrentPulseStats = 131,
        CurrentStats = 132,
        FFT = 133,
        FreqPhase = 134,
        IqTimeCapture = 135,
        LongPulseTable = 136,
        PvT = 137,
        Ripple = 138,
        StaticSpectrum = 139,
        StaticTimeCapture = 140,
    }
}

namespace Agilent.SA.Measurements.IbspMeasurement
{
    /// <summary>Names of the in-band spurious measurement's parameters (plain stand-in: each name is its own key).</summary>
    public partial class IBSpuriousNames
    {
        public static string GuardPosition { get; set; } = nameof(GuardPosition);
        public static string MarkerBandLeft { get; set; } = nameof(MarkerBandLeft);
        public static string MarkerBandRight { get; set; } = nameof(MarkerBandRight);
        public static string MarkerBandSpan { get; set; } = nameof(MarkerBandSpan);
        public static string MarkerFunctionType { get; set; } = nameof(MarkerFunctionType);
        public static string MaxNeg500kHzTxPower { get; set; } = nameof(MaxNeg500kHzTxPower);
        public static string MaxNumOfExceptions { get; set; } = nameof(MaxNumOfExceptions);
        public static string MaxPos500kHzTxPower { get; set; } = nameof(MaxPos500kHzTxPower);
        public static string MeasTime { get; set; } = nameof(MeasTime);
        public static string TimeOffset { get; set; } = nameof(TimeOffset);
    }
}

namespace Agilent.SA.Measurements.TxPower
{
    /// <summary>Where the X reference value sits on the graph (plain stand-in).</summary>
    public enum XRefPosition
    {
        Left = 0,
        Center = 1,
        Right = 2,
    }

    /// <summary>Where the Y reference value sits on the graph (plain stand-in): the lower and upper edge are the
    /// engine's other names of the bottom and the top.</summary>
    public enum YRefPosition
    {
        Bottom = 0,
        Center = 1,
        Top = 2,
        YlowerEdge = Bottom,
        YupperEdge = Top,
    }

    /// <summary>How the transmit power measurement finds the burst (plain stand-in).</summary>
    public enum MeasMethod
    {
        AboveThresholdLevel = 0,
        AutoBurstPowerSearch = 1,
        BurstWidth = 2,
        SptsWidth = 3,
        ThresholdLevel = 4,
        TimeGated = 5,
    }
}

namespace Agilent.SA.Measurements.WlanPvT
{
    /// <summary>The traces a WLAN power-versus-time marker can sit on (plain stand-in).</summary>
    public enum MarkerTraceType
    {
        Trace_BurstPower = 0,
        Trace_MaxHold = 1,
        Trace_MinHold = 2,
    }
}

namespace Agilent.SA.Graph.DrawEngine.Wpf
{
    /// <summary>The direction of the X axis peak style (plain stand-in).</summary>
    public enum PeakType
    {
        LeftToRight = 0,
        RightToLeft = 1,
    }

    /// <summary>How far the scale limits the data (plain stand-in).</summary>
    public enum ScaleLimitType
    {
        LimitAmptMaxAmpt = 0,
        LimitFull = 1,
    }
}

namespace Keysight.SA.Measurements.Common
{
    /// <summary>Names of the common measurement parameters (plain stand-in: each name is its own key).</summary>
    public static partial class Common
    {
        public static string GateSource { get; set; } = nameof(GateSource);
        public static string LevelTrigger { get; set; } = nameof(LevelTrigger);
        public static string PeriodicRfBurstItems { get; set; } = nameof(PeriodicRfBurstItems);
        public static string PeriodicSyncSrc { get; set; } = nameof(PeriodicSyncSrc);
        public static string TrigHoldType { get; set; } = nameof(TrigHoldType);
        public static string TriggerSource { get; set; } = nameof(TriggerSource);
    }

    /// <summary>Names of the common measurement's own parameters (plain stand-in: each name is its own key).</summary>
    public static partial class CommonMeasurement
    {
        public static string RFBTrigTransDelComp { get; set; } = nameof(RFBTrigTransDelComp);
    }

    /// <summary>Names of the custom demod format parameters (plain stand-in: each name is its own key).</summary>
    public static partial class Keysight_RfVsaCustomFormats_Demod
    {
        public static string AcquisitionsPerTrigger { get; set; } = nameof(AcquisitionsPerTrigger);
        public static string SettingTreeName { get; set; } = nameof(SettingTreeName);
    }

    /// <summary>Names of the sweep parameters (plain stand-in: each name is its own key).</summary>
    public static partial class Sweep
    {
        public static string TrigExt1Delay { get; set; } = nameof(TrigExt1Delay);
        public static string TrigExt2Delay { get; set; } = nameof(TrigExt2Delay);
    }
}
