// Hand-written plain stand-ins (part Demod): members the project's calls need that the generated stand-ins lack.
namespace Agilent.SA.Data
{
    /// <summary>
    /// The engine's data dictionary as the analog demod view data name it (plain stand-in: the same
    /// members as Agilent.SA.InstInterfaces.IDataDictionary).
    /// </summary>
    public partial interface IDataDictionary : global::Agilent.SA.InstInterfaces.IDataDictionary
    {
    }
}

namespace Agilent.SA.Measurements.DDemod
{
    /// <summary>The members of the digital demod "View" parameter (plain stand-in: the ones the project names).</summary>
    public enum DDemodView
    {
        Decode = 0,
    }
}

namespace Keysight.SA.Data
{
    public partial class DataObject
    {
        /// <summary>The lock that guards the engine's data while it is read (plain stand-in: one shared object).</summary>
        public static object SyncRoot { get; } = new object();
    }
}
