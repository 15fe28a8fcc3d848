// Hand-written plain stand-ins (part CleanA): members the project's calls need that the generated stand-ins lack.
namespace Agilent.SA.Measurements.LogPlot
{
    /// <summary>The log plot measurement's marker functions (plain stand-in: the members the project names).</summary>
    public enum MarkerFunctionType
    {
        Off = 0,
        BandPower = 1,
        IntegNoise = 2,
        NFactor = 3,
        PeakExcursion = 4,
        ResidualFM = 5,
        RmsNoise = 6,
        SSB_Phase_Noise = 7,
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>
    /// The host's result view model: the project holds every result view model (ResultViewModelEx)
    /// as a ResultViewModel, so ResultViewModelEx derives from it.
    /// </summary>
    public partial class ResultViewModel
    {
        public ResultViewModel(object viewData, object parent, object viewLocator, object serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
        }
    }

    public partial class ResultViewModelEx : ResultViewModel
    {
    }
}

namespace Agilent.SA.Graph.DrawEngine.Wpf
{
    /// <summary>How the pulse graph draws its map: scalar trace, color map, spectrogram only, or spectrogram over spectrum.</summary>
    public enum MapType
    {
        Scalar = 0,
        Color = 1,
        OnlySpectrogram = 2,
        SpectrogramterSpectrum = 3,
    }
}

namespace Keysight.XFramework.Common
{
    public partial class NumericConverter
    {
        public virtual Units Units { get; set; }
    }
}

namespace Keysight.XFramework.Presentation
{
    using Keysight.XFramework.Common;

    public partial class Screen
    {
        public virtual ServiceContext ServiceContext { get; set; }
    }

    public partial class LocalDataTable
    {
        /// <summary>The value that holds the selected row index.</summary>
        public virtual IViewValue SelectedRowIndexValue { get; set; }
    }

    public partial class EditableLocalDataTable
    {
        /// <summary>The value that holds the selected row index.</summary>
        public virtual IViewValue SelectedRowIndexValue { get; set; }
    }

    public partial class SortableLocalDataTable
    {
        /// <summary>The value that holds the selected row index.</summary>
        public virtual IViewValue SelectedRowIndexValue { get; set; }
    }
}

namespace Keysight.XFramework.Common
{
    public partial class EnumParamValue
    {
        /// <summary>A copy of this value (plain stand-in: a member-wise copy).</summary>
        public virtual EnumParamValue Clone() => (EnumParamValue)MemberwiseClone();
    }
}

namespace Keysight.XFramework.Presentation
{
    using System.Collections.Generic;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Graph.DrawEngine.Wpf;
    using Agilent.SA.Measurements.Pulse;

    public partial class ComputedValue<T0>
    {
        /// <summary>A value computed from the given parameters (plain stand-in: the dependencies are only taken).</summary>
        public ComputedValue(object data, string key, bool requiresSingleUpdate, object[] dependentParameters) { }
    }

    public partial class PulseHighlightInfoGenerator
    {
        /// <summary>The highlight slots of the selected pulses (plain stand-in: no pulses are measured, so none).</summary>
        public virtual List<PulseHighlightInfo> GenerateHighlightInfos(ResultData resultData, int startPulseNumber, int pulseCount, SelectedPulsesPart part, bool isNumberVisible)
            => new List<PulseHighlightInfo>();

        /// <summary>The highlight slots of the selected pulses (plain stand-in: no pulses are measured, so none).</summary>
        public virtual List<PulseHighlightInfo> GenerateHighlightInfos(ResultData resultData, int startPulseNumber, int pulseCount, SelectedPulsesPart part, bool isNumberVisible, bool p5)
            => new List<PulseHighlightInfo>();
    }

