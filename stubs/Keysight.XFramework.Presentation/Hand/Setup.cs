// Hand-written plain stand-ins (part Setup): members the project's calls need that the generated stand-ins lack.
namespace Xsa
{
    /// <summary>Names of the gate, trigger, detector and standard parameters and panels (plain stand-in: each name is its own key).</summary>
    public partial class Names
    {
        public static string CurrDetectorBarPower { get; set; } = nameof(CurrDetectorBarPower);
        public static string CurrDetectorPower { get; set; } = nameof(CurrDetectorPower);
        public static string EmcStandard { get; set; } = nameof(EmcStandard);
        public static string FmtTriggerSettings { get; set; } = nameof(FmtTriggerSettings);
        public static string GateExt1TriggerSettings { get; set; } = nameof(GateExt1TriggerSettings);
        public static string GateExt2TriggerSettings { get; set; } = nameof(GateExt2TriggerSettings);
        public static string GateLineTriggerSettings { get; set; } = nameof(GateLineTriggerSettings);
        public static string GatePeriodicTriggerSettings { get; set; } = nameof(GatePeriodicTriggerSettings);
        public static string GateRfBustTriggerSettings { get; set; } = nameof(GateRfBustTriggerSettings);
        public static string GateSource { get; set; } = nameof(GateSource);
        public static string GateVideoTriggerSettings { get; set; } = nameof(GateVideoTriggerSettings);
        public static string MaxDetectorPower { get; set; } = nameof(MaxDetectorPower);
        public static string MaxDetectorPowerFreq { get; set; } = nameof(MaxDetectorPowerFreq);
        public static string PxiBackplaneTriggerSettings { get; set; } = nameof(PxiBackplaneTriggerSettings);
        public static string RadioStandard { get; set; } = nameof(RadioStandard);
        public static string TvTriggerSettings { get; set; } = nameof(TvTriggerSettings);
    }
}

namespace Xsa.Measurement.Core
{
    public partial interface IMeasConfig
    {
        /// <summary>Whether the measurement supports software preselection.</summary>
        bool Support_SW_Preselection { get; }
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial interface IFmtFeature
    {
        /// <summary>Builds the selected frequency mask from the current trace.</summary>
        void BuildMaskFromTrace();

        /// <summary>Adds a new mask.</summary>
        void CreateNewMask();

        /// <summary>Resets every mask.</summary>
        void PresetAllMasks();

        /// <summary>Resets the mask at the index (0 lower, 1 upper).</summary>
        void PresetMask(int maskIndex);
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>The rows of a calibration times table (plain stand-in: a list that collects its rows).</summary>
    public partial class ContentData : global::System.Collections.Generic.List<RowData>
    {
    }

    /// <summary>One row of a calibration times table (plain stand-in: the two cells are only stored).</summary>
    public partial class RowData
    {
        public virtual object Column1 { get; set; }
        public virtual object Column2 { get; set; }
    }
}

namespace Keysight.XFramework.Core.Utils
{
    using System;
    using System.Collections.Generic;

    /// <summary>Dictionary look-ups with a fallback (plain stand-in: a lookup looks up).</summary>
    public static class DictionaryExtensions
    {
        /// <summary>The value under the key, or the fallback's value when the key is absent.</summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> defaultValue)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : defaultValue();
        }
    }
}
