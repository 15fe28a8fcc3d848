/*
 * Holds one snapshot of a graph's axis limits, coordinate types, division counts, reference level,
 * scale and display flags as a value type with value equality. Every property has a private setter
 * and is assigned only in the constructor, so a changed setting means building a new instance.
 * Equals(object), GetHashCode and the == and != operators all rely on the typed Equals. This lets
 * two snapshots be compared directly or used as dictionary keys.
 */
using System;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    public struct GraphProperties
    {
        #region Properties
        public GraphDrawType GraphDrawType { get; private set; }
        public double XAxisMax { get; private set; }
        public double XAxisMin { get; private set; }
        public double YAxisMax { get; private set; }
        public double YAxisMin { get; private set; }
        public double YAxisRef { get; private set; }
        public double YAxisScalePerDiv { get; private set; }
        public double XAxisCenter { get; private set; }
        public DrawEngineAdapter.CoordinateType XCoordinateType { get; private set; }
        public DrawEngineAdapter.CoordinateType YCoordinateType { get; private set; }
        public int NumberOfYAxisDivisions { get; private set; }
        public int NumberOfXAxisDivisions { get; private set; }
        public bool IsPreviewMode { get; private set; }
        public bool IsGraticuleVisible { get; private set; }
        public bool IsTraceAnnotationVisible { get; private set; }
        public bool IsSweepIndicatorVisible { get; private set; }
        /// <summary>
        /// Null by default; it is stored but takes no part in Equals or GetHashCode.
        /// </summary>
        public double? IndicatorFreq { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// The trailing parameters have defaults: zero reference level and scale per division, ten
        /// X divisions, no indicator value, and NaN for the X centre. Chaining to this() zero-fills
        /// the struct first, which lets the auto-property setters be called inside a struct
        /// constructor.
        /// </summary>
        public GraphProperties(GraphDrawType graphDrawType, double xAxisMax, double xAxisMin, double yAxisMax, double yAxisMin, DrawEngineAdapter.CoordinateType xCoordinateType, DrawEngineAdapter.CoordinateType yCoordinateType, int numberOfYAxisDivisions,
            bool isPreviewMode, bool isGraticuleVisible, bool isTraceAnnotationVisible, bool isSweepIndicatorVisible, double yAxisRef = 0, double yAxisScalePerDiv = 0, int numberOfXAxisDivisions = 10, double? indicatorFreq = null, double xAxisCenter = Double.NaN) : this()
        {
            GraphDrawType = graphDrawType;
            XAxisMax = xAxisMax;
            XAxisMin = xAxisMin;
            YAxisMax = yAxisMax;
            YAxisMin = yAxisMin;
            XCoordinateType = xCoordinateType;
            YCoordinateType = yCoordinateType;
            NumberOfYAxisDivisions = numberOfYAxisDivisions;
            NumberOfXAxisDivisions = numberOfXAxisDivisions;


            IsPreviewMode = isPreviewMode;
            IsGraticuleVisible = isGraticuleVisible;
            IsTraceAnnotationVisible = isTraceAnnotationVisible;
            IsSweepIndicatorVisible = isSweepIndicatorVisible;

            YAxisRef = yAxisRef;
            YAxisScalePerDiv = yAxisScalePerDiv;
            IndicatorFreq = indicatorFreq;
            XAxisCenter = xAxisCenter;

        }
        #endregion

        #region Public Method

        /// <summary>
        /// Compares every field except IndicatorFreq: enums and integers with ==, doubles with
        /// Equals. XAxisCenter also gets an explicit NaN check, so two instances built with the
        /// default NaN centre compare equal even though NaN == NaN is false for the operator.
        /// </summary>
        public bool Equals(GraphProperties other)
        {
            if ((GraphDrawType == other.GraphDrawType)
                && XAxisMax.Equals(other.XAxisMax)
                && XAxisMin.Equals(other.XAxisMin)
                && YAxisMax.Equals(other.YAxisMax)
                && YAxisMin.Equals(other.YAxisMin)
                && XCoordinateType == other.XCoordinateType
                && YCoordinateType == other.YCoordinateType
                && NumberOfYAxisDivisions == other.NumberOfYAxisDivisions
                && IsPreviewMode.Equals(other.IsPreviewMode)
                && IsGraticuleVisible.Equals(other.IsGraticuleVisible)
                && IsTraceAnnotationVisible.Equals(other.IsTraceAnnotationVisible)
                && IsSweepIndicatorVisible.Equals(other.IsSweepIndicatorVisible)
                && YAxisRef.Equals(other.YAxisRef)
                && YAxisScalePerDiv.Equals(other.YAxisScalePerDiv)
                && NumberOfXAxisDivisions == other.NumberOfXAxisDivisions
                && ((Double.IsNaN(XAxisCenter) && Double.IsNaN(other.XAxisCenter))
                    || XAxisCenter.Equals(other.XAxisCenter)))
            {
                return true;
            }

            return false;

        }


        /// <summary>
        /// Returns false for null or any other type before unboxing, so only a boxed
        /// GraphProperties reaches the typed comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is GraphProperties && Equals((GraphProperties)obj);
        }

        /// <summary>
        /// Combines the fields by multiplying the running value by 397 and XOR-ing in the next
        /// field's hash. The unchecked block lets the multiplication wrap on overflow instead of
        /// throwing in a checked build. The hash uses only fields that Equals compares, leaving out
        /// IsSweepIndicatorVisible and IndicatorFreq, so equal instances always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (int)GraphDrawType;
                hashCode = (hashCode * 397) ^ XAxisMax.GetHashCode();
                hashCode = (hashCode * 397) ^ XAxisMin.GetHashCode();
                hashCode = (hashCode * 397) ^ YAxisMax.GetHashCode();
                hashCode = (hashCode * 397) ^ YAxisMin.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)XCoordinateType;
                hashCode = (hashCode * 397) ^ (int)YCoordinateType;
                hashCode = (hashCode * 397) ^ NumberOfYAxisDivisions;
                hashCode = (hashCode * 397) ^ IsPreviewMode.GetHashCode();
                hashCode = (hashCode * 397) ^ IsGraticuleVisible.GetHashCode();
                hashCode = (hashCode * 397) ^ IsTraceAnnotationVisible.GetHashCode();
                hashCode = (hashCode * 397) ^ YAxisRef.GetHashCode();
                hashCode = (hashCode * 397) ^ YAxisScalePerDiv.GetHashCode();
                hashCode = (hashCode * 397) ^ NumberOfXAxisDivisions;
                hashCode = (hashCode * 397) ^ XAxisCenter.GetHashCode();
                return hashCode;
            }
        }
        #endregion

        #region Overridden Operator Functions
        /// <summary>
        /// Gives value comparison through Equals, since a struct has no built-in == operator.
        /// </summary>
        public static bool operator ==(GraphProperties gp1, GraphProperties gp2)
        {
            return gp1.Equals(gp2);
        }

        public static bool operator !=(GraphProperties gp1, GraphProperties gp2)
        {
            return !(gp1 == gp2);
        }
        #endregion

    }
}
