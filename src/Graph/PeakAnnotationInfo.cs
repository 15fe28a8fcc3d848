using System.Drawing;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// This class holds the attributes needed to annotate peaks on the
    /// graph. The X and Y values of the peaks are expected to be in the same
    /// unit used to display the X and Y values. Eg. Frequency in MHz,
    /// amplitude in dBm.
    /// </summary>
    public class PeakAnnotationInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="numberOfPeakAnnotations">The number of Peak Annotations</param>
        public PeakAnnotationInfo(int numberOfPeakAnnotations)
        {
            // -1 means no row is selected.
            SelectedRowIndex = -1;

            // Both arrays share the same length and index. The peak labels cannot be set from
            // outside, so Peaks must not be given a different length.
            this.Peaks = new PointF[numberOfPeakAnnotations];
            this.PeakLabels = new string[numberOfPeakAnnotations];

            for (int i = 0; i < numberOfPeakAnnotations; i++)
            {
                this.Peaks[i] = new PointF();
                // Labels are numbered from 1, so index 0 shows "1".
                this.PeakLabels[i] = (i + 1).ToString();
            }
        }

        /// <summary>
        /// The peak values
        /// </summary>
        public PointF[] Peaks { get; set; }

        /// <summary>
        /// The peak labels at the give indexes.
        /// </summary>
        public string[] PeakLabels { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PeakAnnotationInfo"/> is visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if visible; otherwise, <c>false</c>.
        /// </value>
        public bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the index of the selected row.
        /// </summary>
        /// <value>
        /// The index of the selected row.
        /// </value>
        public int SelectedRowIndex { get; set; }
    }
}
