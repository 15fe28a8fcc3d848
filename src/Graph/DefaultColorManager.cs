/*
 * Keeps one flat array of trace colors, TraceColors, for a graph and fills it from six theme
 * colors bound as dependency properties. The array holds five runs of NumOfResultTraces entries
 * plus two single entries: result traces, limit lines, limit margins, one amplitude-correction
 * entry, one DRI entry, limit extrema and extrema margins. With the default of six result traces
 * that makes 32 entries. A theme change recomputes the array in place, and a change of
 * NumOfResultTraces rebuilds it. UpdateTraceColors applies each trace's dim state and limit-line
 * ownership, then hands the array to the draw engine through the base class.
 */
namespace Xsa.Presentation.Graph
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    using Agilent.SA.Graph.DrawEngine.Wpf;

    /// <summary>
    /// Default Color Manager
    /// </summary>
    /// <include file="..\..\MeasPresentation_doc\MeasPresentationCommon.xml" path="
    /// MeasPresentationCommon_doc/Members[@name='DefaultColorManager']/ClassSummary/*" />
    internal class DefaultColorManager : GraphColorManagerBase
    {
        /// <summary>
        /// Number of theme color slots. Result trace indexes at or beyond this wrap around modulo
        /// six, so trace index 6 reuses trace one's colors.
        /// </summary>
        private const int NumOfPredefinedTraceColors = 6;
        /// <summary>
        /// Factors passed to Color.Multiply, which scales alpha as well as red, green and blue.
        /// Dim, limit and margin colors are therefore both darker and more transparent than the
        /// trace color they come from, and margins at 0.15 are the faintest.
        /// </summary>
        private const float DimColorCoefficient = 0.5f;
        private const float LimitLineCoefficient = 0.35f;
        private const float MarginLimitLineCoeficient = 0.15f;
        private const int NotAssigned = -1;

        /// <summary>
        /// Start indexes into TraceColors, recomputed by CreateTraceColors from NumOfResultTraces.
        /// For N = 6 the limit run starts at 6, the limit margins at 12, the extrema at 20 and the
        /// extrema margins at 26, with the amplitude-correction entry at 18 and the DRI entry at
        /// 19.
        /// </summary>
        private int _limitLineIndexOffset;
        private int _limitLineMarginIndexOffset;
        private int _limitExtremaIndexOffset;
        private int _extremaMarginTraceIndexOffset;
        private int _ampcorTraceIndex;
        private int _driTraceIndex = 0;

        /// <summary>
        /// Theme color for trace one, bound to a resource in the constructor. Like the other trace
        /// color properties below, any change recomputes all derived colors through PrepareColors.
        /// </summary>
        public static readonly DependencyProperty TraceOneActiveColorProperty =
            DependencyProperty.Register(
            "TraceOneActiveColor",
               typeof(Color),
               typeof(DefaultColorManager),
               new PropertyMetadata(
                      default(Color),
                      TraceOnePropertyChanged));

        /// <summary>
        /// TraceColors stays null until CreateTraceColors runs at the end of the constructor.
        /// Changes raised while the resource references are being set are therefore ignored here
        /// and picked up by that first CreateTraceColors call.
        /// </summary>
        private static void TraceOnePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var colorManager = (DefaultColorManager)dependencyObject;
            if (colorManager.TraceColors != null)
            {
                colorManager.PrepareColors();
            }
        }

        public Color TraceOneActiveColor
        {
            get
            {
                return (Color)this.GetValue(TraceOneActiveColorProperty);
            }

            set
            {
                this.SetValue(TraceOneActiveColorProperty, value);
            }
        }

        /// <summary>
        /// View color of trace one. It is used as-is as trace one's dim color, instead of a value
        /// derived from the active color.
        /// </summary>
        public static readonly DependencyProperty TraceOneViewColorProperty =
            DependencyProperty.Register(
            "TraceOneViewColor",
               typeof(Color),
               typeof(DefaultColorManager),
               new PropertyMetadata(
                      default(Color),
                      TraceOneViewColorChanged));

        private static void TraceOneViewColorChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var colorManager = (DefaultColorManager)dependencyObject;
            if (colorManager.TraceColors != null)
            {
                colorManager.PrepareColors();
            }
        }

        public Color TraceOneViewColor
        {
            get
            {
                return (Color)this.GetValue(TraceOneViewColorProperty);
            }

            set
            {
                this.SetValue(TraceOneViewColorProperty, value);
            }
        }

        public static readonly DependencyProperty TraceTwoActiveColorProperty =
            DependencyProperty.Register(
            "TraceTwoActiveColor",
               typeof(Color),
               typeof(DefaultColorManager),
               new PropertyMetadata(
                      default(Color),
                      TraceTwoPropertyChanged));

        private static void TraceTwoPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var colorManager = (DefaultColorManager)dependencyObject;
            if (colorManager.TraceColors != null)
            {
                colorManager.PrepareColors();
            }
        }

        public Color TraceTwoActiveColor
        {
            get
            {
                return (Color)this.GetValue(TraceTwoActiveColorProperty);
            }

            set
            {
                this.SetValue(TraceTwoActiveColorProperty, value);
            }
        }

        public static readonly DependencyProperty TraceThreeActiveColorProperty =
            DependencyProperty.Register(
            "TraceThreeActiveColor",
               typeof(Color),
               typeof(DefaultColorManager),
               new PropertyMetadata(
                      default(Color),
                      TraceThreePropertyChanged));

        private static void TraceThreePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var colorManager = (DefaultColorManager)dependencyObject;
            if (colorManager.TraceColors != null)
            {
                colorManager.PrepareColors();
            }
        }

        public Color TraceThreeActiveColor
        {
            get
            {
                return (Color)this.GetValue(TraceThreeActiveColorProperty);
            }

            set
            {
                this.SetValue(TraceThreeActiveColorProperty, value);
            }
        }

        public static readonly DependencyProperty TraceFourActiveColorProperty =
            DependencyProperty.Register(
            "TraceFourActiveColor",
               typeof(Color),
               typeof(DefaultColorManager),
               new PropertyMetadata(
                      default(Color),
                      TraceFourPropertyChanged));

        private static void TraceFourPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var colorManager = (DefaultColorManager)dependencyObject;
            if (colorManager.TraceColors != null)
            {
                colorManager.PrepareColors();
            }
        }

        public Color TraceFourActiveColor
        {
            get
            {
                return (Color)this.GetValue(TraceFourActiveColorProperty);
            }

            set
            {
                this.SetValue(TraceFourActiveColorProperty, value);
            }
        }

        public static readonly DependencyProperty TraceFiveActiveColorProperty =
            DependencyProperty.Register(
            "TraceFiveActiveColor",
               typeof(Color),
               typeof(DefaultColorManager),
               new PropertyMetadata(
                      default(Color),
                      TraceFivePropertyChanged));

        private static void TraceFivePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var colorManager = (DefaultColorManager)dependencyObject;
            if (colorManager.TraceColors != null)
            {
                colorManager.PrepareColors();
            }
        }

        public Color TraceFiveActiveColor
        {
            get
            {
                return (Color)this.GetValue(TraceFiveActiveColorProperty);
            }

            set
            {
                this.SetValue(TraceFiveActiveColorProperty, value);
            }
        }

        public static readonly DependencyProperty TraceSixActiveColorProperty =
            DependencyProperty.Register(
            "TraceSixActiveColor",
               typeof(Color),
               typeof(DefaultColorManager),
               new PropertyMetadata(
                      default(Color),
                      TraceSixPropertyChanged));

        private static void TraceSixPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var colorManager = (DefaultColorManager)dependencyObject;
            if (colorManager.TraceColors != null)
            {
                colorManager.PrepareColors();
            }
        }

        public Color TraceSixActiveColor
        {
            get
            {
                return (Color)this.GetValue(TraceSixActiveColorProperty);
            }

            set
            {
                this.SetValue(TraceSixActiveColorProperty, value);
            }
        }

        /// <summary>
        /// Bar graph color has no change callback and is not stored in TraceColors, so changing it
        /// recomputes nothing in this class.
        /// </summary>
        public static readonly DependencyProperty BarGraphColorProperty =
            DependencyProperty.Register(
            "BarGraphColor",
               typeof(Color),
               typeof(DefaultColorManager),
               new PropertyMetadata(default(Color)));

        public override Color BarGraphColor
        {
            get
            {
                return (Color)this.GetValue(BarGraphColorProperty);
            }

            set
            {
                this.SetValue(BarGraphColorProperty, value);
            }
        }

        public override int NumOfResultTraces 
        { 
            get
            {
                return this._numOfResultTraces;
            }

            set
            {
                // Rebuilds TraceColors only when the count actually changes. Setting the same
                // value keeps the array and the current limit-line assignments.
                bool isChanged = this._numOfResultTraces != value;
                this._numOfResultTraces = value;

                if (isChanged)
                {
                    this.CreateTraceColors();
                }
            } 
        }

        /// <summary>
        /// The default of six gives the constructor's CreateTraceColors call a 32-entry TraceColors
        /// array.
        /// </summary>
        private int _numOfResultTraces = NumOfPredefinedTraceColors; 

        /// <summary>
        /// Per-slot color tables, always six entries long whatever NumOfResultTraces is.
        /// TraceColors is filled from them with wrapped indexes.
        /// </summary>
        private Color[] _traceNormalColors;
        private Color[] _traceDimColors;
        protected Color[] _limitTraceColors;
        private Color[] _limitMarginTraceColors;

        /// <summary>
        /// Maps each limit slot to the result trace whose color its limit lines take. It starts as
        /// the identity 0, 1, 2… and is changed by UpdateToAssignedLimitTraceNumber.
        /// </summary>
        private int[] _targetTraceIndexOfLimitLine;

        public DefaultColorManager()
        {
            // Resource references make the trace colors follow the theme, and each later change
            // fires the matching property callback.
            this.SetResourceReference(TraceOneActiveColorProperty, "XFramework.Graph.TraceOne.Static.Color.Active");
            this.SetResourceReference(TraceOneViewColorProperty, "XFramework.Graph.TraceOne.Static.Color.View");
            this.SetResourceReference(TraceTwoActiveColorProperty, "XFramework.Graph.TraceTwo.Static.Color.Active");
            this.SetResourceReference(TraceThreeActiveColorProperty, "XFramework.Graph.TraceThree.Static.Color.Active");
            this.SetResourceReference(TraceFourActiveColorProperty, "XFramework.Graph.TraceFour.Static.Color.Active");
            this.SetResourceReference(TraceFiveActiveColorProperty, "XFramework.Graph.TraceFive.Static.Color.Active");
            this.SetResourceReference(TraceSixActiveColorProperty, "XFramework.Graph.TraceSix.Static.Color.Active");
            this.SetResourceReference(BarGraphColorProperty, "XFramework.Graph.BarGraph.Static.Color");

            // The six-entry tables must exist before CreateTraceColors, which fills them through
            // PrepareColors.
            this._traceNormalColors = new Color[NumOfPredefinedTraceColors];
            this._traceDimColors = new Color[NumOfPredefinedTraceColors];
            this._limitTraceColors = new Color[NumOfPredefinedTraceColors];
            this._limitMarginTraceColors = new Color[NumOfPredefinedTraceColors];
          
            this.CreateTraceColors();
        }

        /// <summary>
        /// Lays out TraceColors as N result, N limit and N margin entries, then one
        /// amplitude-correction and one DRI entry, then N extrema and N extrema-margin entries, for
        /// a length of 5N + 2. For example, with N = 4 the offsets are 4 and 8, ampcor 12, DRI 13,
        /// extrema 14 and extrema margins 18, for a length of 22. The limit mapping is reset to
        /// identity, so earlier assignments are dropped.
        /// </summary>
        private void CreateTraceColors()
        {
            this._targetTraceIndexOfLimitLine = Enumerable.Range(0, this._numOfResultTraces).ToArray();

            this._limitLineIndexOffset = this._numOfResultTraces;
            this._limitLineMarginIndexOffset = this._numOfResultTraces * 2;
            this._ampcorTraceIndex = this._numOfResultTraces * 3;
            this._driTraceIndex = this._ampcorTraceIndex + 1;
            this._limitExtremaIndexOffset = this._driTraceIndex + 1;
            this._extremaMarginTraceIndexOffset = this._limitExtremaIndexOffset + this._numOfResultTraces;

            int traceColorsLength = this._extremaMarginTraceIndexOffset + this._numOfResultTraces;
            this.TraceColors = new Color[traceColorsLength];

            this.PrepareColors();
        }

        /// <summary>
        /// Normal colors are read first because the dim and limit colors are derived from them.
        /// Passing null traces gives every result trace its normal color, so dim state set by
        /// UpdateTraceColors is lost until that method runs again.
        /// </summary>
        private void PrepareColors()
        {
            this.PreapareNormalColors();
            this.PrepareDimColors();
            this.PreapareLimitAndMarginColors();
            this.PrepareTraceColors(null);
        }

        /// <summary>
        /// Each limit slot takes its color from the normal color of the trace it is mapped to. For
        /// example, if slot 0 is mapped to trace 2, slot 0's limit lines use trace three's color
        /// times 0.35 and its margins use trace three's color times 0.15.
        /// </summary>
        private void PreapareLimitAndMarginColors()
        {
            for (int index = 0; index < this._traceNormalColors.Length; index++)
            {
                var normalColorIndex = this._targetTraceIndexOfLimitLine[index];
                var normalColor = this._traceNormalColors[normalColorIndex];

                this._limitTraceColors[index] = CreateLimitLineColor(normalColor);
                this._limitMarginTraceColors[index] = CreateMarginLimitColor(normalColor);
            }
        }

        /// <summary>
        /// Slot 0 uses the theme's trace one view color. The other five slots are half their normal
        /// colors through Color.Multiply.
        /// </summary>
        private void PrepareDimColors()
        {
            this._traceDimColors[0] = this.TraceOneViewColor;
            for (int index = 1; index < this._traceDimColors.Length; index++)
            {
                var normalColor = this._traceNormalColors[index];
                this._traceDimColors[index] = CreateDimColor(normalColor);
            }
        }

        private static Color CreateMarginLimitColor(Color normalColor)
        {
            return Color.Multiply(normalColor, MarginLimitLineCoeficient);
        }

        private static Color CreateLimitLineColor(Color normalColor)
        {
            return Color.Multiply(normalColor, LimitLineCoefficient);
        }

        private static Color CreateDimColor(Color normalColor)
        {
            return Color.Multiply(normalColor, DimColorCoefficient);
        }

        private void PreapareNormalColors()
        {
            this._traceNormalColors[0] = this.TraceOneActiveColor;
            this._traceNormalColors[1] = this.TraceTwoActiveColor;
            this._traceNormalColors[2] = this.TraceThreeActiveColor;
            this._traceNormalColors[3] = this.TraceFourActiveColor;
            this._traceNormalColors[4] = this.TraceFiveActiveColor;
            this._traceNormalColors[5] = this.TraceSixActiveColor;
        }

        /// <summary>
        /// Update trace color.
        /// </summary>
        /// <param name="traceIndex">Index of trace</param>
        /// <param name="isDim">true for Dim</param>
        public override void UpdateColor(int traceIndex, bool isDim)
        {
            // Indexes at or beyond NumOfResultTraces are ignored, so limit, correction and extrema
            // entries cannot be changed here. Only TraceColors is written; the draw engine
            // receives it when UpdateTraceColors hands the array over.
            if (traceIndex < this._numOfResultTraces)
            {
                if (isDim)
                {
                    int colorIndex = this.GetArrayIndex(traceIndex, this._traceDimColors);
                    this.TraceColors[traceIndex] = this._traceDimColors[colorIndex];
                }
                else
                {
                    int colorIndex = this.GetArrayIndex(traceIndex, this._traceNormalColors);
                    this.TraceColors[traceIndex] = this._traceNormalColors[colorIndex];
                }
            }
        }

        /// <summary>
        /// Wraps an index into a color table; for example, index 7 in a six-entry table gives 1.
        /// </summary>
        private int GetArrayIndex(int index, Color[] colorArray)
        {
            return index % colorArray.Length;
        }

        /// <summary>
        /// Order matters here. Limit assignments are read from the traces first, limit colors are
        /// rebuilt from them, and TraceColors is refilled with dim state. Only then does the base
        /// class assign the array to the draw engine.
        /// </summary>
        public override void UpdateTraceColors(DrawEngineCtl drawEngine, List<DisplayTrace> traces)
        {
            this.UpdateTargetTraceIndexOfLimitLine(traces);
            this.PreapareLimitAndMarginColors();
            this.PrepareTraceColors(traces);
            base.UpdateTraceColors(drawEngine, traces);
        }

        /// <summary>
        /// With null traces, or a traces list shorter than the slot index, result traces get their
        /// normal colors. Otherwise the dim flag of the trace at the wrapped slot index chooses the
        /// dim color.
        /// </summary>
        private void PrepareTraceColors(List<DisplayTrace> traces)
        {
            for (var resultTraceIndex = 0; resultTraceIndex < this._numOfResultTraces; resultTraceIndex++)
            {
                var colorIndex = this.GetArrayIndex(resultTraceIndex, this._traceNormalColors);
                if (traces != null && traces.Count >  colorIndex && traces[colorIndex].IsDim)
                {
                    this.TraceColors[resultTraceIndex] = this._traceDimColors[colorIndex];
                }
                else
                {
                    this.TraceColors[resultTraceIndex] = this._traceNormalColors[colorIndex];
                }
                
                // The limit and extrema runs share the same limit colors, and the two margin runs
                // share the margin colors. For N = 6, result trace 1 writes entries 7, 13, 21 and
                // 27.
                colorIndex = this.GetArrayIndex(resultTraceIndex, this._limitTraceColors);
                this.TraceColors[this._limitLineIndexOffset + resultTraceIndex] = this._limitTraceColors[colorIndex];

                colorIndex = this.GetArrayIndex(resultTraceIndex, this._limitMarginTraceColors);
                this.TraceColors[this._limitLineMarginIndexOffset + resultTraceIndex] = this._limitMarginTraceColors[colorIndex];

                colorIndex = this.GetArrayIndex(resultTraceIndex, this._limitTraceColors);
                this.TraceColors[this._limitExtremaIndexOffset + resultTraceIndex] = this._limitTraceColors[colorIndex];

                colorIndex = this.GetArrayIndex(resultTraceIndex, this._limitMarginTraceColors);
                this.TraceColors[this._extremaMarginTraceIndexOffset + resultTraceIndex] = this._limitMarginTraceColors[colorIndex];
            }

            // The amplitude-correction entry is always pure green, independent of the theme, while
            // the DRI entry follows trace one's active color.
            this.TraceColors[this._ampcorTraceIndex] = Color.FromRgb(0, 255, 0);  // this is amplitude correction trace.
            this.TraceColors[this._driTraceIndex] = this.TraceOneActiveColor;  // this is DRI trace.
        }

        /// <summary>
        /// Assignments are read only when traces covers the whole range up to the extrema runs,
        /// that is at least 4N + 2 entries (26 for N = 6). A shorter list leaves the previous
        /// mapping in place.
        /// </summary>
        private void UpdateTargetTraceIndexOfLimitLine(List<DisplayTrace> traces)
        {
            if (traces.Count < this._limitExtremaIndexOffset + this._numOfResultTraces)
            {
                return;
            }

            var count = Math.Min(this._numOfResultTraces, traces.Count);
            for (var traceIndex = 0; traceIndex < count; traceIndex++)
            {
                var trace = traces[traceIndex];
                this.UpdateToAssignedLimitTraceNumber(traceIndex, trace.LimitTraceNumberUpper);
                this.UpdateToAssignedLimitTraceNumber(traceIndex, trace.LimitTraceNumberLower);
            }
        }

        /// <summary>
        /// A limit trace number is an absolute TraceColors index in the extrema run, and
        /// subtracting that run's start gives the slot. For example, with N = 6, trace index 2 with
        /// upper limit number 21 maps slot 1 to trace 2. A null number leaves the mapping
        /// unchanged, and an assignment lasts until it is overwritten or NumOfResultTraces changes.
        /// </summary>
        private void UpdateToAssignedLimitTraceNumber(int traceIndex, int? limitTraceNumber)
        {
            if (!limitTraceNumber.HasValue)
            {
                return;
            }

            var assignedTraceIndex = limitTraceNumber.Value;
            this._targetTraceIndexOfLimitLine[assignedTraceIndex - this._limitExtremaIndexOffset] = traceIndex;
        }
    }
}
