using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// BerLineTextInfo is a class that contains the information needed to display the BER/BLER result.
    /// </summary>
    public class BerLineTextInfo
    {
        /// <summary>
        /// The BLER/BER label
        /// </summary>
        public string LabelText { get; set; }
        /// <summary>
        /// The BLER/BER seperator text1
        /// </summary>
        public string SeperatorText1 { get; set; }
        /// <summary>
        /// The BLER/BER ratio text
        /// </summary>
        public string RatioText { get; set; }
        /// <summary>
        /// The BLER/BER seperator text2
        /// </summary>
        public string SeperatorText2 { get; set; }
        /// <summary>
        /// The BLER/BER error bits/blocks
        /// </summary>
        public string ErrorNumText { get; set; }
        /// <summary>
        /// The BLER/BER seperator text3
        /// </summary>
        public string SeperatorText3 { get; set; }
        /// <summary>
        /// The BLER/BER total bits/blocks
        /// </summary>
        public string TotalNumText { get; set; }
        /// <summary>
        /// The BLER/BER seperator text4
        /// </summary>
        public string SeperatorText4 { get; set; }

        /// <summary>
        /// Gets or sets the label text color.
        /// </summary>
        /// <value>
        /// The label text color.
        /// </value>
        public Color LabelTextColor { get; set; }

        /// <summary>
        /// Gets or sets the seperator text1 color.
        /// </summary>
        /// <value>
        /// The seperator text1 color.
        /// </value>
        public Color SeperatorText1Color { get; set; }

        /// <summary>
        /// Gets or sets the ratio text color.
        /// </summary>
        /// <value>
        /// The ratio text color.
        /// </value>
        public Color RatioTextColor { get; set; }

        /// <summary>
        /// Gets or sets the seperator text2 color.
        /// </summary>
        /// <value>
        /// The seperator text2 color.
        /// </value>
        public Color SeperatorText2Color { get; set; }

        /// <summary>
        /// Gets or sets the error number text color.
        /// </summary>
        /// <value>
        /// The error number text color.
        /// </value>
        public Color ErrorNumTextColor { get; set; }

        /// <summary>
        /// Gets or sets the seperator text3 color.
        /// </summary>
        /// <value>
        /// The seperator text3 color.
        /// </value>
        public Color SeperatorText3Color { get; set; }

        /// <summary>
        /// Gets or sets the total number text color.
        /// </summary>
        /// <value>
        /// The total number text color.
        /// </value>
        public Color TotalNumTextColor { get; set; }

        /// <summary>
        /// Gets or sets the seperator text4 color.
        /// </summary>
        /// <value>
        /// The seperator text4 color.
        /// </value>
        public Color SeperatorText4Color { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is seperator visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is seperator visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsSeparatorVisible { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BerLineTextInfo" /> class.
        /// </summary>
        public BerLineTextInfo()
        {
            // Only the colours get defaults here. The texts stay null until they are assigned or
            // Clear is called.
            SetDefailtColors();
        }

        /// <summary>
        /// Clear all the texts and reset the colors to their defaults.
        /// </summary>
        public void Clear()
        {
            // Clear uses empty strings rather than null, so every slot renders as blank.
            LabelText = string.Empty;
            SeperatorText1 = string.Empty;
            RatioText = string.Empty;
            SeperatorText2 = string.Empty;
            ErrorNumText = string.Empty;
            SeperatorText3 = string.Empty;
            TotalNumText = string.Empty;
            SeperatorText4 = string.Empty;
            // Colours go back to white, the same foreground as a freshly built instance.
            SetDefailtColors();

            // Reset to false together with the texts, so a cleared line reports no visible
            // separator.
            IsSeparatorVisible = false;
        }

        /// <summary>
        /// Sets the colors to the default values.
        /// </summary>
        private void SetDefailtColors()
        {
            // All eight slots share white, so a line looks uniform until individual colours are
            // assigned.
            LabelTextColor = Colors.White;
            SeperatorText1Color = Colors.White;
            RatioTextColor = Colors.White;
            SeperatorText2Color = Colors.White;
            ErrorNumTextColor = Colors.White;
            SeperatorText3Color = Colors.White;
            TotalNumTextColor = Colors.White;
            SeperatorText4Color = Colors.White;
        }
    }
}
