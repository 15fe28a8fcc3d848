// Hand-written plain stand-ins (part CleanB): members the project's calls need that the generated stand-ins lack.
namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections.Generic;

    public partial class CdpWcdmaDisplayParameterStateFactory
    {
        /// <summary>
        /// The result number of each window, by window key (plain stand-in: the code domain power screen's windows,
        /// numbered 1 to 10 in the order the screen adds them).
        /// </summary>
        public static Dictionary<string, int> GetWindowKeyAndIndexMapping()
        {
            var keys = new[]
            {
                "CodeDomainPowerMetrics", "CodeDomainPower1", "CodeDomainError", "MagErrorInSymbol", "PhaseErrorInSymbol",
                "EvmInSymbol", "IQErrorMetrics", "SymbolPower1", "Polar", "DemodBits",
            };
            var map = new Dictionary<string, int>();
            foreach (var key in keys) map.Add(key, map.Count + 1);
            return map;
        }
    }
}

namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Windows;
    using Keysight.SA.Data;

    public partial interface IDialogService
    {
        /// <summary>Shows the content at the given element.</summary>
        void Show(object content, FrameworkElement placementTarget);

        /// <summary>Shows the content at the given element; the action runs when it closes.</summary>
        void Show(object content, FrameworkElement placementTarget, Action closed, bool p3);
    }

    public partial class enumYAxisUnitPM
    {
        public static enumYAxisUnitPM enumRadian { get; set; } = new enumYAxisUnitPM();
    }

    public partial class AfSpectrumUnitFM
    {
        public static AfSpectrumUnitFM LinearPPhd { get; set; } = new AfSpectrumUnitFM();
    }
}

namespace Agilent.SA.Measurements.CodeDomainWcdma
{
    /// <summary>The W-CDMA demod modulation schemes (plain stand-in: the members the project names).</summary>
    public enum DemodModSchemeType
    {
        _4PAMD = 0,
        _4PAMU = 1,
        Auto = 2,
        HSPKI4PAMQ4PAM = 3,
        HSPKI4PAMQBPSK = 4,
        HSPKIBPSKQ4PAM = 5,
        Qam16 = 6,
        Qam64 = 7,
        Qpsk = 8,
    }
}

namespace Agilent.SA.Measurements
{
    public static partial class NumericStringFormatter
    {
        public static string ToFrequencyDigitsString(this double integBW, int p1, bool p2) => default;
    }
}

namespace Agilent.SA.Measurements.DemodMeasUtil
{
    using System.Collections.Generic;

    public partial class WcdmaCommonUtil
    {
        /// <summary>The hexadecimal digits of the value.</summary>
        public static List<char> GetHexDigit(int value, bool capital) => new List<char>(value.ToString(capital ? "X" : "x"));

        /// <summary>The hexadecimal digits of the value.</summary>
        public static List<char> GetHexMultiDigits(int value, bool capital) => new List<char>(value.ToString(capital ? "X" : "x"));
    }
}

namespace Agilent.SA.Dsp
{
    using System.Linq;

    public partial class MathUtilities
    {
        /// <summary>The largest of the values.</summary>
        public static double Max(double[] values) => values.Max();
    }
}

namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Keysight.XFramework.Common;

    public partial class MsrEntireCarrierInfo
    {
        public static List<dynamic> MsrCarrierInfoList { get; set; } = new List<dynamic>();
        public static int NumberOfCarriers { get; set; }
    }

    public partial class ResultSetViewModel
    {
        /// <summary>Whether the layout's result slots can be edited.</summary>
        public virtual LocalBoolValue EditModeEnabled { get; set; } = new LocalBoolValue();
    }

    public partial class RhoCommon
    {
        public static int GetTotalNumSlots(Agilent.SA.InstInterfaces.IDataDictionary data) => default;
    }

    /// <summary>The choices of a local enumerated value: one member info per value, found by its value.</summary>
    public partial class LocalEnumMembers<T0> : List<EnumMemberInfo>
    {
        public virtual EnumMemberInfo this[T0 value] => this.FirstOrDefault(member => Equals(member.Value, value));

        public virtual void AddRange(IEnumerable<T0> values)
        {
            foreach (var value in values)
            {
                Add(new EnumMemberInfo { Value = value });
            }
        }

        /// <summary>Replaces the choices with the given values.</summary>
        public virtual void UpdateRange(IEnumerable<T0> values)
        {
            Clear();
            AddRange(values);
        }
    }
}

namespace Keysight.XFramework.Common
{
    using System;

    public static class XCascadingListNodeExtensions
    {
        /// <summary>A node of its own for the given member.</summary>
        public static XCascadingListNode GenOneCascadingListNode(this Enum value) => new XCascadingListNode(value);
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>The custom OFDM component carriers (plain stand-in: the members the project names).</summary>
    public enum CustomOfdmComponentCarrier
    {
        Cc0 = 0,
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>The multi-carrier measurement's component carriers (plain stand-in: the members the project names).</summary>
    public enum MccMeasComponentCarrier
    {
        PCC = 0,
    }

