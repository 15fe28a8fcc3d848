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
        public enum CommandSet
        {
            SCPI = 0,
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
        public enum ENRTables
        {
            CAL = 0,
            MEAS = 1,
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
        public enum LossCompType
        {
            DUTToNo = 0,
            NoToDUT = 1,
        }
        public enum MarkerTraceEnum
        {
            Lower = 0,
            Trace1 = 1,
            Trace2 = 2,
            Upper = 3,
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
        public enum NFNoiseSourceType
        {
            Auto = 0,
            NoiseSource = 1,
        }
        public enum NoiseSourceState
        {
            Off = 0,
        }
        public enum ProfileCalibrationStatus
        {
            Calibrating = 0,
            InProgress = 1,
            Pending = 2,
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
        public enum TColdMode
        {
            Default = 0,
            User = 1,
        }
        public partial class UncertaintyCalcExtPreamp
        {
            public static implicit operator int(global::Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.UncertaintyCalcExtPreamp value) => default;
            public UncertaintyCalcExtPreamp() { }
        }
    }
}
