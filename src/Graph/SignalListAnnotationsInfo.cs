/*
 * Holds fixed-capacity data for up to 2000 signal labels and draws them. The arrays hold signal
 * positions in data units, per-signal show flags and reusable text items. Draw visits only the
 * first NumSignals entries, so NumSignals must not exceed 2000. For each shown signal it moves the
 * text item to the signal's pixel position plus a small offset and draws it, in lime for the
 * selected signal and white for the rest.
 */
namespace Xsa.Presentation.Graph
{
    using System.Drawing;

    using Agilent.SA.Graph;

    public class SignalListAnnotationsInfo
    {
        public int NumSignals { get; set; }  // Number of potential signals shown when not Empty
        public int SelectedSignal { get; set; }  // Index of Current signal.

        public PointD[] Signals { get; set; }  // Location of found signal.
        public bool[] ShowAnnot { get; set; }  // Tell to show/don't show annotations.
        public SimpleTextDisplay[] SignalText { get; set; }

        public SignalListAnnotationsInfo()
        {
            NumSignals = 0;
            SelectedSignal = 0;

            // Position and annotation state for signal markers.
            Signals = new PointD[2000];
            ShowAnnot = new bool[2000];
            for (int i = 0; i < 2000; ++i)
            {
                Signals[i] = new PointD(double.NaN, double.NaN);
            }

            SignalAnnotFont = new Font("Arial", 10, FontStyle.Regular);
            SignalText = new SimpleTextDisplay[2000];  // private copy.
            for (int i = 0; i < SignalText.Length; i++)
            {
                // Every label starts with the text "X". Draw only changes its position, never its
                // text.
                SignalText[i] = new SimpleTextDisplay("X", 0, 0, 0, 0);
            }
        }

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            // Each label is shifted 5 pixels left and 7 pixels up from its signal's pixel
            // position. For example, a signal at pixel (200, 150) is drawn at (195, 143).
            const int SigHoriz = -5;
            const int SigVert = -7;
            for (var i = 0; i < NumSignals; i++)
            {
                if (ShowAnnot[i])
                {
                    SignalText[i].X = drawEngineAdapter.XTransform(Signals[i].X) + SigHoriz;
                    SignalText[i].Y = drawEngineAdapter.YTransform(Signals[i].Y) + SigVert;

                    Brush fc = (i == SelectedSignal) ? Brushes.Lime : Brushes.White;
                    SignalText[i].DrawString(g, SignalAnnotFont, fc, true);
                }
            }
        }


        /// <summary>
        /// A single font created in the constructor is shared by all labels.
        /// </summary>
        private Font SignalAnnotFont;
    }
}
