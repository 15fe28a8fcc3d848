/*
 * Draws a power-density bar with a "Min" marker: after the base bar is painted, two small filled
 * triangles, a black horizontal line and a centered "Min" caption mark IndicatorLevel at the bar's
 * X position. Update copies the level from the graph info and Draw reads the stored value, so a
 * Draw only reflects the level given by the most recent Update.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.NoiseFigure
{
    public class MeterViewBar : PowerDensityBar
    {
        private TextDisplay _minLabel;
        private Font _minLabelFont;
        private Brush _minLabelBrush;

        public double IndicatorLevel { get; set; }

        public MeterViewBar()
        {
            _minLabel = new TextDisplay("", "");
            _minLabel.UseExternalFormat = true;
            _minLabel.FormatedString = "Min";
            _minLabel.TextAlign = StringAlignment.Center;
            _minLabelFont = PenBrushFontFactory.GetFont("Arial", 9.0f, FontStyle.Regular);
            _minLabelBrush = PenBrushFontFactory.GetSolidBrush(Color.Black);
        }

        public override void Update(BarGraphInfo barGraphInfo)
        {
            base.Update(barGraphInfo);
            // The cast throws InvalidCastException unless the caller passes an NfigBarGraphInfo.
            NfigBarGraphInfo nfigBarGraphInfo = (NfigBarGraphInfo)barGraphInfo;
            IndicatorLevel = nfigBarGraphInfo.IndicatorLevel;
        }

        public override void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            base.Draw(g, drawEngineAdapter);
            DrawIndicator(g, drawEngineAdapter);
        }

        private void DrawIndicator(Graphics g, DrawEngineAdapter drawEngineAdapte)
        {
            Agilent.SA.Graph.DrawEngine.Wpf.DrawEngineCtl drawEngine = drawEngineAdapte.DrawEngine;

            int y = DrawEngineAdapter.YTransform(IndicatorLevel, drawEngine);
            // Twice the pixel span of half the reference bandwidth, i.e. the full bandwidth in
            // pixels; if X maps to 100 and X + ReferenceBw/2 to 110, indiLength is 20.
            int indiLength = (DrawEngineAdapter.XTransform(X + ReferenceBw / 2.0, drawEngine) -
                DrawEngineAdapter.XTransform(X, drawEngine)) * 2;
            // Centers the line on X: with X at pixel 100 and length 20 the line runs from 90 to
            // 110.
            int indiXOffset = DrawEngineAdapter.XTransform(X, drawEngine) - indiLength / 2;
            Brush brush = PenBrushFontFactory.GetSolidBrush(BarColor);
            Point[] p1 = new Point[3];
            // Left triangle is 7 pixels wide and reaches 7 pixels below y, with a 1-pixel gap
            // before the line starts.
            p1[0].X = indiXOffset - 1 - 7;
            p1[0].Y = y;
            p1[1].X = indiXOffset - 1 - 7;
            p1[1].Y = y + 7;
            p1[2].X = indiXOffset - 1;
            p1[2].Y = y;
            g.FillPolygon(brush, p1);
            Point[] p2 = new Point[3];
            // Mirror image of the left triangle, placed 1 pixel past the line's right end.
            p2[0].X = indiXOffset + indiLength + 1 + 7;
            p2[0].Y = y;
            p2[1].X = indiXOffset + indiLength + 1 + 7;
            p2[1].Y = y + 7;
            p2[2].X = indiXOffset + indiLength + 1;
            p2[2].Y = y;
            g.FillPolygon(brush, p2);
            
            // The line is drawn solid, 1 pixel wide, in black, independent of BarColor.
            Pen dashPen = PenBrushFontFactory.GetPen(Color.Black, 1.0f, DashStyle.Solid);
            Point[] p3 = new Point[2];
            p3[0].X = indiXOffset;
            p3[0].Y = y;
            p3[1].X = indiXOffset + indiLength;
            p3[1].Y = y;
            g.DrawLine(dashPen, p3[0], p3[1]);

            _minLabel.X = indiXOffset;
            _minLabel.Y = y + 3;
            _minLabel.Width = indiLength;
            _minLabel.Height = 20;

            // The caption is hidden when its top is 15 pixels or less above the grid bottom;
            // bottom 400 and label Y 390 gives deltaY 10, so it is not shown.
            int deltaY = (int)drawEngine.CGrid.ClientRectangle.Bottom - _minLabel.Y;
            _minLabel.Visible = deltaY > 15;
            _minLabel.DrawString(g, _minLabelFont, _minLabelBrush, true);

        }
    }
}
