
/*
 * Draws one text string inside a rectangle with GDI+, either horizontally, vertically or
 * right-aligned against the rectangle's right edge. The rectangle is held in one field, which the
 * X, Y, Width and Height properties edit piece by piece. Every draw method does nothing unless
 * both its annotation flag and Visible are true, and the overloads without a brush use TextColor.
 */
namespace Xsa.Presentation.Graph
{
    using System.Drawing;
    using System.Windows;

    public class SimpleTextDisplay
    {
        /// <summary>
        /// Rectangle is a struct, so the properties below change this field directly, while
        /// DrawArea hands out a copy.
        /// </summary>
        private Rectangle _drawArea;

        public SimpleTextDisplay(string title, int x, int y, int width, int height)
        {
            Visible = true;
            TextColor = Color.White;
            Name = title;
            _drawArea = new Rectangle(x, y, width, height);
            TextAlign = StringAlignment.Near;
        }

        public string Name { get; set; }

        public bool Visible { get; set; }

        /// <summary>
        /// Only subclasses can read the alignment; it is applied as the StringFormat alignment when
        /// text is drawn in DrawArea.
        /// </summary>
        public StringAlignment TextAlign { protected get; set; }

        public Rectangle DrawArea
        {
            get { return _drawArea; }
            set { _drawArea = value; }
        }

        public int X
        {
            get { return _drawArea.X; }
            set
            {
                _drawArea.X = value;
            }
        }
        public int Y
        {
            get { return _drawArea.Y; }
            set
            {
                _drawArea.Y = value;
            }
        }
        public int Height
        {
            get { return _drawArea.Height; }
            set
            {
                _drawArea.Height = value;
            }
        }

        public int Width
        {
            get { return _drawArea.Width; }
            set
            {
                _drawArea.Width = value;
            }
        }

        public Color TextColor { get; set; }

        /// <summary>
        /// Moves the box to stay inside region. xMax is the largest X that still leaves Width plus
        /// 2 px before the region's right edge: region X 0, width 500 and Width 100 give 398. X and
        /// Y are then passed through BasicMarker.Clip together with the region's near edge and that
        /// maximum.
        /// </summary>
        public virtual void LimitToRegion(Rect region)
        {
            const int buffer = 2;
            double xMax = region.X + region.Width - Width - buffer;
            double yMax = region.Y + region.Height - Height - buffer;
            X = (int)BasicMarker.Clip(region.X, DrawArea.X, xMax);
            Y = (int)BasicMarker.Clip(region.Y, DrawArea.Y, yMax);
        }

        public virtual void DrawVerticalString(Graphics g, Font theFont, Brush theBrush, bool annotationOn, bool topToBottom = true)
        {
            if (annotationOn)
            {
                if (Visible)
                {
                    StringFormatFlags stringFormatFlags = StringFormatFlags.DirectionVertical;
                    using (StringFormat vFormat = new StringFormat(stringFormatFlags))
                    {
                        vFormat.Alignment = TextAlign;
                        // For bottom-to-top text, the origin moves to the box's bottom-right
                        // corner and the drawing turns 180 degrees, so text drawn in a box at the
                        // origin lands on DrawArea.
                        if (!topToBottom)
                        {
                            g.TranslateTransform(DrawArea.Right, DrawArea.Bottom);
                            g.RotateTransform(180);
                        }
                        g.DrawString(Name, theFont, theBrush, topToBottom ? DrawArea : new Rectangle(0, 0, DrawArea.Width, DrawArea.Height), vFormat);
                        // Resets the whole world transform, including any transform the caller had
                        // set before this call.
                        g.ResetTransform();

                    }
                }
            }
        }

        public virtual void DrawString(Graphics g, Font theFont, Brush theBrush, bool annotationOn)
        {
            if (annotationOn)
            {
                if (Visible)
                {
                    using (StringFormat stringFormat = new StringFormat())
                    {
                        stringFormat.Alignment = TextAlign;
                        g.DrawString(Name, theFont, theBrush, DrawArea, stringFormat);
                    }
                }
            }
        }

        public virtual void DrawString(Graphics g, Font theFont, bool annotationOn)
        {
            DrawString(g, theFont, PenBrushFontFactory.GetSolidBrush(TextColor), annotationOn);
        }

        public virtual void DrawStringBack(Graphics g, Font theFont, Brush theBrush, bool annotationOn)
        {
            if (annotationOn)
            {
                if (Visible)
                {
                    SizeF titleSize = g.MeasureString(Name, theFont);
                    // Right-aligns by measured width with a 2 px overhang: X 10, Width 200 and a
                    // text width of 50 give 162.
                    float i = DrawArea.X + DrawArea.Width - titleSize.Width + 2;
                    g.DrawString(Name, theFont, theBrush, i, DrawArea.Y);
                }
            }
        }

        public virtual void DrawStringBack(Graphics g, Font theFont, bool annotationOn)
        {
            DrawStringBack(g, theFont, PenBrushFontFactory.GetSolidBrush(TextColor), annotationOn);
        }
    }
}
