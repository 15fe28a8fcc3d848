/*
 * Static helpers that build enum-parameter value models and their label maps for detector, trace
 * math, trace selection and trace display settings, plus per-trace colors. Detector choices come
 * from one of three sources: a ready-made label set in ValuesInfo, a default set of five
 * detectors, or a fixed list extended with three EMC detectors when the platform configuration
 * reports EMC support. Trace-selection labels are built lazily from twelve enum values and sliced
 * per call. Trace colors are looked up as theme brushes in the view's resources by trace index.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.Controls;
using Keysight.SA.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    /// <summary>
    /// This class contains common methods used to create various trace-detector-related parameters.
    /// </summary>
    internal class TraceDetectorUtils
    {
        /// <summary>
        /// Resource keys for the brushes of traces 1 to 6, resolved by GetTraceColor.
        /// </summary>
        public const string Trace1BrushKey = "XFramework.Graph.TraceOne.Static.Active";
        public const string Trace2BrushKey = "XFramework.Graph.TraceTwo.Static.Active";
        public const string Trace3BrushKey = "XFramework.Graph.TraceThree.Static.Active";
        public const string Trace4BrushKey = "XFramework.Graph.TraceFour.Static.Active";
        public const string Trace5BrushKey = "XFramework.Graph.TraceFive.Static.Active";
        public const string Trace6BrushKey = "XFramework.Graph.TraceSix.Static.Active";

        /// <summary>
        /// Returns a label function rather than a label, so the TraceFormat text is formatted each
        /// time the label is read. Index 0 produces the number 1, index 5 produces 6.
        /// </summary>
        private static readonly Func<int, Func<string>> LabelWhichTrace =
            (i) => () => string.Format(SoftpanelResources.Methods.TraceFormat(), i + 1);

        /// <summary>
        /// The cast does not check that each integer 0 to 11 is a defined WhichTrace member. The
        /// twelve values match the upper bound accepted by GetWhichTraceEnumLabels(int).
        /// </summary>
        private static readonly IEnumerable<WhichTrace> _temp =
            Enumerable.Range(0, 12).Cast<WhichTrace>();

        /// <summary>
        /// This is a deferred LINQ query. Each enumeration runs the selector again, so every Take
        /// in GetWhichTraceEnumLabels(int) builds fresh LabelProvider instances rather than sharing
        /// them between calls.
        /// </summary>
        private static readonly
            IEnumerable<Tuple<WhichTrace, LabelProvider>> WhichTraceEnumLabelTupleList =
                _temp.Select((WhichTrace value) => new Tuple<WhichTrace, LabelProvider>(
                    value, new LabelProvider { LabelFunc = LabelWhichTrace((int)value) }));

        /// <summary>
        /// Fetches the enum parameter by key with SafeGet and builds it with the standard, non
        /// measurement-bar labels.
        /// </summary>
        public static EnumParamValue GetDetector(IDataDictionary data, string key, ValuesInfo info = null)
        {
            IEnumParameter param = data.SafeGet<IEnumParameter>(key);
            return GetDetector(param, key, info);
        }

        /// <summary>
        /// The same key names the value model and selects any label overrides held in info.
        /// </summary>
        public static EnumParamValue GetDetector(IEnumParameter param,
            string key, ValuesInfo info = null, bool isMeasBar = false)
        {
            IEnumerable<KeyValuePair<object, LabelProvider>> enumLabels = GetDetectorEnumLabels(key, info, isMeasBar);
            EnumParamValue valueMetadata = new EnumParamValue(param, enumLabels, key);
            valueMetadata.LabelFunc = SoftpanelResources.Methods.Detector;

            return valueMetadata;
        }

        /// <summary>
        /// Picks detector choices for key in priority order. A label set stored in info wins;
        /// otherwise the default detectors are built, using the measurement-bar wording when
        /// isMeasBar is set.
        /// </summary>
        public static IEnumerable<KeyValuePair<object, LabelProvider>>
            GetDetectorEnumLabels(string key, ValuesInfo info, bool isMeasBar = false)
        {
            // Create a Dictionary with Detector enums and their labels
            Dictionary<object, LabelProvider> enumLabels = new Dictionary<object, LabelProvider>();

            // Filled only when info has an EnumTypeLists entry for key; it can only affect whether
            // Normal is offered.
            List<object> list = null;

            // If the ValuesInfo contains a key that matches that
            // in the EnumTypeDictionary or the EnumTypeLists,
            // then use the bits from that value
            if (info != null && info.EnumTypeDictionary.ContainsKey(key))
            {
                // Returned as is, so isMeasBar and any EnumTypeLists entry for the same key have
                // no effect.
                return info.EnumTypeDictionary[key];
            }

            // Default: all allowed detectors
            Func<Enum, string> detectorAverageRmsLabelFunc =
                EnumDisplayNames.Methods.DetectorAverageRms;
            // The measurement bar replaces only the AverageRms and NegPeak texts; the enum keys
            // stay the same.
            Func<Enum, string> detectorNegPeakLabelFunc =
                EnumDisplayNames.Methods.DetectorNegPeak;

            if (isMeasBar)
            {
                detectorAverageRmsLabelFunc = EnumDisplayNames.Methods.DetectorAverage;
                detectorNegPeakLabelFunc = EnumDisplayNames.Methods.DetectorNegPeakMeasBar;
            }

            if ((info != null) && (info.EnumTypeLists.ContainsKey(key)))
            {
                list = info.EnumTypeLists[key];
            }

            // Normal is left out only when info has a list for key and that list contains Normal.
            // With no info, no list, or a list without Normal, it is offered.
            if ((info == null) || (list == null) ||
                (list != null && !list.Contains(Detector.Normal))
               )
            {
                enumLabels[Detector.Normal] = new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorNormal };
            }

            // These four detectors are added on every path that reaches here, whatever the list
            // holds.
            enumLabels[Detector.AverageRms] = new LabelProvider { EnumToLabelFunc = detectorAverageRmsLabelFunc };
            enumLabels[Detector.Peak] = new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorPeak };
            enumLabels[Detector.Sample] = new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorSample };
            enumLabels[Detector.NegPeak] = new LabelProvider { EnumToLabelFunc = detectorNegPeakLabelFunc };
            return enumLabels;
        }

        /// <summary>
        /// Array-element variant with caller-supplied labels. A null modifierFunc leaves Modifier
        /// as the constructor set it.
        /// </summary>
        public static EnumParamValue GetDetector(IParameterArray param, int index,
            IEnumerable<KeyValuePair<object, LabelProvider>> enumLabels, string key, ValueModifier<ParamValue> modifierFunc = null)
        {
            EnumParamValue ret = new EnumParamValue(param, index, typeof(Detector), enumLabels, key)
            {
                LabelFunc = SoftpanelResources.Methods.Detector,
            };

            if (modifierFunc != null)
            {
                ret.Modifier = modifierFunc;
            }

            return ret;
        }

        /// <summary>
        /// Array-element variant whose choices come from the platform-dependent entry list, with no
        /// key.
        /// </summary>
        public static EnumParamValue GetDetector(IParameterArray param, int index, IDataDictionary data)
        {
            IEnumerable<object> enumLabels = GetDetectorEnumEntries(data);
            EnumParamValue valueMetadata = new EnumParamValue(param, index, typeof(Detector), enumLabels, null);
            valueMetadata.LabelFunc = SoftpanelResources.Methods.Detector;

            return valueMetadata;
        }

        /// <summary>
        /// Returns the detector choices in display order: five base detectors, then three EMC
        /// detectors when supported.
        /// </summary>
        public static IEnumerable<object> GetDetectorEnumEntries(IDataDictionary data)
        {
            // Create a List with Detector enums and their labels
            List<object> enumEntries = new List<object>();
            enumEntries.Add(Detector.Normal);
            enumEntries.Add(Detector.AverageRms);
            enumEntries.Add(Detector.Peak);
            enumEntries.Add(Detector.Sample);
            enumEntries.Add(Detector.NegPeak);

            // Requires a "PlatformDatabase" Hashtable in data whose "EMCSupportAvail" entry is a
            // boxed bool, because the unboxing cast accepts nothing else.
            Hashtable configData = data.SafeGet<Hashtable>("PlatformDatabase");
            bool emcAvail = (bool)configData["EMCSupportAvail"];

            // HMALT34317 Hide Quasi options based on PlatformDb configdata.
            if (emcAvail)
            {
                // -18,4 add Quasi Peak to list of Parameter options
                enumEntries.Add(Detector.Quasipeak);

                // -19,1 add Peak Average ratio to list of Parameter options
                enumEntries.Add(Detector.PeakAverageRatio);

                // -20,1 add Mqp to list of Parameter options
                enumEntries.Add(Detector.Mqp);
            }

            // The result has five entries without EMC support and eight with it.
            return enumEntries;
        }

        /// <summary>
        /// Maps trace index 0 to 5 onto its theme brush. Without a view there are no resources to
        /// search, so the method falls back to yellow.
        /// </summary>
        public static Brush GetTraceColor(int index, FrameworkElement view)
        {
            if (view == null)
            {
                return Brushes.Yellow;
            }

            switch (index)
            {
                case 0:
                    // The "as" cast yields null if the resource is a brush other than a
                    // SolidColorBrush.
                    return view.FindResource(Trace1BrushKey) as SolidColorBrush;

                case 1:
                    return view.FindResource(Trace2BrushKey) as SolidColorBrush;

                case 2:
                    return view.FindResource(Trace3BrushKey) as SolidColorBrush;

                case 3:
                    return view.FindResource(Trace4BrushKey) as SolidColorBrush;

                case 4:
                    return view.FindResource(Trace5BrushKey) as SolidColorBrush;

                case 5:
                    return view.FindResource(Trace6BrushKey) as SolidColorBrush;

                default:
                    // Any index outside 0 to 5, including negative values, reuses the trace 1
                    // brush.
                    return view.FindResource(Trace1BrushKey) as SolidColorBrush;
            }
        }

        /// <summary>
        /// Builds a new label map per call for the five trace math modes, with labels read through
        /// resource functions.
        /// </summary>
        public static Dictionary<object, LabelProvider> GetMathFunctionEnumLabels()
        {
            Dictionary<object, LabelProvider> enumLabels = new Dictionary<object, LabelProvider>
            {
                { TraceMathMode.Off, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Off } },
                { TraceMathMode.PowerDifference, new LabelProvider { LabelFunc = SoftpanelResources.Methods.PowerDiff } },
                { TraceMathMode.PowerSum, new LabelProvider { LabelFunc = SoftpanelResources.Methods.PowerSum }},
                { TraceMathMode.LogOffset, new LabelProvider { LabelFunc = SoftpanelResources.Methods.LogOffset } },
                { TraceMathMode.LogDifference, new LabelProvider { LabelFunc = SoftpanelResources.Methods.LogDiff } },
            };

            return enumLabels;
        }

        /// <summary>
        /// Fixed map of six traces, TraceA to TraceF, labelled with the numbers 1 to 6 through
        /// LabelWhichTrace.
        /// </summary>
        public static Dictionary<object, LabelProvider> GetWhichTraceEnumLabels()
        {
            var enumLabels = new Dictionary<object, LabelProvider>
            {
                { WhichTrace.TraceA, new LabelProvider { LabelFunc = LabelWhichTrace(0) } },
                { WhichTrace.TraceB, new LabelProvider { LabelFunc = LabelWhichTrace(1) } },
                { WhichTrace.TraceC, new LabelProvider { LabelFunc = LabelWhichTrace(2) } },
                { WhichTrace.TraceD, new LabelProvider { LabelFunc = LabelWhichTrace(3) } },
                { WhichTrace.TraceE, new LabelProvider { LabelFunc = LabelWhichTrace(4) } },
                { WhichTrace.TraceF, new LabelProvider { LabelFunc = LabelWhichTrace(5) } },
            };

            return enumLabels;
        }

        public static Dictionary<object, LabelProvider> GetWhichTraceEnumLabels(int count)
        {
            // Out-of-range counts return null rather than an empty map. For example, count 3 maps
            // the first three WhichTrace values to labels numbered 1 to 3, while 0 or 13 returns
            // null.
            if (count <= 0 || count > 12)
            {
                return null;
            }

            var enumLabels = new Dictionary<object, LabelProvider>();

            foreach (var item in WhichTraceEnumLabelTupleList.Take(count))
            {
                enumLabels.Add(item.Item1, item.Item2);
            }

            return enumLabels;
        }

        /// <summary>
        /// Label map for the four trace display states: on, view, blank and background.
        /// </summary>
        public static Dictionary<object, LabelProvider> GetTraceViewBlankEnumLabels()
        {
            Dictionary<object, LabelProvider> enumLabels = new Dictionary<object, LabelProvider>
            {
                { TraceViewBlank.On, new LabelProvider { LabelFunc = SoftpanelResources.Methods.On } },
                { TraceViewBlank.View, new LabelProvider { LabelFunc = SoftpanelResources.Methods.View } },
                { TraceViewBlank.Blank, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Blank } },
                { TraceViewBlank.Background, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Background } },
            };

            return enumLabels;
        }
    }
}
