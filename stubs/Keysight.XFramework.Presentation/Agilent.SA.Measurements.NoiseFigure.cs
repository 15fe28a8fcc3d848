// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.NoiseFigure, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.NoiseFigure
{
    public partial class NoiseFigureEnums
    {
        public NoiseFigureEnums() { }
        public enum CalStatus
        {
            Cal = 0,
            CalInterpolation = 1,
            UncalALittle = 2,
        }
        public partial class CommandSet
        {
            public static global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.CommandSet SCPI { get; set; }
            public CommandSet() { }
        }
        public enum DataDisplay
        {
            Both = 0,
            Trace1Data = 1,
            Trace2Data = 2,
        }
        public enum ENRStatus
        {
            AutoHasData = 0,
            Resolved = 1,
            UnSupported = 2,
        }
        public partial class ENRTables
        {
            public static global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.ENRTables CAL { get; set; }
            public static global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.ENRTables MEAS { get; set; }
            public ENRTables() { }
        }
        public enum ImportExportDataType
        {
            ENR = 0,
            LossTable = 1,
            NFactorDB = 2,
            NfigUncertCalcResult = 3,
            NoiseFigureCalLoss = 4,
            NoiseFigureExternENRData = 5,
            NoiseFigureExternENRDataCorrections = 6,
            NoiseFigureMeasureLoss = 7,
            NoiseFigureUserFreqList = 8,
            Trace = 9,
        }
        public enum Layout
        {
            FullTable = 0,
            Meter = 1,
            MeterView = 2,
            Sep = 3,
            SingleTrace = 4,
            SplitTrace = 5,
            TabularEditor = 6,
        }
        public partial class LossCompType
        {
            public static global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.LossCompType DUTToNo { get; set; }
            public static global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.LossCompType NoToDUT { get; set; }
            public LossCompType() { }
        }
        public partial class MarkerTraceEnum
        {
            public static dynamic Lower { get; set; }
            public static global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.MarkerTraceEnum Trace1 { get; set; }
            public static global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.MarkerTraceEnum Trace2 { get; set; }
            public static dynamic Upper { get; set; }
            public MarkerTraceEnum() { }
        }
        public enum NfigSignalPath
        {
            Auto = 0,
            IntPaOnly = 1,
            PreampOut = 2,
            UsbPaOnly = 3,
            UserDefined = 4,
        }
        public enum NFManualMode
        {
            Cold = 0,
            ColdMeasure = 1,
            HotMeasure = 2,
        }
        public partial class NFNoiseSourceType
        {
            public static global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.NFNoiseSourceType Auto { get; set; }
            public static global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.NFNoiseSourceType NoiseSource { get; set; }
            public NFNoiseSourceType() { }
        }
        public partial class NoiseSourceState
        {
            public static global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.NoiseSourceState Off { get; set; }
            public NoiseSourceState() { }
        }
        public partial class ProfileCalibrationStatus
        {
            public static global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.ProfileCalibrationStatus Calibrating { get; set; }
            public static dynamic InProgress { get; set; }
            public static dynamic Pending { get; set; }
            public ProfileCalibrationStatus() { }
        }
        public enum RefPosition
        {
            Bottom = 0,
            Center = 1,
            Middle = 2,
            Top = 3,
        }
        public enum SelectedFreqList
        {
            IFUser = 0,
            LOUser = 1,
        }
        public partial class TColdMode
        {
            public static dynamic Default { get; set; }
            public static global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.TColdMode User { get; set; }
            public TColdMode() { }
        }
        public partial class UncertaintyCalcExtPreamp
        {
            public static implicit operator int(global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.UncertaintyCalcExtPreamp value) => default;
            public UncertaintyCalcExtPreamp() { }
        }
    }
}
