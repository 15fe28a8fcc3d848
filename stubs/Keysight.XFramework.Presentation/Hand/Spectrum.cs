// Hand-written plain stand-ins (part Spectrum): members the project's calls need that the generated stand-ins lack.
namespace Agilent.SA.Measurements.SpuriousEmission
{
    /// <summary>The spurious emission measurement's range parameter factory (plain stand-in: the range count is only carried).</summary>
    public partial class SpuriousEmissionRangeParamStateFactory
    {
        /// <summary>The number of ranges of the range table.</summary>
        public static int c_NumberOfRanges;
    }
}

namespace Keysight.XFramework.Presentation
{
    using Keysight.SA.Data;

    /// <summary>The SEM measurement's data dictionary (plain stand-in: the SEM view data read its parameter names from it).</summary>
    public partial interface ISemDataDictionary
    {
        IEnumParameter MeasType { get; }
        IEnumParameterArray OffsetFreqDefineArray { get; }
        IEnumParameterArray InnerOffsetFreqDefineArray { get; }
    }

    /// <summary>The display hardkey panel's view data (plain stand-in: the channel power screen reads a key name from it).</summary>
    public partial interface IDisplayHardkeyPanelViewDataEx
    {
        IViewModel MeasDisplayVM { get; }
    }

    /// <summary>The channel power measurement's result trace (plain stand-in: its trace holder).</summary>
    public partial interface IChpResultTrace
    {
        IDeltaTraceHolder ResultTraceHolder { get; }
    }

    /// <summary>The monitor spectrum measurement's result traces (plain stand-in: one trace holder per trace).</summary>
    public partial interface IMonitorSpectrumResultTrace
    {
        IDeltaTraceHolder[] ResultTraceHolders { get; }
    }

    /// <summary>A trace holder (plain stand-in: the count of valid trace points).</summary>
    public partial interface IDeltaTraceHolder
    {
        int ValidNumberOfPoints { get; }
    }

    /// <summary>The spurious emission measurement's result records (plain stand-in: the list of records).</summary>
    public partial interface IResultRecords
    {
        System.Collections.IList ResultRecords { get; }
    }

    /// <summary>A measurement's data dictionary (plain stand-in: the SEM view data read a parameter name from it).</summary>
    public partial interface IMeasDataDictionary
    {
        IIntParameter RadioDeviceIndex { get; }
    }
}

namespace Agilent.SA.InstInterfaces
{
    /// <summary>The display's sync root (plain stand-in: the lock object the spurious emission table reads its records under).</summary>
    public partial interface IDisplaySyncRoot
    {
        object DisplaySyncRoot { get; }
    }
}
