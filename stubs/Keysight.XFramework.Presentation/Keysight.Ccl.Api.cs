// <stubgen> Plain stand-in for the host's namespace Keysight.Ccl.Api, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.Ccl.Api
{
    public partial class InstrumentException : global::System.Exception
    {
        public InstrumentException() { }
    }
    public enum ScpiStatusNumber
    {
        data_out_of_range = 0,
        DATA_OUT_OF_RANGE = 1,
        DataOutOfRange = 2,
        ExecutionError = 3,
        MassStorageError = 4,
        MissingParameter = 5,
        ParameterError = 6,
        SettingsConflict = 7,
    }
}