    /// <summary>The RF input/output devices a correction applies to (plain stand-in: the members the project names).</summary>
    public enum RfCorrectionRFIODevice
    {
        FD = 0,
        HD = 1,
        None = 2,
    }

    /// <summary>The ports a correction applies to (plain stand-in: the members the project names).</summary>
    public enum RfCorrectionPort
    {
        Preampified = 0,
        Rf = 1,
        RfioFd = 2,
        RfioHd = 3,
    }
}

namespace Agilent.SA.Types
{
    /// <summary>Logarithmic or linear scale (plain stand-in: the members the project names).</summary>
    public enum EnumLogLin
    {
        LIN = 0,
        Log = 1,
        LOG = 2,
        Logarithmic = 3,
    }
}

namespace Agilent.SA.Types
{
    /// <summary>The radio device of a measurement: base station or mobile, and its sources (plain stand-in: the members the project names).</summary>
    public enum RadioDevice
    {
        Base = 0,
        BaseStation = 1,
        Bs = 2,
        Bts = 3,
        BTS = 4,
        Downlink = 5,
        ExternalRF = 6,
        InternalSource = 7,
        Mobile = 8,
        MS = 9,
        Primary = 10,
        Uplink = 11,
    }
}

namespace Agilent.SA.Application.ResourceCatalog
{
    using Keysight.XFramework.Common;

    public partial class SoftpanelResources
    {
        /// <summary>The catalogue's resource names (a stand-in catalogue: each entry is its own key).</summary>
        public partial class Resources
        {
            public static ResourceString MetricsResult { get; set; } = "MetricsResult";
        }

        /// <summary>The catalogue's action names (a stand-in catalogue: each entry is its own key).</summary>
        public partial class Actions
        {
            public static ResourceString SummaryTable { get; set; } = "SummaryTable";
        }
    }
}

namespace Keysight.XFramework.Controls.Infrastructure
{
    using System.Windows;

    public static partial class UIHelper
    {
        /// <summary>The first element of type T below the given one (plain stand-in: no visual tree is searched).</summary>
        public static TM0 FindChild<TM0>(this DependencyObject view) => default;

        /// <summary>The first element of type T below (or at, when includeMe) the given one (plain stand-in: no visual tree is searched).</summary>
        public static TM0 FindChild<TM0>(this DependencyObject view, bool includeMe) => default;
    }
}

namespace Agilent.SA.Measurements.SweptSA
{
    /// <summary>A limit line of the swept measurement (plain stand-in: the members the project names).</summary>
    public partial class Limit
    {
        public virtual dynamic MarginY { get; set; }
        public virtual dynamic PassFail { get; set; }
        public virtual bool RelToRL { get; set; }
        public virtual dynamic TraceNum { get; set; }
        public virtual bool Upper { get; set; }
        public Limit() { }
    }
}

namespace Keysight.XFramework.Presentation
{
    using System.Collections.Generic;
    using System.Linq;
    using Keysight.XFramework.Common;

    /// <summary>The occupied bandwidth measurement's modes (plain stand-in: the members the project names).</summary>
    public enum MeasMode
    {
        BwxDb = 0,
        XdBBandwidth = 1,
    }

    /// <summary>The host's view models derive from ModelViewModelBase.</summary>
    public partial class Screen : ModelViewModelBase
    {
    }

    public partial class ModelViewModelBase
    {
        /// <summary>The view model's place in the view tree (the one ViewModelBase keeps).</summary>
        public virtual Locator ViewLocator
        {
            get => (this as ViewModelBase)?.ViewLocator;
            set { if (this is ViewModelBase viewModel) viewModel.ViewLocator = value; }
        }
    }

    public partial class MeasurementViewModelBase
    {
        /// <summary>The result layouts of the measurement (plain stand-in: the result set children it holds).</summary>
        public virtual IEnumerable<ResultSetViewModel> ResultSets => ChildViewModels.OfType<ResultSetViewModel>();
    }
}

namespace Agilent.SA.InstInterfaces
{
    /// <summary>
    /// IMeasurementEx.AbortAndRestart: as an interface member it would have to be written by every implementer
    /// (the host's stand-in measurement too), so it stands here as an extension.
    /// </summary>
    public static class MeasurementExExtensions
    {
        /// <summary>Aborts the measurement and starts it again (plain stand-in: no engine runs, so nothing is restarted).</summary>
        public static void AbortAndRestart(this IMeasurementEx measurement) { }
    }
}

namespace Keysight.XFramework.Presentation
{
    using System.Collections.Generic;

    /// <summary>The detector modes (plain stand-in: the members the project names).</summary>
    public enum DetectorMode
    {
        AverageRms = 0,
        NegPeak = 1,
        Normal = 2,
        Peak = 3,
        Sample = 4,
    }

