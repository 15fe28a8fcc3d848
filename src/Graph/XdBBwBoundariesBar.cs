using Agilent.SA.Graph.DrawEngine.Wpf;
using System.Windows;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// A power density bar that puts an "x dB BW" caption and the XdB value above a horizontal line
    /// at VerticalPosition.
    /// </summary>
    public class XdBBwBoundariesBar : PowerDensityBar
    {
        /// <summary>
        /// Reused SimpleTextDisplay -- avoid allocations
        /// </summary>
        SimpleTextDisplay _xdBBwLabel;

        /// <summary>
        /// Initializes a new instance of the XdBBwBoundariesBar class. 
        /// Overrides base constructor to protect against allocations
        /// during drawing (i.e. this should be re-usable object)
        /// </summary>
        public XdBBwBoundariesBar()
        {
            // Initialize label with arbitrary values; update called before drawing and values will be updated then
            _xdBBwLabel = new SimpleTextDisplay("x dB BW", 0, 0, 0, 0);
            _xdBBwLabel.TextAlign = System.Drawing.StringAlignment.Center;
        }

        /// <summary>
        /// Draws x dB BW
        /// </summary>
        protected override void DrawText(System.Drawing.Graphics g, int x, DrawEngineCtl drawEngine, int margin, int width)
        {
            // Two 20-pixel rows, caption over value, centred in a 100-pixel-wide box.
            int textHeight = 20;
            int textWidth = 100;
            int verticalTextPosition = DrawEngineAdapter.YTransform(VerticalPosition, drawEngine);
            // This is the pixel distance from the grid bottom up to the line, despite the name.
            int horizontalPosition = ((int)drawEngine.CGrid.ClientRectangle.Bottom) - verticalTextPosition;

            int textXPosition = GetTextXPosition(textWidth, width, x);
            bool isHorizontallyFits = (textXPosition > ((int)drawEngine.CGrid.ClientRectangle.Left))
                                    && ((textXPosition + textWidth) < (int)drawEngine.CGrid.ClientRectangle.Right);
            // Both rows must fit at least 2 pixels below the top, and the line must not fall below
            // the grid bottom. If it does not fit, nothing is drawn.
            bool isVerticallyFits = ((verticalTextPosition - (textHeight * 2) >= 2)
                                    && (((horizontalPosition - 2) >= 0)));

            if (isHorizontallyFits && isVerticallyFits)
            {
                System.Drawing.Font font = PenBrushFontFactory.GetFont("Arial", 12, System.Drawing.FontStyle.Regular); // bold makes the text too thick
                System.Drawing.Brush brush = PenBrushFontFactory.GetSolidBrush(ValueColor);

                // Do not allocate a new SimpleTextDisplay every frame
                _xdBBwLabel.X = textXPosition;
                // Example: a line at pixel row 200 puts the caption at 160 and the value at 180.
                _xdBBwLabel.Y = verticalTextPosition - (textHeight * 2);
                _xdBBwLabel.Width = textWidth;
                _xdBBwLabel.Height = textHeight;
                _xdBBwLabel.DrawString(g, font, brush, true);

                // Without allocating a new one...
                ValueText.X = textXPosition;
                ValueText.Y = verticalTextPosition - textHeight;
                ValueText.Width = textWidth;
                ValueText.Height = textHeight;
                ValueText.Value = XdB;
                ValueText.Unit = "dB";
                ValueText.DrawString(g, font, brush, true);
            }
        }

        /// <summary>
        /// Draws horizontal line
        /// </summary>
        protected override void DrawHorizontalLine(System.Drawing.Graphics g, System.Drawing.Pen arrowPen, int x,
            DrawEngineCtl drawEngine, int margin, int width)
        {
            int verticalTextPosition = DrawEngineAdapter.YTransform(VerticalPosition, drawEngine);
            g.DrawLine(arrowPen, x, verticalTextPosition, x + width, verticalTextPosition);
        }

        /// <summary>
        /// Updates object.
        /// </summary>
        /// <param name="barGraphInfo">barGraphInfo</param>
        public override void Update(BarGraphInfo barGraphInfo)
        {
            base.Update(barGraphInfo);
            // Throws unless the info is an XdBBwBoundariesGraphInfo.
            XdBBwBoundariesGraphInfo graphInfo = (XdBBwBoundariesGraphInfo)barGraphInfo;
            XdB = graphInfo.XdB;
            VerticalPosition = graphInfo.VerticalPosition;
        }

        /// <summary>
        /// Calculates x position for displaying horizontally center rectangle
        /// in rectangle position (x; x + width)
        /// </summary>
        /// <param name="textWidth">Width of calculated rectangle</param>
        /// <param name="width">Rectangle width</param>
        /// <param name="x">Rectangle left position</param>
        /// <returns>Horizontal center position for rectangle</returns>
        private static int GetTextXPosition(int textWidth, int width, int x)
        {
            int textXPosition;
            // Example: x 50, width 300 gives 50 + 150 - 50 = 150. If the bar is no wider than the
            // text, the text starts at the bar's right edge.
            if (textWidth < width)
            {
                textXPosition = x + (width / 2) - (textWidth / 2);
            }
            else
            {
                textXPosition = x + width;
            }

            return textXPosition;
        }

        /// <summary>
        /// Y transform percent of y-axis center (should be 0 if centered; positive if above center).
        /// </summary>
        public double VerticalPosition { get; set; }

        /// <summary>
        /// Percentage of height below zero
        /// </summary>
        public double XdB { get; set; }
    }
}
