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

namespace Agilent.XFramework
{
    public partial class CommonUtilities
    {
        /// <summary>The code-analysis names the project's SuppressMessage attributes use (plain stand-in: each is its own key).</summary>
        public static class ComplexityAnalysis
        {
            public const string Category = nameof(Category);
            public const string IdPodMaintainabilityIndexRule = nameof(IdPodMaintainabilityIndexRule);
        }
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial interface IAmptd
    {
        /// <summary>The external attenuation in dB (its name is the engine's parameter name).</summary>
        double ExternalAttenuation { get; set; }
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial interface IDDemodMeasInfoProvider
    {
        /// <summary>Whether the measurement has new trace data to show.</summary>
        bool GetStatusForUpdate();

        /// <summary>Whether user-defined filters are available, which the demod-info save and recall need.</summary>
        bool IsUserDefinedFilterAvailable { get; }
    }

    public partial interface IVmaLimitsHandler
    {
        /// <summary>The limit line with this index.</summary>
        VmaLimit this[int index] { get; }

        /// <summary>Fills the limit and margin extrema traces of the limit with this index.</summary>
        void BuildExtrema(int index, double[] limitTrace, double[] marginTrace);
    }

    /// <summary>One limit line of the digital demod limits (plain stand-in: its settings are stored).</summary>
    public partial class VmaLimit
    {
        public virtual int NumberOfTracePoints { get; set; }
        public virtual bool LimitDisplayOn { get; set; }
        public virtual int ResultUID { get; set; }
        public virtual double TraceStart { get; set; }
        public virtual double TraceStop { get; set; }
        public virtual double[] LimitYArray { get; set; }
        public virtual double[] MarginYArray { get; set; }
        public virtual bool Upper { get; set; }
        public virtual double[] LimitXYParameters { get; set; }
    }
}

namespace Agilent.SA.Measurements.DDemod
{
    /// <summary>
    /// The formats a digital demod result is shown in (plain stand-in: the members the project
    /// names, numbered in name order; a result index packs data type * 100 + format).
    /// </summary>
    public enum TraceFormatType
    {
        Constellation = 0,
        Envelope = 1,
        GraphPolar = 2,
        IEye = 3,
        Imaginary = 4,
        IqPolar = 5,
        Linear = 6,
        LinearLog = 7,
        QEye = 8,
        Real = 9,
        TFormatBlank = 10,
    }
}
