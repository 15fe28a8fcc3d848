/*
 * Draws a bound set of reference points on the graph as circles or crosses, with optional text
 * labels. SetDataContext binds PointsInfo to the path in ResultName on the given object. Draw does
 * nothing unless the info exists, is visible and has both coordinate arrays. When point sizing is
 * enabled, the marker radius is scaled from how far the points spread in pixels around their
 * centroid. Each point present in both arrays is then drawn with the X and Y offsets applied
 * before the pixel transform.
 */
namespace Xsa.Presentation.Graph
{
    using System;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Data;

    using Agilent.SA.Graph.DrawEngine.Wpf;

    using Xsa.Presentation.Graphs.RenderCallbacks;

    class ReferencePointsRenderCallback : DependencyObject, IRenderCallback
    {
        /// <summary>
        /// The dependency property is registered as "ReferencePoints" but is exposed as PointsInfo.
        /// Bindings target the dependency property.
        /// </summary>
        public static readonly DependencyProperty ReferencePointsProperty = DependencyProperty.Register(
            "ReferencePoints",
            typeof(ReferencePointsInfo),
            typeof(ReferencePointsRenderCallback),
            new PropertyMetadata(null));

        public ReferencePointsInfo PointsInfo
        {
            get
            {
                return (ReferencePointsInfo)GetValue(ReferencePointsProperty);
            }
            set
            {
                SetValue(ReferencePointsProperty, value);
            }
        }

        public string ResultName
        {
            get;
            set;
        }

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            if (PointsInfo == null)
                return;

            if (!PointsInfo.Visible)
                return;

            if (PointsInfo.XArray == null || PointsInfo.YArray == null)
                return;

            // Fixed colors are used regardless of the info: one for marker outlines, one for
            // normal labels, and yellow for the highlighted label.
            Pen p = PenBrushFontFactory.GetPen(Color.FromArgb(0x6d, 0x6d, 0x6d), 1, System.Drawing.Drawing2D.DashStyle.Solid);
            Brush annotationBrush = new SolidBrush(Color.FromArgb(0x00, 0xff, 0xff));
            Brush highlightBrush = new SolidBrush(Color.Yellow);
            int pointRadius = PointsInfo.PointRadius;

            if (PointsInfo.PointSizeEnable)
            {
                // Sums the transformed pixel positions to find the centroid. The division below is
                // integer division before conversion, so 10 + 11 over 2 points gives 10, not 10.5.
                int totxi = 0;
                int totyi = 0;
                int numtot = Math.Min(PointsInfo.XArray.Length, PointsInfo.YArray.Length);
                for (int i = 0; i < numtot; i++)
                {
                    totxi += drawEngineAdapter.XTransform(GetXPositionValue(i));
                    totyi += drawEngineAdapter.YTransform(GetYPositionValue(i));
                }
                
                double midx = (numtot == 0) ? 0 : totxi / numtot;
                double midy = (numtot == 0) ? 0 : totyi / numtot;
                // Finds the largest pixel distance of any point from the centroid.
                double furtest = 0;

                for (int i = 0; i < numtot; i++)
                {
                    double dx = drawEngineAdapter.XTransform(GetXPositionValue(i)) - midx;
                    double dy = drawEngineAdapter.YTransform(GetYPositionValue(i)) - midy;
                    double dist = Math.Sqrt(dx * dx + dy * dy);

                    if (furtest < dist)
                    {
                        furtest = dist;
                    }
                }

                // The radius is the largest distance × PointSizePercent. For example, 40 pixels ×
                // 0.1 gives 4. With no points the distance stays 0, so the radius is 0.
                pointRadius = (int)Math.Round(furtest * PointsInfo.PointSizePercent);
            }

            for (int i = 0; i < PointsInfo.XArray.Length; i++)
            {
                // This only checks the index against both array lengths, so a YArray shorter than
                // XArray skips the extra points. The sizing loops above also stop at the shorter length.
                if (IsInGraphRange(i, drawEngineAdapter))
                {
                    int graphXValue = drawEngineAdapter.XTransform(GetXPositionValue(i));
                    int graphYValue = drawEngineAdapter.YTransform(GetYPositionValue(i));

                    // None draws no marker, though the label is still drawn. Circle and any other
                    // unlisted value draw a circle of diameter 2 × radius centered on the point.
                    switch (PointsInfo.StateType)
                    {
                        case StateType.None:
                            break;
                        case StateType.Cross:
                        {
                            // Each arm of the cross extends one radius from the center, both
                            // horizontally and vertically.
                            var xMin   = graphXValue-pointRadius;
                            var xMax   = graphXValue+pointRadius;
                            var yMin   = graphYValue-pointRadius;
                            var yMax   = graphYValue+pointRadius;
                            var xCross = graphXValue;
                            var yCross = graphYValue;
                            g.DrawLine(p, xMin, yCross, xMax, yCross);
                            g.DrawLine(p, xCross, yMin, xCross, yMax);
                            break;
                        }
                        case StateType.Circle:
                        default:
                            g.DrawEllipse(p, graphXValue - pointRadius, graphYValue - pointRadius, pointRadius * 2, pointRadius * 2);
                            break;
                    }
                    
                    if (PointsInfo.PointAnnotVisible)
                    {
                        // Missing fonts are created once and stored back into the shared info
                        // object, so later draws reuse them.
                        if (PointsInfo.AnnotationFont == null)
                        {
                            PointsInfo.AnnotationFont = new Font("Arial", 10);
                        }
                        if (PointsInfo.HighlightFont == null)
                        {
                            PointsInfo.HighlightFont = new Font("Bold", 10);
                        }

                        // The point whose index equals HighlightPosition gets the highlight font
                        // and brush. Every label's top-left corner is placed at (x − radius, y −
                        // radius).
                        if (i == PointsInfo.HighlightPosition)
                        {
                            g.DrawString(GetPointAnnotation(i), PointsInfo.HighlightFont, highlightBrush, graphXValue - pointRadius, graphYValue - pointRadius);
                        }
                        else
                        {
                            g.DrawString(GetPointAnnotation(i), PointsInfo.AnnotationFont, annotationBrush, graphXValue - pointRadius, graphYValue - pointRadius);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for an index inside both coordinate arrays.
        /// </summary>
        private bool IsInGraphRange(int index, DrawEngineAdapter drawEngineAdapter)
        {
            if (index < 0)
                return false;

            if (index >= PointsInfo.XArray.Length || index >= PointsInfo.YArray.Length)
                return false;

            return true;
        }

        private double GetXPositionValue(int index)
        {
            // Offsets are added in data units, before conversion to pixels.
            return PointsInfo.XArray[index] + PointsInfo.XOffset;
        }

        private double GetYPositionValue(int index)
        {
            return PointsInfo.YArray[index] + PointsInfo.YOffset;
        }

        private string GetPointAnnotation(int index)
        {
            // With no label array every point gets an empty label, and so does a point past the end
            // of a shorter label array.
            if (PointsInfo.PointAnnot == null)
                return string.Empty;

            return index < PointsInfo.PointAnnot.Length ? PointsInfo.PointAnnot[index] : string.Empty;
        }

		/// <summary>
		/// The binding path is ResultName, and value is used directly as the binding source.
		/// </summary>
		public void SetDataContext(object value)
		{
			var binding = new Binding(ResultName);
			binding.Source = value;
			BindingOperations.SetBinding(this, ReferencePointsProperty, binding);
		}
    }
}
