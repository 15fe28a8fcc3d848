// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.CodeDomainWcdma, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.CodeDomainWcdma
{
    public partial class DemodModSchemeType
    {
        public static global::Agilent.SA.Measurements.CodeDomainWcdma.DemodModSchemeType _4PAMD { get; set; }
        public static global::Agilent.SA.Measurements.CodeDomainWcdma.DemodModSchemeType _4PAMU { get; set; }
        public static dynamic Auto { get; set; }
        public static global::Agilent.SA.Measurements.CodeDomainWcdma.DemodModSchemeType HSPKI4PAMQ4PAM { get; set; }
        public static global::Agilent.SA.Measurements.CodeDomainWcdma.DemodModSchemeType HSPKI4PAMQBPSK { get; set; }
        public static global::Agilent.SA.Measurements.CodeDomainWcdma.DemodModSchemeType HSPKIBPSKQ4PAM { get; set; }
        public static dynamic Qam16 { get; set; }
        public static dynamic Qam64 { get; set; }
        public static dynamic Qpsk { get; set; }
        public DemodModSchemeType() { }
    }
}
