// <stubgen> Plain stand-in for the host's namespace Agilent.Sa.SystemApplication, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.Sa.SystemApplication
{
    public partial class ShowContent
    {
        public virtual global::Keysight.XFramework.Presentation.ContentData GetIProbeCalTimes() => new global::Keysight.XFramework.Presentation.ContentData();
        public virtual global::Keysight.XFramework.Presentation.ContentData GetIqCableCalTimes() => new global::Keysight.XFramework.Presentation.ContentData();
        public virtual global::Keysight.XFramework.Presentation.ContentData GetQProbeCalTimes() => new global::Keysight.XFramework.Presentation.ContentData();
        public ShowContent() { }
    }
}
