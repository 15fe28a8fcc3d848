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

        /// <summary>The view the host shows for this view model, once it is attached.</summary>
        public virtual System.Windows.FrameworkElement View { get; set; }
    }

}

namespace Keysight.XFramework.Presentation
{
    using System.Collections.Generic;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Graph.DrawEngine.Wpf;
    using Agilent.SA.Measurements.Pulse;

    /// <summary>
    /// The host's sweep panel base: the project holds a settings panel (FscSweepPanelViewModel)
    /// as a SweepPanelViewModelEx, so SettingsPanelViewModelEx derives from it.
    /// </summary>
    public partial class SweepPanelViewModelEx
    {
        public SweepPanelViewModelEx(object viewData, object parent, object viewLocator, object serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
        }
    }

    public partial class SettingsPanelViewModelEx : SweepPanelViewModelEx
    {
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
        public virtual ResultSetViewModelEx SetResults(IEnumerable<ResultViewModelEx> results) { Results = new List<ResultViewModelEx>(results); return this; }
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
        /// <summary>The scatter slot of the result (plain stand-in: no trace is a scatter plot, as IsScatter says, so none: -1).</summary>
        public static int GetScatterIndex(ResultData resultData) => -1;
        /// <summary>The scatter slot of the trace (plain stand-in: no trace is a scatter plot, as IsScatter says, so none: -1).</summary>
        public static int GetScatterIndex(TraceData traceData) => -1;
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
            public static System.Func<string> SelectMeter { get; set; } = () => "SelectMeter";
        }
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial interface IMeasurementInfo
    {
        /// <summary>The result layouts the measurement offers, by index.</summary>
        System.Collections.Generic.List<IViewInfo> ViewInfos { get; }
    }

    /// <summary>A result layout of a measurement (plain stand-in: it keeps what it is given).</summary>
    public partial class ViewInfo : IViewInfo
    {
        public virtual string Name { get; set; }
        public virtual string Label { get; set; }
        public virtual bool IsUserGen { get; set; }
        public virtual bool IsClonedForEdit { get; set; }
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

namespace Agilent.SA.Vsa
{
    using Keysight.XFramework.Common;

    /// <summary>The view data's value lookup that hands back the view value itself, as the project calls it.</summary>
    public static class ViewDataValueLookupExtensions
    {
        /// <summary>Looks up the view value of the key; false when the view data holds none.</summary>
        public static bool TrySafeGetValue(this IViewDataEx viewData, string key, out IViewValue value) => viewData.TrySafeGetValue<IViewValue>(key, out value);
    }
}

namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Keysight.SA.Data;

    public partial class UnitTerminations
    {
        /// <summary>The units of each antenna amplitude unit (plain stand-in: each holds the unit's own name).</summary>
        public static IReadOnlyDictionary<AntennaAmplitudeUnit, Units> AntennaAmpUnitTable { get; } =
            Enum.GetValues(typeof(AntennaAmplitudeUnit)).Cast<AntennaAmplitudeUnit>().ToDictionary(unit => unit, unit => new Units(unit.ToString()));
    }
}

namespace Agilent.SA.Types
{
    /// <summary>The noise figure measurement's device-under-test kinds (plain stand-in: the members the project names).</summary>
    public enum DUTTypes
    {
        Amplifier = 0,
        BlockDownconversion = 1,
        DownConv = 2,
        Downconvert = 3,
        DownConvert = 4,
        FreqConvMixer = 5,
        Mixer = 6,
        MultiStage = 7,
        MultiStage_Unbpf = 8,
        MultistageConv = 9,
        None = 10,
        UpConv = 11,
        Upconvert = 12,
        UpConvert = 13,
        WidebandReceiver = 14,
    }
}

namespace Agilent.SA.Measurements.NoiseFigure
{
    public partial class NoiseFigureEnums
    {
        /// <summary>The noise figure frequency modes (plain stand-in: the members the project names).</summary>
        public enum FreqMode
        {
            Fixed = 0,
            List = 1,
            Sweep = 2,
            UserMode = 3,
            FixedFreq = 4,
        }
    }
}

namespace Keysight.SA.Data
{
    /// <summary>ConversionUtils' index-to-column-name conversion in its extension form, as the project also calls it.</summary>
    public static class ConversionUtilsExtensions
    {
        public static string ConvertIndexNumberToColumnName(this int index) => ConversionUtils.ConvertIndexNumberToColumnName(index);
    }
}

namespace Agilent.SA.Application.ResourceCatalog
{
    /// <summary>The power control measurement's transient period kinds (plain stand-in: the members the project names).</summary>
    public enum TransientType
    {
        Nominal = 0,
        Extreme = 1,
        TransientON = 2,
        TransientOFF = 3,
    }
}

namespace Keysight.XFramework.Presentation
{
    using System.Collections.ObjectModel;
    using Keysight.SA.Data;

    public partial class CollectionHardkeyPanelViewModelEx
    {
        /// <summary>The panels of the upper tab row, in order.</summary>
        public virtual ObservableCollection<IViewModel> UpperTabs { get; set; } = new ObservableCollection<IViewModel>();
    }

    public partial class AnnotationUtilities
    {
        /// <summary>The points and time annotation text (plain stand-in: no annotation text is formed).</summary>
        public virtual string GetPointsTimeAnnotation(IParameter measTime, IEnumParameter measType, IEnumParameter measMethod, IParameter preambleSignature, IParameter preambleSignatureAuto, IParameter detectedPreambleSignature) => default;
    }
}

namespace Keysight.Ccl.Api.UnitConversions
{
    using System;

