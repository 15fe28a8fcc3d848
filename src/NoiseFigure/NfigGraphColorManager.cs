/*
 * Builds the color tables a noise figure graph draws with, from two trace colors bound to theme
 * resources. Color slots cover live traces, fixed reference traces and limit lines scaled down
 * from the trace colors. One instance serves either a graph with both traces overlaid or one half
 * of a split pair, where the upper half uses trace 1 and the lower half uses trace 2. A change to
 * either trace color property rebuilds the tables. UpdateColor swaps slots 0 and 1 between normal
 * and dimmed colors.
 */
using System.Windows;
using System.Windows.Media;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.NoiseFigure
{
    class NfigGraphColorManager : GraphColorManagerBase
    {
        /// <summary>
        /// Chooses the overlaid layout (true) or the split layout (false) in CreateTraceColors.
        /// </summary>
        private readonly bool _isCombinedTraces;
        /// <summary>
        /// Used only when traces are not combined; true selects the trace 1 colors and false the
        /// trace 2 colors.
        /// </summary>
        private readonly bool _isUpperTrace;

        // Static Read-Only Constants
        protected const string Trace1ColorKey = "XFramework.Graph.TraceOne.Static.Color.Active";
        /// <summary>
        /// Resource keys that the constructor binds to Trace1Color and Trace2Color through
        /// SetResourceReference.
        /// </summary>
        protected const string Trace2ColorKey = "XFramework.Graph.TraceTwo.Static.Color.Active";
        /// <summary>
        /// Color.Multiply scales the alpha and color channels alike, so a dimmed trace is both
        /// darker and more transparent than the live one.
        /// </summary>
        protected const float DimColorCoefficient = 0.5f;
        /// <summary>
        /// Limit lines use 0.35, a stronger reduction than the 0.5 used for dimmed traces.
        /// </summary>
        protected const float LimitLineCoefficient = 0.35f;

        // Static Dependency Properties
        public static readonly DependencyProperty Trace1ColorProperty = DependencyProperty.Register("Trace1Color",
            typeof(Color),
            typeof(NfigGraphColorManager), new PropertyMetadata(default(Color), TraceColorPropertyChanged));

        /// <summary>
        /// Shares the change callback with Trace1Color, so a change to either color rebuilds the
        /// whole table.
        /// </summary>
        public static readonly DependencyProperty Trace2ColorProperty = DependencyProperty.Register("Trace2Color",
            typeof(Color),
            typeof(NfigGraphColorManager), new PropertyMetadata(default(Color), TraceColorPropertyChanged));

        //Static Variables
        protected static Color RefTrace1Color = Colors.Purple;
        /// <summary>
        /// Fixed colors that do not follow the theme. As static fields, they are shared by every
        /// instance.
        /// </summary>
        protected static Color RefTrace2Color = Colors.Blue;

        // Instance Variables
        protected Color[] _traceDimColors;
        /// <summary>
        /// Two-entry tables indexed like TraceColors slots 0 and 1; UpdateColor copies from these
        /// or from the dim table.
        /// </summary>
        protected Color[] _traceNormColors;

        // Instance CLR Properties
        public Color Trace1Color
        {
            get { return (Color)GetValue(Trace1ColorProperty); }
            set { SetValue(Trace1ColorProperty, value); }
        }

        public Color Trace2Color
        {
            get { return (Color)GetValue(Trace2ColorProperty); }
            set { SetValue(Trace2ColorProperty, value); }
        }

        //static method to handle propertychanged event callback change
        private static void TraceColorPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Skips the rebuild while TraceColors is still null; otherwise a rebuild overwrites
            // any dimming set earlier by UpdateColor.
            var colorManager = (NfigGraphColorManager)dependencyObject;
            if (colorManager.TraceColors != null)
            {
                CreateTraceColors(colorManager);
            }
        }

        // Static Constructor
        static NfigGraphColorManager()
        {
        }

        //Constructor
        public NfigGraphColorManager(bool isCombinedTraces, bool isUpperTrace = true)
        {
            _isCombinedTraces = isCombinedTraces;
            _isUpperTrace = isUpperTrace;

            // Binding to resources keeps both properties following the theme. Each later resource
            // change fires TraceColorPropertyChanged.
            SetResourceReference(Trace1ColorProperty, Trace1ColorKey);
            SetResourceReference(Trace2ColorProperty, Trace2ColorKey);

            // Built from whatever values the two properties hold at this point.
            CreateTraceColors(this);
        }

        private static void CreateTraceColors(NfigGraphColorManager colorManager)
        {
            if (colorManager._isCombinedTraces == false)
            {
                colorManager.CreateSpliteGraphTraceColors(colorManager._isUpperTrace);
            }
            else
            {
                colorManager.CreataOverlaidTracesColors();
            }
        }

        /// <summary>
        /// Twenty slots: 0 and 1 are the live traces, and 2 and 3 are the references. Slots 4–19
        /// are limit lines in four groups of four, alternating trace 1, trace 2, trace 1, trace 2
        /// at 0.35 strength.
        /// </summary>
        private void CreataOverlaidTracesColors()
        {
            TraceColors = new[]
            {
                Trace1Color,
                Trace2Color,
                RefTrace1Color,
                RefTrace2Color,
                Color.Multiply(Trace1Color, LimitLineCoefficient),
                Color.Multiply(Trace1Color, LimitLineCoefficient),
                Color.Multiply(Trace1Color, LimitLineCoefficient),
                Color.Multiply(Trace1Color, LimitLineCoefficient),
                Color.Multiply(Trace2Color, LimitLineCoefficient),
                Color.Multiply(Trace2Color, LimitLineCoefficient),
                Color.Multiply(Trace2Color, LimitLineCoefficient),
                Color.Multiply(Trace2Color, LimitLineCoefficient),
                Color.Multiply(Trace1Color, LimitLineCoefficient),
                Color.Multiply(Trace1Color, LimitLineCoefficient),
                Color.Multiply(Trace1Color, LimitLineCoefficient),
                Color.Multiply(Trace1Color, LimitLineCoefficient),
                Color.Multiply(Trace2Color, LimitLineCoefficient),
                Color.Multiply(Trace2Color, LimitLineCoefficient),
                Color.Multiply(Trace2Color, LimitLineCoefficient),
                Color.Multiply(Trace2Color, LimitLineCoefficient),
            };

            // Normal trace colors
            _traceNormColors = new[]
            {
                Trace1Color,
                Trace2Color,
            };

            // Dim trace colors
            _traceDimColors = new[]
            {
                Color.Multiply(Trace1Color, DimColorCoefficient),
                Color.Multiply(Trace2Color, DimColorCoefficient),
            };
        }

        /// <summary>
        /// Ten slots: the live trace, its reference, then eight limit lines. The dim table's slot 1
        /// is the reference color itself, so dimming slot 1 leaves it unchanged.
        /// </summary>
        private void CreateSpliteGraphTraceColors(bool isUpperTrace)
        {
            if (isUpperTrace)
            {
                TraceColors = new[]
                {
                    Trace1Color,
                    RefTrace1Color,
                    Color.Multiply(Trace1Color, LimitLineCoefficient),
                    Color.Multiply(Trace1Color, LimitLineCoefficient),
                    Color.Multiply(Trace1Color, LimitLineCoefficient),
                    Color.Multiply(Trace1Color, LimitLineCoefficient),
                    Color.Multiply(Trace1Color, LimitLineCoefficient),
                    Color.Multiply(Trace1Color, LimitLineCoefficient),
                    Color.Multiply(Trace1Color, LimitLineCoefficient),
                    Color.Multiply(Trace1Color, LimitLineCoefficient),
                };
                // Normal trace colors
                _traceNormColors = new[]
                {
                    Trace1Color,
                    RefTrace1Color,
                };

                _traceDimColors = new[]
                {
                    Color.Multiply(Trace1Color, DimColorCoefficient),
                    RefTrace1Color
                };
            }
            else
            {
                TraceColors = new[]
                {
                    Trace2Color,
                    RefTrace2Color,
                    Color.Multiply(Trace2Color, LimitLineCoefficient),
                    Color.Multiply(Trace2Color, LimitLineCoefficient),
                    Color.Multiply(Trace2Color, LimitLineCoefficient),
                    Color.Multiply(Trace2Color, LimitLineCoefficient),
                    Color.Multiply(Trace2Color, LimitLineCoefficient),
                    Color.Multiply(Trace2Color, LimitLineCoefficient),
                    Color.Multiply(Trace2Color, LimitLineCoefficient),
                    Color.Multiply(Trace2Color, LimitLineCoefficient),
                };

                // Normal trace colors
                _traceNormColors = new[]
                {
                    Trace2Color,
                    RefTrace2Color,
                };

                _traceDimColors = new[]
                {
                    Color.Multiply(Trace2Color, DimColorCoefficient),
                    RefTrace2Color
                };
            }
        }

        // Instance Methods
        public override void UpdateColor(int traceIndex, bool isDim)
        {
            // Only slots 0 and 1 can be dimmed; a larger index is ignored. In the overlaid layout,
            // UpdateColor(1, true) sets slot 1 to Trace2Color scaled by 0.5.
            if (traceIndex <= 1)
            {
                TraceColors[traceIndex] = isDim ? _traceDimColors[traceIndex] :
                    _traceNormColors[traceIndex];
            }
        }
    }
}
