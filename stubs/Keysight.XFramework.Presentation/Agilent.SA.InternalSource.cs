// <stubgen> Plain stand-in for the host's namespace Agilent.SA.InternalSource, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.InternalSource
{
    public partial class InternalSourceCtrl
    {
        public virtual void AddWaveformToLicenseSlot(dynamic fileName) { }
        public virtual void DeleteWfmSegment(dynamic selectedRowIndex) { }
        public virtual void DoReplaceWaveformInLicenseSlot(dynamic currentMultipackLicenseSlot, dynamic fileName) { }
        public virtual void DoUpdateWaveformHeader(global::Keysight.XFramework.Presentation.WaveformHeader desiredHeader, dynamic fileName, dynamic fileInfo) { }
        public virtual global::System.Collections.Generic.IEnumerable<string> GetArbFileToLoadList() => default;
        public virtual global::Keysight.XFramework.Presentation.WaveformHeader GetDefaultHeader() => default;
        public virtual dynamic getLicenseInfoString(ref global::Keysight.XFramework.Presentation.ArbFileInformation p0) => default;
        public virtual int GetNumberAssignedLicenses() => default;
        public virtual int GetTotalNumberLicenseSlotsAvailable() => default;
        public virtual global::Keysight.XFramework.Presentation.WaveformHeader GetWaveformHeader(dynamic fileInfo) => default;
        public virtual void InitialiseWfmSequence() { }
        public virtual void InsertWfmSegment(string p0) { }
        public virtual void NewArbFileDelete(dynamic p0, string p1) { }
        public virtual void NewArbFileDeleteAll(dynamic p0) { }
        public virtual bool NewArbFileSelWave(dynamic p0, string p1) => default;
        public virtual void ValidateSignalStudioLicense(string waveformName) { }
        public virtual global::System.Collections.Generic.Dictionary<string, global::Keysight.XFramework.Presentation.ArbFileInformation> ArbFileList { get; set; }
        public virtual dynamic DataDictionary { get; set; }
        public virtual bool IsBBFreqOffsetSupported { get; set; }
        public virtual bool IsRFBlankingAllowed { get; set; }
        public virtual bool IsTriggerOutPolarityAllowed { get; set; }
        public virtual dynamic WfmSequenceRecords { get; set; }
        public InternalSourceCtrl() { }
    }
}
