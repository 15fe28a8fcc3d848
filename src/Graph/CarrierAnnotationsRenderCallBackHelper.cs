/*
 * Static helpers that draw one carrier annotation onto a GDI+ surface, styled by an
 * ICarrierAnnotationsDrawingInfo for a given annotation index. DrawAnnotation computes the text
 * area from the annotation rectangle once, then paints up to four layers in a fixed order:
 * vertical edge lines, fill or outline, horizontal double-arrow line, and text. Each layer is
 * switched by its own Show flag on the info object. Because the text is painted last, it sits on
 * top of the fill. GetArea is a separate converter from edge coordinates to a Rectangle.
 */
namespace Xsa.Presentation.Graph
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    using Agilent.SA.Graph;

    public class CarrierAnnotationsRenderCallbackHelper
    {
        /// <summary>
        /// Converts edge coordinates to x/y/width/height form. For example, left 10, right 50, top
        /// 20 and bottom 80 give a rectangle at (10, 20) of size 40 × 60.
        /// </summary>
        public static Rectangle GetArea(int left, int right, int top, int bottom)
        {
            return new Rectangle(left, top, right - left, bottom - top);
        }
        /// <summary>
        /// The annotation frequencies are the annotation's own edges, and the visible frequencies
        /// are the displayed span. They are used only to decide which vertical edge lines appear.
        /// The index selects per-annotation colors, font, alignment and the vertical stagger of the
        /// text area.
        /// </summary>
        public static void DrawAnnotation(Graphics g, double annotationMaxFrequency, double annotationMinFrequency, double maxVisibleFrequency, double minVisibleFrequency, Rectangle annotationRect, ICarrierAnnotationsDrawingInfo info, int index)
        {
            // One text area is shared by the arrow line and the text. The arrow lies on its top
            // edge, and the text starts half a line below it.
            Rectangle annotationTextRect = GetTextArea(annotationRect, info, index);

            if (info.ShowVerticalLine)
            {
                DrawVerticalLines(g, annotationRect, info, index, annotationMaxFrequency, annotationMinFrequency, maxVisibleFrequency, minVisibleFrequency);
            }
            if (info.ShowFilledAnnotatoinArea)
            {
                FillAnnotationArea(g, annotationRect, info, index);
            }
            if (info.ShowHorizontalLine)
            {
                DrawHorizontalArrowLine(g, annotationTextRect, info, index);
            }
            if (info.ShowAnnotationText)
            {
                DrawAnnotationTexts(g, annotationTextRect, info, index);
            }
        }

        public static void DrawAnnotationTexts(Graphics g, Rectangle area, ICarrierAnnotationsDrawingInfo info, int index)
        {
            string annotationText = info.GetAnnotationText(index);
            // Blank or whitespace-only text draws nothing.
            if (string.IsNullOrWhiteSpace(annotationText))
            {
                return;
            }
            
            // An area narrower than the configured minimum skips the text entirely instead of
            // squeezing it.
            if (area.Width < info.MinAnnotationTextWidthInPixel)
            {
                return;
            }

            Font font = info.GetTextFont(index);

            // The text top is pushed down by half the font height, and the layout height shrinks
            // by the same amount, so the bottom stays fixed. For example, a font height of 14 and
            // an area at Y 100 with height 60 give text from Y 107 with height 53.
            int halfOfLineHeight = font.Height / 2;
            int textTop = area.Y + halfOfLineHeight;
            int textHeight = area.Height - halfOfLineHeight;
            // NoClip lets text run past the layout rectangle. Near line alignment anchors it at
            // the top, just below the arrow line.
            g.DrawString(annotationText, font, PenBrushFontFactory.GetSolidBrush(info.GetTextColor(index)),
                         new RectangleF(area.X, textTop, area.Width, textHeight),
                         new StringFormat(StringFormatFlags.NoClip) { LineAlignment = StringAlignment.Near, Alignment = info.GetTextHorizontalAlignment(index) });
        }

        /// <summary>
        /// Draws a 1-pixel line in the text color across the full width of the text area, at its
        /// top Y. Both ends get arrowheads.
        /// </summary>
        public static void DrawHorizontalArrowLine(Graphics g, Rectangle annotationTextRect, ICarrierAnnotationsDrawingInfo info, int index)
        {
            Pen linePen = PenBrushFontFactory.GetPen(info.GetTextColor(index), 1, DashStyle.Solid);
            linePen.StartCap = LineCap.ArrowAnchor;
            linePen.EndCap = LineCap.ArrowAnchor;
            g.DrawLine(linePen, annotationTextRect.Left, annotationTextRect.Y, annotationTextRect.Right, annotationTextRect.Y);
        }

        /// <summary>
        /// IsAreaFilled picks a solid fill or a 1-pixel outline. Both use the same filling color.
        /// </summary>
        public static void FillAnnotationArea(Graphics g, Rectangle annotationRect, ICarrierAnnotationsDrawingInfo info, int index)
        {
            if (info.IsAreaFilled(index))
            {
                g.FillRectangle(PenBrushFontFactory.GetSolidBrush(info.GetFillingColor(index)), annotationRect);
            }
            else
            {
                g.DrawRectangle(PenBrushFontFactory.GetPen(info.GetFillingColor(index), 1, DashStyle.Solid), annotationRect);
            }
        }

        /// <summary>
        /// As called from DrawAnnotation, maxPosFreq and minPosFreq are the annotation edges, and
        /// maxFreq and minFreq are the visible span. An edge line is drawn only when its frequency
        /// lies inside that span, inclusive at both ends.
        /// </summary>
        public static void DrawVerticalLines(Graphics g, Rectangle annotationRect, ICarrierAnnotationsDrawingInfo info, int index, double maxPosFreq, double minPosFreq, double maxFreq, double minFreq)
        {
            Pen linePen = PenBrushFontFactory.GetPen(info.GetTextColor(index), 1, DashStyle.Solid);

            // The lines are inset 2 pixels from the rectangle's top and bottom.
            int vLineTop = annotationRect.Top + 2;
            int vLineBottom = annotationRect.Bottom - 2;

            if ((minPosFreq >= minFreq) && (minPosFreq <= maxFreq))
            {
                // The left line moves outside the rectangle by half the pen width, rounded up; a
                // 1-pixel pen gives Left − 1. If that point is not visible on the graphics
                // surface, the line falls back to Left itself.
                int x = annotationRect.Left - (int) Math.Ceiling(linePen.Width / 2.0);
                if (!g.IsVisible(x, vLineTop))
                    x = annotationRect.Left;
                // Draw vertical line before/on annotation rectangle
                g.DrawLine(linePen, x, vLineTop, x, vLineBottom);
            }

            if ((maxPosFreq >= minFreq) && (maxPosFreq <= maxFreq))
            {
                // For a 1-pixel pen this is exactly Right. If that point is not visible, the line
                // falls back to Right.
                float x = annotationRect.Right + linePen.Width - 1;
                if (!g.IsVisible(x, vLineTop))
                    x = annotationRect.Right;

                g.DrawLine(linePen, x, vLineTop, x, vLineBottom);
            }

        }

        public static Rectangle GetTextArea(Rectangle annotationArea, ICarrierAnnotationsDrawingInfo info, int index)
        {
            // Text-area height is the annotation height × (ratio from bottom − step × index), so
            // each higher index gets a shorter area and a lower arrow. For example, height 100,
            // ratio 0.8, step 0.1 and index 2 give 100 × 0.6 = 60. The cast truncates any
            // fraction.
            int textAreaHeight = (int)(annotationArea.Height * (info.HArrowPositionRatioFromBottom - info.HArrowVertialPositionRatioStep * index));
			// The text area keeps the annotation's left edge and width. Its top is set so that its
			// bottom matches the annotation's bottom.
			Rectangle area = new Rectangle(annotationArea.Left, annotationArea.Bottom - textAreaHeight, annotationArea.Width, textAreaHeight);  // draw bottom from the annotation rectangle
            return area;
        }
    }
}