    public partial class ResultSetViewModelEx
    {
        /// <summary>Sets the results shown in this layout, in order.</summary>
        public virtual void SetResults(IEnumerable<ResultViewModelEx> results) { Results = new List<dynamic>(results); }
    }
}

namespace Agilent.SA.Graph.DrawEngine.Wpf
{
    public partial class PulseHighlightInfo
    {
        public virtual Agilent.SA.Application.ResourceCatalog.SelectedPulsesPart Part { get; set; }
    }
}

namespace Agilent.SA.Measurements.Pulse
{
    using Keysight.XFramework.Presentation;

    public partial class PulseMeasurement
    {
        public static int GetScatterIndex(ResultData resultData) => default;
        public static int GetScatterIndex(TraceData traceData) => default;
        public static TraceData GetPrimaryTrace(ResultData resultData) => default;
    }
}

namespace Agilent.SA.Application.ResourceCatalog
{
    using Keysight.XFramework.Common;

    public partial class SoftpanelResources
    {
        public partial class Methods
        {
            public static ResourceString Page { get; set; } = "Page";
        }
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial interface IMeasurementInfo
    {
        /// <summary>The result layouts the measurement offers, by index.</summary>
        System.Collections.Generic.IList<IViewInfo> ViewInfos { get; }
    }

    public partial class ViewInfo
    {
        public virtual string Name { get; set; }
    }
}

namespace Agilent.SA.InstInterfaces
{
    /// <summary>The dictionary's key lookup with its availability flag, as the project calls it.</summary>
    public static class DataDictionaryContainsExtensions
    {
        /// <summary>
        /// Whether the dictionary holds the key (plain stand-in: parameters carry no availability,
        /// so the flag is only taken).
        /// </summary>
        public static bool Contains(this IDataDictionary data, string key, bool available) => data.Contains(key);
    }
}

namespace Keysight.XFramework.Presentation
{
    using System;

    /// <summary>The common base of the host's view values.</summary>
    public partial class ValueMetadataBase : ViewValueBase
    {
    }

    public partial class TableBooleanColumn
    {
        /// <summary>The cell value of a row.</summary>
        public virtual Func<int, bool> GetFunction { get; set; }

        /// <summary>Stores the cell value of a row.</summary>
        public virtual Action<int, bool> SetFunction { get; set; }
    }

    /// <summary>The host's Y-axis annotation generator: one label a division, written out by index.</summary>
    public partial class YSideAnnotGenerator : Agilent.SA.Types.IYSideAnnotGenerator
    {
        /// <summary>Writes the annotation text of a division, by index.</summary>
        public virtual Action<int, string> UpdateResultAction { get; set; }

        /// <summary>Writes each division's value (plain stand-in: the value as text, without unit scaling).</summary>
        public virtual void UpdateAnnotations(double yScalePerDiv, int numOfAnnotations, Agilent.SA.Types.ScaleType yScaleType, bool support4Digits, bool support2DigitsVolt)
        {
            for (int i = 0; i < numOfAnnotations; i++)
            {
                UpdateResultAction(i, GetYAnnotFunc(i).ToString());
            }
        }
    }
}

namespace Agilent.SA.Measurements.FrequencyScan
{
    using Agilent.SA.Serialize;

    public partial class FreqScanMeasurement
    {
        public static DataContainerType MeasResultHtmlDataContainerType { get; set; }
        public static DataContainerType MeasResultPdfDataContainerType { get; set; }
        public static DataContainerType ScanTableDataContainerType { get; set; }
        public static DataContainerType SignalListDataContainerType { get; set; }
    }
}

namespace Agilent.SA.Measurements.DisturbanceAnalyzer
{
    using Agilent.SA.Serialize;

    public partial class DanMeasurement
    {
        public static DataContainerType DisturbanceListDataContainerType { get; set; }
        public static DataContainerType MeasResultDataContainerType { get; set; }
    }
}

namespace Agilent.SA.Measurements.Apd
{
    public partial class ApdMeasurement
    {
        public static Agilent.SA.Serialize.DataContainerType SignalListContainerType { get; set; }
    }
}

namespace Keysight.SA.Data
{
    public partial class TransformedParamValue<T0>
    {
        public virtual System.Func<string> LabelFunc { get; set; }
    }
}
