/*
 * Holds per-carrier annotation data in parallel arrays, all sized by the constructor argument, and
 * exposes it through index-based getters for a drawing routine. A carrier's span is its reference
 * frequency plus offset, widened by half the bandwidth on each side. Only the first Count entries
 * are meant to be drawn. The style flags keep lines and text on and area filling off.
 */
using System;
using System.Drawing;
using Agilent.SA.Graph;

namespace Xsa.Presentation.Graph
{
    public class CarrierAnnotationsInfo : ICarrierAnnotationsDrawingInfo
    {
        public int TotalCount { get; private set; }
        /// <summary>
        /// Number of entries a renderer walks. It starts at 1, so only entry 0 is drawn until a
        /// caller raises it. It must stay no larger than the array lengths, or the index-based
        /// getters throw.
        /// </summary>
        public int Count { get; set; }
        public double[] CarrierRefFreq { get; set; }
        public double[] CarrierOffset { get; set; }
        public double[] CarrierBW { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public string[] CarrierNumberAnnot { get; set; }
        public string[] CarrierNameAnnot { get; set; }
        public string[] ParamSetAnnot { get; set; }

        public System.Drawing.Color[] CarrierColor { get; set; }
        public System.Drawing.Color[] TextColor { get; set; }
        public System.Drawing.Font[] TextFont { get; set; }
        public System.Drawing.StringAlignment[] TextHorizAlignment { get; set; }

        /// <summary>
        /// Fills every slot with neutral defaults: zero frequencies, empty texts, white colors,
        /// 8-point regular Arial and centered text. The set starts enabled but not visible, so
        /// nothing is drawn until Visible is set.
        /// </summary>
        public CarrierAnnotationsInfo(int num)
        {
            TotalCount = num;
            Count = 1;
            Enabled = true;
            Visible = false;
            CarrierRefFreq = new double[num];
            CarrierOffset = new double[num];
            CarrierBW = new double[num];
            CarrierNumberAnnot = new string[num];
            CarrierNameAnnot = new string[num];
            ParamSetAnnot = new string[num];

            CarrierColor = new System.Drawing.Color[num];
            TextColor = new System.Drawing.Color[num];
            TextFont = new System.Drawing.Font[num];
            TextHorizAlignment = new System.Drawing.StringAlignment[num];
            for (int i = 0; i < num; i++)
            {
                CarrierRefFreq[i] = 0;
                CarrierOffset[i] = 0;
                CarrierBW[i] = 0;
                CarrierNumberAnnot[i] = "";
                CarrierNameAnnot[i] = "";
                ParamSetAnnot[i] = "";

                CarrierColor[i] = System.Drawing.Color.White;
                TextColor[i] = System.Drawing.Color.White;
                TextFont[i] = new Font("Arial", 8, FontStyle.Regular);
                TextHorizAlignment[i] = System.Drawing.StringAlignment.Center;
            }
            MinAnnotationTextWidthInPixel = 50;
            HArrowPositionRatioFromBottom=0.98;
            HArrowVertialPositionRatioStep = 0.0;
        }
        public int MinAnnotationTextWidthInPixel { get; set; }

        public double HArrowPositionRatioFromBottom { get; set; }

        public double HArrowVertialPositionRatioStep { get; set; }

        /// <summary>
        /// Joins the non-blank parts in the order number, name, parameter set, with a newline after
        /// each of the first two. For example, number "1", a blank name and parameter set "A" give
        /// 1, newline, A. A blank parameter set leaves a trailing newline.
        /// </summary>
        public string GetAnnotationText(int index)
        {
            string annot = "";
            if (!String.IsNullOrWhiteSpace(CarrierNumberAnnot[index]))
            {
                annot += CarrierNumberAnnot[index] + "\n";
            }
            if (!String.IsNullOrWhiteSpace(CarrierNameAnnot[index]))
            {
                annot += CarrierNameAnnot[index] + "\n";
            }
            if (!String.IsNullOrWhiteSpace(ParamSetAnnot[index]))
            {
                annot += ParamSetAnnot[index];
            }
            return annot;
        }

        /// <summary>
        /// Center is reference plus offset, e.g. a 1000 MHz reference with a 5 MHz offset gives
        /// 1005 MHz. With a 10 MHz bandwidth, the minimum and maximum below become 1000 and 1010
        /// MHz.
        /// </summary>
        public double GetCenterFrequency(int index)
        {
            return CarrierRefFreq[index] + CarrierOffset[index];
        }

        public double GetMinimumFrequency(int index)
        {
            return GetCenterFrequency(index) - CarrierBW[index] / 2;
        }

        public double GetMaximumFrequency(int index)
        {
            return GetCenterFrequency(index) + CarrierBW[index] / 2;
        }

        public System.Drawing.Color GetTextColor(int index)
        {
            return TextColor[index];
        }

        public System.Drawing.Color GetFillingColor(int index)
        {
            return CarrierColor[index];
        }

        public System.Drawing.Font GetTextFont(int index)
        {
            return TextFont[index];
        }

        /// <summary>
        /// Filling is off for every carrier regardless of index, matching ShowFilledAnnotatoinArea.
        /// </summary>
        public bool IsAreaFilled(int index)
        {
            return false;
        }

        public System.Drawing.StringAlignment GetTextHorizontalAlignment(int index)
        {
            return TextHorizAlignment[index];
        }

        public bool ShowVerticalLine
        {
            get { return true; }
        }

        public bool ShowFilledAnnotatoinArea
        {
            get { return false; }
        }

        public bool ShowHorizontalLine
        {
            get { return true; }
        }

        public bool ShowAnnotationText
        {
            get { return true; }
        }
    }

}
