/*
 * Displays one BER/BLER result line as eight XAML text blocks: a label, a ratio, an error count, a
 * total count and four separator pieces between them. The BerInfo dependency property holds a
 * BerLineTextInfo, and its coerce callback (not a change callback) pushes each text and color into
 * the matching block. The default value in the metadata is one BerLineTextInfo object, shared by
 * every control that never sets its own.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Keysight.XFramework.Controls.Infrastructure;
using System.Windows.Media;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// Interaction logic for BerResult.xaml
    /// </summary>
    public partial class BerResult
    {
        /// <summary>
        /// BER information dependency property.
        /// </summary>
        public static readonly DependencyProperty BerInfoProperty = DependencyProperty.Register(
            "BerInfo",
            typeof(BerLineTextInfo),
            typeof(BerResult),
            new PropertyMetadata(new BerLineTextInfo(), null, BerInfoCoerceValueCallback));

        /// <summary>
        /// Ber information property - Binding type.
        /// </summary>
        public BerLineTextInfo BerInfo
        {
            get
            {
                return (BerLineTextInfo)GetValue(BerInfoProperty);
            }
            set
            {
                SetValue(BerInfoProperty, value);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BerResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Coerce callback that updates the displayed texts and colors from the BER information.
        /// </summary>
        private static object BerInfoCoerceValueCallback(DependencyObject dependencyObject, object baseValue)
        {
            // Anything that is not a BerResult carrying a BerLineTextInfo, null included, is
            // passed through unchanged with no display update.
            var control = dependencyObject as BerResult;
            var berInfo = baseValue as BerLineTextInfo;
            if (control == null || berInfo == null)
            {
                return baseValue;
            }

            //Set value
            if (!control._labelText.Text.Equals(berInfo.LabelText))
            {
                // A block is rewritten only when its text differs, so a new color with the same
                // text leaves the old brush in place.
                control._labelText.Text = berInfo.LabelText;
                control._labelText.Foreground = new SolidColorBrush(berInfo.LabelTextColor);
            }

            // The same compare-then-write step repeats for each remaining block, each paired with
            // its own color property, e.g. SeperatorText1 with SeperatorText1Color.
            if (!control._separator1.Text.Equals(berInfo.SeperatorText1))
            {
                control._separator1.Text = berInfo.SeperatorText1;
                control._separator1.Foreground = new SolidColorBrush(berInfo.SeperatorText1Color);
            }

            if (!control._ratioText.Text.Equals(berInfo.RatioText))
            {
                control._ratioText.Text = berInfo.RatioText;
                control._ratioText.Foreground = new SolidColorBrush(berInfo.RatioTextColor);
            }

            if (!control._separator2.Text.Equals(berInfo.SeperatorText2))
            {
                control._separator2.Text = berInfo.SeperatorText2;
                control._separator2.Foreground = new SolidColorBrush(berInfo.SeperatorText2Color);
            }

            if (!control._errorNumText.Text.Equals(berInfo.ErrorNumText))
            {
                control._errorNumText.Text = berInfo.ErrorNumText;
                control._errorNumText.Foreground = new SolidColorBrush(berInfo.ErrorNumTextColor);
            }

            if (!control._separator3.Text.Equals(berInfo.SeperatorText3))
            {
                control._separator3.Text = berInfo.SeperatorText3;
                control._separator3.Foreground = new SolidColorBrush(berInfo.SeperatorText3Color);
            }

            if (!control._totalNumText.Text.Equals(berInfo.TotalNumText))
            {
                control._totalNumText.Text = berInfo.TotalNumText;
                control._totalNumText.Foreground = new SolidColorBrush(berInfo.TotalNumTextColor);
            }

            if (!control._separator4.Text.Equals(berInfo.SeperatorText4))
            {
                control._separator4.Text = berInfo.SeperatorText4;
                control._separator4.Foreground = new SolidColorBrush(berInfo.SeperatorText4Color);
            }

            // The value is returned unchanged because the callback only mirrors it into the view;
            // since coercion runs on each set, setting the same edited instance again still
            // refreshes the blocks.
            return baseValue;
        }
    }
}
