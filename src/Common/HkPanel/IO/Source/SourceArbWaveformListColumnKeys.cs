/*
 * Column keys for ARB waveform list tables; the dialogs pass Waveform, Type and Status both as a
 * column's key and, through LabelFunction, as its header text.
 */
namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    public static class SourceArbWaveformListColumnKeys
    {
        public static string Waveform = "Waveform";
        public static string Type = "Type";
        public static string Status = "Status";
        public static string Segment = "Segment";
        public static string Repetitions = "Repetitions";
        public static string Marker1 = "Marker1";
        public static string Marker2 = "Marker2";
        public static string Marker3 = "Marker3";
        public static string Marker4 = "Marker4";
    }
}