    /// <summary>The amplitude and power unit conversions, as the project names them.</summary>
    public static class UnitConversions
    {
        /// <summary>dBm and volts RMS at an input impedance in ohms.</summary>
        public static class ConvertAmplitudeAndPower
        {
            /// <summary>The RMS voltage of a power in dBm at the impedance: sqrt(10^((dBm - 30) / 10) * Z).</summary>
            public static double DbmToVrms(double dbm, double impedance) => Math.Sqrt(Math.Pow(10.0, (dbm - 30.0) / 10.0) * impedance);

            /// <summary>The power in dBm of an RMS voltage at the impedance: 10 log10(V^2 / Z) + 30.</summary>
            public static double VrmsToDbm(double vrms, double impedance) => 10.0 * Math.Log10(vrms * vrms / impedance) + 30.0;
        }
    }

    /// <summary>The same conversions in their extension form.</summary>
    public static class AmplitudeAndPowerExtensions
    {
        public static double DbmToVrms(this double dbm, double impedance) => UnitConversions.ConvertAmplitudeAndPower.DbmToVrms(dbm, impedance);
        public static double VrmsToDbm(this double vrms, double impedance) => UnitConversions.ConvertAmplitudeAndPower.VrmsToDbm(vrms, impedance);
    }
}

namespace Keysight.XFramework.Common
{
    /// <summary>The info map's lookup with a fallback, as the project calls it.</summary>
    public static class InfoMapExtensions
    {
        /// <summary>The value of the key, or the default when the map holds none.</summary>
        public static TValue GetValueWithDefault<TValue>(this InfoMap<TValue> map, string key, TValue defaultValue) => map.TryGetValue(key, out var value) ? value : defaultValue;
    }
}

namespace Keysight.SA
{
    using System;
    using Keysight.XFramework.Presentation;

    /// <summary>The swept engine of a GPSA measurement: its sweep, limits and user traces.</summary>
    public partial class GpsaEngine
    {
        public virtual GpsaSweep Sweep { get; set; } = new GpsaSweep();
        public virtual dynamic LimitHandler { get; set; } = new GpsaLimitHandler();
        public virtual GpsaUserTraceHandler UserTraceHandler { get; set; } = new GpsaUserTraceHandler();
    }

    /// <summary>The engine's sweep: it reports streaming mark bits and holds the amplitude corrections.</summary>
    public partial class GpsaSweep
    {
        /// <summary>Raised with the mark bit when the streaming sweep hits one.</summary>
        public virtual event EventHandler<int> StreamingMarkBit;
        public virtual dynamic AmpcorHandler { get; set; }
    }

    /// <summary>The engine's user traces (plain stand-in: no traces until the engine makes them).</summary>
    public partial class GpsaUserTraceHandler
    {
        public virtual UserTrace[] UserTraces { get; set; } = new UserTrace[0];
        public virtual int NumOfUserTraces => UserTraces.Length;
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial class UserTrace
    {
        public virtual UserTraceOutput Output { get; set; } = new UserTraceOutput();
    }

    /// <summary>The output buffer of a user trace: its points, how many are valid, and its window slot.</summary>
    public partial class UserTraceOutput
    {
        public virtual int NumPoints { get; set; }
        public virtual int NumValidPoints { get; set; }
        public virtual double[] X { get; set; } = new double[0];
        public virtual double XStart { get; set; }
        public virtual double XStop { get; set; }
        public virtual int SlotNumber { get; set; }

        /// <summary>The trace's Y buffer (none until the engine, or a caller, gives one).</summary>
        public virtual Keysight.SA.Data.DoubleArray Y { get; set; }

        /// <summary>The Y buffer of a window slot (plain stand-in: the trace's Y buffer, else an empty one of its length).</summary>
        public virtual Keysight.SA.Data.DoubleArray FindYArrayFromZIndex(int zIndex) => Y ?? new Keysight.SA.Data.DoubleArray(NumPoints);
    }
}

namespace Keysight.SA.Data
{
    public partial interface IGpsaEngineSource
    {
        Keysight.SA.GpsaEngine Engine { get; }
    }
}

namespace Agilent.SA.Measurements.TxSpur
{
    /// <summary>The Tx band spur measurement's parameter names (plain stand-in: each holds its own key; the limit's keys are the Setup names its setup reads back).</summary>
    public partial class TxBandKey
    {
        public static string LimitValue { get; } = "SetupLimitValue";
        public static string LimitValueType { get; } = "SetupLimitValueType";
        public static string MeasType { get; } = "MeasType";
        public static string RbwAnnotation { get; } = "RbwAnnotation";
        public static string SpurRbwList { get; } = "SpurRbwList";
        public static string SpurStartFreqList { get; } = "SpurStartFreqList";
        public static string SpurStopFreqList { get; } = "SpurStopFreqList";
        public static string SpurSweepTimeList { get; } = "SpurSweepTimeList";
        public static string SpurVbwList { get; } = "SpurVbwList";
        public static string SweepTimeAnnotation { get; } = "SweepTimeAnnotation";
        public static string TxBandCustomFreq { get; } = "TxBandCustomFreq";
        public static string TxBandCustomize { get; } = "TxBandCustomize";
        public static string TxBandCustomLowerFreq { get; } = "TxBandCustomLowerFreq";
        public static string TxBandCustomUpperFreq { get; } = "TxBandCustomUpperFreq";
        public static string VbwAnnotation { get; } = "VbwAnnotation";
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial interface ILtePvtInfo
    {
        /// <summary>Whether the LTE power-versus-time measurement runs as LTE-Advanced.</summary>
        bool IsAdv { get; }
    }
}