    /// <summary>The OFDM radio formats, read from the engine's integer code (plain stand-in: the project names no member).</summary>
    public enum OfdmRadioFormatInfo
    {
    }

    public partial class MmrAmptd
    {
        /// <summary>Names of the amplitude parameters (plain stand-in: each name is its own key).</summary>
        public partial class Key
        {
            public static string DisplayMode { get; set; } = "DisplayMode";
            public static string InternalPreamp { get; set; } = "InternalPreamp";
            public static string InternalPreampBand { get; set; } = "InternalPreampBand";
            public static string MeasurementMode { get; set; } = "MeasurementMode";
            public static string MicrowavePathControl { get; set; } = "MicrowavePathControl";
            public static string RatioTunedRfLevelLin { get; set; } = "RatioTunedRfLevelLin";
            public static string RatioTunedRfLevelLog { get; set; } = "RatioTunedRfLevelLog";
            public static string RelativeReference { get; set; } = "RelativeReference";
            public static string RelativeTunedRfLevel { get; set; } = "RelativeTunedRfLevel";
            public static string TunedRFLevel { get; set; } = "TunedRFLevel";
        }
    }

    public partial class ResultSetViewModelEx
    {
        /// <summary>Names the layout; returns it, so the layout's settings can be chained.</summary>
        public virtual ResultSetViewModelEx SetName(string name)
        {
            ResultSetName = name;
            return this;
        }
    }

    public partial class DualVerticalResultViewModel
    {
        public new DualVerticalResultViewModel SetName(string name) { base.SetName(name); return this; }

        /// <summary>Sets the share of each of the two rows (plain stand-in: the sizes are only carried).</summary>
        public virtual DualVerticalResultViewModel SetSize(double p0, double p1) => this;

        public new DualVerticalResultViewModel SetResults(IEnumerable<ResultViewModelEx> results) { base.SetResults(results); return this; }
    }

    public partial class DualHorizontalResultViewModel
    {
        public new DualHorizontalResultViewModel SetName(string name) { base.SetName(name); return this; }

        /// <summary>Sets the share of each of the two columns (plain stand-in: the sizes are only carried).</summary>
        public virtual DualHorizontalResultViewModel SetSize(double p0, double p1) => this;

        public new DualHorizontalResultViewModel SetResults(IEnumerable<ResultViewModelEx> results) { base.SetResults(results); return this; }
    }

    public partial class QuadResultViewModel
    {
        public new QuadResultViewModel SetName(string name) { base.SetName(name); return this; }

        public new QuadResultViewModel SetResults(IEnumerable<ResultViewModelEx> results) { base.SetResults(results); return this; }
    }

    public partial class TriHorizontalResultViewModel
    {
        public new TriHorizontalResultViewModel SetName(string name) { base.SetName(name); return this; }

        /// <summary>Sets the share of each of the three columns (plain stand-in: the sizes are only carried).</summary>
        public virtual TriHorizontalResultViewModel SetSize(double p0, double p1, double p2) => this;

        public new TriHorizontalResultViewModel SetResults(IEnumerable<ResultViewModelEx> results) { base.SetResults(results); return this; }
    }
}

namespace Keysight.XFramework.Common
{
    using Agilent.SA.InstInterfaces;

    public partial class NumericConverter
    {
        public NumericConverter(object units, int precision) : this(units) { Precision = precision; }

        /// <summary>A converter of the units that shows its values in the given format.</summary>
        public NumericConverter(object units, Format format) : this(units) { Style = format; }

        /// <summary>A converter of the units that shows its values in the given display format.</summary>
        public NumericConverter(object units, DisplayFormat displayFormat) : this(units) { Style = displayFormat; }

        /// <summary>A converter of the units that shows its values in the given scaling.</summary>
        public NumericConverter(object units, Scaling scaling) : this(units) { Style = scaling; }

        /// <summary>The format, display format or scaling the converter was made with (none when made without).</summary>
        public virtual System.Enum Style { get; set; }

        /// <summary>How a time value is shown (plain stand-in: the members are only carried).</summary>
        public enum Format
        {
            UnitsUs,
        }

        /// <summary>Which units a value is shown in (plain stand-in: the members are only carried).</summary>
        public enum DisplayFormat
        {
            SecondsUnits,
        }

        /// <summary>The scale a value is shown at (plain stand-in: the members are only carried).</summary>
        public enum Scaling
        {
            MilliSeconds,
        }
    }
}

namespace Agilent.SA.Vsa
{
    public partial interface IViewDataEx
    {
        /// <summary>Gets a copy of the value under the key, when there is one of type T.</summary>
        bool TrySafeGetCopy<T>(string key, out T value);
    }
}

namespace Agilent.SA.Measurements.SpuriousEmission
{
    public partial class SpuriousEmissionNameStrings
    {
        public static string SelectedRangeNumber { get; set; } = "SelectedRangeNumber";
    }
}
