/*
 * Describes sub-blocks as centers and widths in parallel arrays, for the same index-based drawing
 * interface as the carrier annotations. Its display choices are driven by a style setting. The
 * span is the center minus and plus half the width, the only text is the sub-block name, and one
 * flag controls area filling for all entries. Count is fixed by the constructor, so every entry is
 * drawn once Visible is set.
 */
using System;
using System.Drawing;
using Agilent.SA.Graph;

namespace Xsa.Presentation.Graph
{
    public class SubBlockAnnotationsInfo : ICarrierAnnotationsDrawingInfo
    {
        /// <summary>
        /// BarOnly turns off both lines and keeps the filled area; LineOnly keeps both lines and
        /// drops the fill; Both keeps all three.
        /// </summary>
        public enum DisplayStyle { BarOnly, LineOnly, Both }

        public DisplayStyle SubBlockDisplayStyle { get; set; }
        public bool DisplaySubBlockName { get; set; }

        public int Count { get; private set; }
        public double[] SubBlockCenter { get; set; }
        public double[] SubBlockWidth { get; set; }
        public bool Enabled { get; set; }
        public bool IsSubBlcokAreaFilled { get; set; }
        public string[] SubBlockNameAnnot { get; set; }
        public bool Visible { get; set; }

        public System.Drawing.Color[] FillingColor { get; set; }
        public System.Drawing.Color[] TextColor { get; set; }
        public System.Drawing.Font[] TextFont { get; set; }
        public System.Drawing.StringAlignment[] TextHorizAlignment { get; set; }

        /// <summary>
        /// Defaults place the horizontal arrow at 0.7 from the bottom with a 0.05 step, use style
        /// Both with names shown, and give each entry a semi-transparent yellow-green fill (alpha
        /// 100). The set starts not visible.
        /// </summary>
        public SubBlockAnnotationsInfo(int num)
        {
            MinAnnotationTextWidthInPixel = 50;
            HArrowPositionRatioFromBottom = 0.7;
            HArrowVertialPositionRatioStep = 0.05;

            SubBlockDisplayStyle = DisplayStyle.Both;
            DisplaySubBlockName =true;
            Count = num;
            Enabled = true;
            Visible = false;
            IsSubBlcokAreaFilled = true;
            SubBlockCenter = new double[num];
            SubBlockWidth = new double[num];
            SubBlockNameAnnot = new string[num];

            FillingColor = new System.Drawing.Color[num];
            TextColor = new System.Drawing.Color[num];
            TextFont = new System.Drawing.Font[num];
            TextHorizAlignment = new System.Drawing.StringAlignment[num];
            for (int i = 0; i < num; i++)
            {
                SubBlockCenter[i] = 0;
                SubBlockWidth[i] = 0;
                SubBlockNameAnnot[i] = "";

                FillingColor[i] = Color.FromArgb(100, Color.YellowGreen);
                TextColor[i] = System.Drawing.Color.White;
                TextFont[i] = new Font("Arial", 8, FontStyle.Regular);
                TextHorizAlignment[i] = System.Drawing.StringAlignment.Center;
            }
        }
        public int MinAnnotationTextWidthInPixel { get; set; }

        public double HArrowPositionRatioFromBottom { get; set; }

        public double HArrowVertialPositionRatioStep { get; set; }

        /// <summary>
        /// Returns the name with a trailing newline, or an empty string when the name is null or
        /// whitespace.
        /// </summary>
        public string GetAnnotationText(int index)
        {
            string annot = "";
            if (!String.IsNullOrWhiteSpace(SubBlockNameAnnot[index]))
            {
                annot += SubBlockNameAnnot[index] + "\n";
            }
            return annot;
        }

        public double GetCenterFrequency(int index)
        {
            return SubBlockCenter[index];
        }

        /// <summary>
        /// With center 2000 MHz and width 20 MHz the span is 1990 to 2010 MHz; a zero width gives a
        /// zero-width span at the center.
        /// </summary>
        public double GetMinimumFrequency(int index)
        {
            return GetCenterFrequency(index) - SubBlockWidth[index] / 2;
        }

        public double GetMaximumFrequency(int index)
        {
            return GetCenterFrequency(index) + SubBlockWidth[index] / 2;
        }

        public System.Drawing.Color GetTextColor(int index)
        {
            return TextColor[index];
        }

        public System.Drawing.Color GetFillingColor(int index)
        {
            return FillingColor[index];
        }

        public System.Drawing.Font GetTextFont(int index)
        {
            return TextFont[index];
        }


        /// <summary>
        /// Ignores index: a single flag governs filling for every sub-block.
        /// </summary>
        public bool IsAreaFilled(int index)
        {
            return IsSubBlcokAreaFilled;
        }

        public System.Drawing.StringAlignment GetTextHorizontalAlignment(int index)
        {
            return TextHorizAlignment[index];
        }

        /// <summary>
        /// Vertical and horizontal lines follow the same rule and are shown in LineOnly and Both.
        /// </summary>
        public bool ShowVerticalLine {
            get
            {
                return SubBlockDisplayStyle != DisplayStyle.BarOnly;
            }
        }

        public bool ShowFilledAnnotatoinArea
        {
            get
            {
                return SubBlockDisplayStyle != DisplayStyle.LineOnly;
            }
        }

        public bool ShowHorizontalLine
        {
            get
            {
                return SubBlockDisplayStyle != DisplayStyle.BarOnly;
            }
        }

        /// <summary>
        /// Text visibility depends only on DisplaySubBlockName, not on the display style.
        /// </summary>
        public bool ShowAnnotationText
        {
            get
            {
                return DisplaySubBlockName;
            }
        }
    }

}
