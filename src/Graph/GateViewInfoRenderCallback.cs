/*
 * Draws a gate overlay on a graph: when a GateViewInfo is present and its State is true, Draw
 * paints four full-height vertical lines at the gate start, gate stop, reference and min-fast x
 * values and labels each one near the top. SetDataContext binds GateViewInfo to a named property
 * of the supplied source. Until a value arrives, GateViewInfo is null and Draw returns without
 * drawing. Every data value is turned into pixels through the adapter's XTransform and YTransform
 * on each paint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Data;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Plain data read by Draw on every paint; the four positions are in x-axis units because each
    /// goes through XTransform, and State switches the whole overlay on or off.
    /// </summary>
    public class GateViewInfo
    {
        public double GateStart { get; set; }
        public double GateStop { get; set; }
        public double Reference { get; set; }
        public double MinFast { get; set; }
        public bool State { get; set; }
    }

    /// <summary>
    /// Render callback to display gate radar info
    /// </summary>
    internal class GateViewInfoRenderCallback : DependencyObject, IRenderCallback        
    {
        /// <summary>
        /// Label offsets in pixels: each label sits 2 pixels right of its line, and the fixed rows
        /// 3, 9, 15 and 28 stagger the four labels so they stay readable when lines fall close
        /// together.
        /// </summary>
        private const int ANNOTATION_X_OFFSET = 2;
        private const int GATE_START_Y_POSITION = 3;
        private const int GATE_STOP_Y_POSITION = 15;
        private const int REFERENCE_Y_POSITION = 9;
        private const int MINFAST_Y_POSITION = 28;

        public GateViewInfo GateViewInfo { get { return (GateViewInfo)GetValue(GateViewInfoProperty); } set { SetValue(GateViewInfoProperty, value); } }
        public string GateViewInfoPropertyName { get; set; }

        /// <summary>
        /// Registered default is null, which makes Draw return at once until a binding supplies a
        /// value.
        /// </summary>
        public static readonly DependencyProperty GateViewInfoProperty = DependencyProperty.Register("GateViewInfo", typeof(GateViewInfo), typeof(GateViewInfoRenderCallback), new PropertyMetadata(null));

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            if (GateViewInfo == null || !GateViewInfo.State)
                return;
            // Pixel rows of the y-axis max and min, so every vertical line spans the full plot
            // height at the current scale.
            int yMax = drawEngineAdapter.YTransform(drawEngineAdapter.GraphProperties.YAxisMax);
            int yMin = drawEngineAdapter.YTransform(drawEngineAdapter.GraphProperties.YAxisMin);

            // Gate lines are lime and reference lines are cyan, so the two pairs can be told
            // apart.
            Color gateColor = Color.Lime;
            Color radarColor = Color.Cyan;
            Font radarFont = PenBrushFontFactory.GetFont("Arial", WpfGraphUtils.GetScaledFontSizeInPoints(8, drawEngineAdapter));
            Brush gateBrush = PenBrushFontFactory.GetSolidBrush(gateColor);
            Pen gatePen = PenBrushFontFactory.GetPen(gateColor, 1.0f, DashStyle.Solid);
            Brush radarBrush = PenBrushFontFactory.GetSolidBrush(radarColor);
            Pen radarPen = PenBrushFontFactory.GetPen(radarColor, 1.0f, DashStyle.Solid);

            int gateStart = drawEngineAdapter.XTransform(GateViewInfo.GateStart);
            g.DrawLine(gatePen, gateStart, yMax, gateStart, yMin);
            g.DrawString("GATE START", radarFont, gateBrush, gateStart + ANNOTATION_X_OFFSET, GATE_START_Y_POSITION);

            int gateStop = drawEngineAdapter.XTransform(GateViewInfo.GateStop);
            g.DrawLine(gatePen, gateStop, yMax, gateStop, yMin);
            g.DrawString("GATE STOP", radarFont, gateBrush, gateStop + ANNOTATION_X_OFFSET, GATE_STOP_Y_POSITION);

            int reference = drawEngineAdapter.XTransform(GateViewInfo.Reference);
            g.DrawLine(radarPen, reference, yMax, reference, yMin);
            g.DrawString("REF", radarFont, radarBrush, reference + ANNOTATION_X_OFFSET, REFERENCE_Y_POSITION);

            int minFast = drawEngineAdapter.XTransform(GateViewInfo.MinFast);
            g.DrawLine(radarPen, minFast, yMax, minFast, yMin);
            g.DrawString("MIN FAST", radarFont, radarBrush, minFast + ANNOTATION_X_OFFSET, MINFAST_Y_POSITION);
        }

        public void SetDataContext(object value)
        {
            // Binds GateViewInfo to the named property of the new source, replacing any earlier
            // binding on it.
            Binding data = new Binding(GateViewInfoPropertyName);
            data.Source = value;
            BindingOperations.SetBinding(this, GateViewInfoProperty, data);
        }
    }
}
