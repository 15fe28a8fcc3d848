// <stubgen> Plain stand-in for the host's namespace Keysight.XFramework.Win.Services, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.XFramework.Win.Services
{
    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public partial class RapHyphenViewAttribute : global::System.Attribute
    {
        public RapHyphenViewAttribute(string p0, string p1, string p2, int p3, int p4) { }
        public RapHyphenViewAttribute() { }
    }
}
