// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.QpskEvm, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.QpskEvm
{
    public partial class SA
    {
        public SA() { }
        public partial class Data
        {
            public Data() { }
            public partial interface IEnumParameter
            {
                dynamic Value { get; }
            }
        }
    }
}
