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

    /// <summary>A measurement's data dictionary (plain stand-in: the SEM view data read a parameter name from it).</summary>
    public partial interface IMeasDataDictionary
    {
        IIntParameter RadioDeviceIndex { get; }
    }
}
