/*
 * Extends the text box to show a labelled numeric reading made of name, formatted value and unit.
 * By default, each read of FormatedString rebuilds the text from Value, FormatType and Unit. With
 * UseExternalFormat set, callers store the string themselves and it is returned unchanged. Extra
 * draw methods lay out the name and the value part in two fonts, side by side, and place text from
 * measured widths with fixed pixel offsets.
 */
using Agilent.SA.Utils;

namespace Xsa.Presentation.Graph
{
    using System;
    using System.Drawing;

    public class TextDisplay : SimpleTextDisplay
    {
        /// <summary>
        /// Volatile, so a string written on one thread is seen by readers on another thread without
        /// a lock.
        /// </summary>
        private volatile string _formatedString;

        public TextDisplay(string title, string unit, int x, int y, int width, int height)
            : base(title, x, y, width, height)
        {
            UseExternalFormat = false;
            Unit = unit;
            _formatedString = String.Empty;
            // G4 keeps four significant digits, so 1.23456 becomes 1.235.
            FormatType = "G4";
        }

        public TextDisplay(string title, string unit)
            : this(title, unit, 0, 0, 0, 0)
        { }

        public TextDisplay(string title, string unit, Rectangle rec)
            : this(title, unit, rec.X, rec.Y, rec.Width, rec.Height)
        { }

        public bool UseExternalFormat { get; set; }

        public double Value { get; set; }

        public string Unit { get; set; }

        public double DisplayValue { get; set; }

        /// <summary>
        /// Reading reformats first unless UseExternalFormat is set, so a string written here while
        /// it is false is replaced on the next read.
        /// </summary>
        public string FormatedString
        {
            get
            {
                if (!UseExternalFormat)
                {
                    FormatText();
                }
                return _formatedString;
            }

            set
            {
                _formatedString = value;
            }
        }

        public string FormatType { get; set; }

        /// <summary>
        /// Overriding this changes the number shown by FormatText, by the vertical text and by the
        /// two-font draws.
        /// </summary>
        public virtual string FormatValue()
        {
            return Value.ToString(FormatType);
        }

        /// <summary>
        /// NaN or infinite values show as three dashes. Otherwise name, value and unit are joined
        /// by spaces: name Ch, Value 1.23456 and unit dBm give Ch 1.235 dBm with G4. An empty name
        /// leaves a leading space.
        /// </summary>
        public virtual void FormatText()
        {
            if (double.IsNaN(Value) ||
                double.IsNegativeInfinity(Value) ||
                double.IsPositiveInfinity(Value))
            {
                FormatedString = Name + " " + "---" +
                                 " " + Unit;
            }
            else
            {
                FormatedString = Name + " " + FormatValue() +
                                 " " + Unit;
            }
        }

        /// <summary>
        /// Same as the base method, but it draws the formatted reading instead of the bare name.
        /// </summary>
        public override void DrawString(Graphics g, Font theFont, Brush theBrush, bool annotationOn)
        {
            if (annotationOn)
            {
                if (Visible)
                {
                    using (StringFormat stringFormat = new StringFormat())
                    {
                        stringFormat.Alignment = TextAlign;
                        g.DrawString(FormatedString, theFont, theBrush, DrawArea, stringFormat);
                    }
                }
            }
        }

        public override void DrawVerticalString(Graphics g, Font theTitleFont, Brush theBrush, bool annotationOn, bool topToBottom = true)
        {
            if (annotationOn)
            {
                if (Visible)
                {
                    StringFormatFlags stringFormatFlags = StringFormatFlags.DirectionVertical;
                    using (StringFormat vFormat = new StringFormat(stringFormatFlags))
                    {
                        vFormat.Alignment = TextAlign;
                        if (!topToBottom)
                        {
                            g.TranslateTransform(DrawArea.Right, DrawArea.Bottom);
                            g.RotateTransform(180);
                        }

                        // Built here rather than read from FormatedString, so the internal format
                        // is not stored. With an external format, the stored string follows the
                        // name and no unit is added.
                        var stringValue = !UseExternalFormat ? Name + " " + FormatValue() + " " + Unit : Name + " " + FormatedString;
                        g.DrawString(stringValue, theTitleFont, theBrush, topToBottom ? DrawArea : new Rectangle(0, 0, DrawArea.Width, DrawArea.Height), vFormat);
                        g.ResetTransform();
                    }
                }
            }
        }

        protected static SizeF MeasureString(Graphics g, string text, Font f)
        {
            return ControlsHelper.MeasureStringSize(g, text, f); 
        }

        public void DrawStringBackAccurate(Graphics g, Font theFont, bool annotationOn)
        {
            DrawStringBackAccurate(g, theFont, PenBrushFontFactory.GetSolidBrush(TextColor), annotationOn);
        }

        /// <summary>
        /// Right-aligns using ControlsHelper's measurement with a 6 px inset, while DrawStringBack
        /// uses Graphics.MeasureString and overhangs by 2 px.
        /// </summary>
        public void DrawStringBackAccurate(Graphics g, Font theFont, Brush theBrush, bool annotationOn)
        {
            if (annotationOn)
            {
                if (Visible)
                {
                    SizeF stringSize = MeasureString(g, FormatedString, theFont);
                    float x = DrawArea.X + DrawArea.Width - stringSize.Width - 6;
                    g.DrawString(FormatedString, theFont, theBrush, x, DrawArea.Y);
                }
            }
        }

        public override void DrawStringBack(Graphics g, Font theFont, Brush theBrush, bool annotationOn)
        {
            if (annotationOn)
            {
                if (Visible)
                {
                    // Right-aligns by Graphics.MeasureString with a 2 px overhang, like the base
                    // class, but draws the formatted reading.
                    SizeF stringSize = g.MeasureString(FormatedString, theFont);
                    float x = DrawArea.X + DrawArea.Width - stringSize.Width + 2;
                    g.DrawString(FormatedString, theFont, theBrush, x, DrawArea.Y);
                }
            }
        }

        public void DrawStringBack(Graphics g, Font theTitleFont, Font theValueFont, bool annotationOn)
        {
            DrawStringBack(g, theTitleFont, theValueFont, PenBrushFontFactory.GetSolidBrush(TextColor), annotationOn);
        }

        public void DrawStringBack(Graphics g, Font theTitleFont, Font theValueFont, Brush theBrush, bool annotationOn)
        {
            // Equal size and style count as one font, and the call falls back to the single-font
            // version drawn with the title font; the font family is not compared.
            if (theValueFont.Size == theTitleFont.Size &&
                theValueFont.Style == theTitleFont.Style)
            {
                DrawStringBack(g, theTitleFont, theBrush, annotationOn);
                return;
            }

            if (annotationOn)
            {
                if (Visible)
                {
                    // The title is measured with its trailing space so the value starts right
                    // after it, and both parts end at the right edge. For example, right edge 300,
                    // title 40 px and value 60 px put the title at 200 and the value at 240.
                    SizeF titleSize = g.MeasureString(Name + " ", theTitleFont);
                    Size titleSizeI = titleSize.ToSize();

                    Size valueSizeI;
                    int x;
                    if (UseExternalFormat)
                    {
                        // The stored external string is drawn as the value, with no unit added.
                        SizeF valueSize = g.MeasureString(FormatedString, theValueFont);
                        valueSizeI = valueSize.ToSize();

                        x = DrawArea.X + DrawArea.Width - titleSizeI.Width - valueSizeI.Width;

                        g.DrawString(Name + " ", theTitleFont, theBrush, x, DrawArea.Y);
                        g.DrawString(FormatedString, theValueFont, theBrush, x + titleSizeI.Width, DrawArea.Y);
                    }
                    else
                    {
                        SizeF valueSize = g.MeasureString(FormatValue() + " " + Unit, theValueFont);
                        valueSizeI = valueSize.ToSize();
                        x = DrawArea.X + DrawArea.Width - titleSizeI.Width - valueSizeI.Width;

                        g.DrawString(Name + " ", theTitleFont, theBrush, x, DrawArea.Y);
                        g.DrawString(FormatValue() + " " + Unit, theValueFont, theBrush, x + titleSizeI.Width, DrawArea.Y);
                    }
                }
            }
        }

        public void DrawString(Graphics g, Font theTitleFont, Font theValueFont, bool annotationOn)
        {
            DrawString(g, theTitleFont, theValueFont, PenBrushFontFactory.GetSolidBrush(TextColor), annotationOn);
        }

        public void DrawString(Graphics g, Font theTitleFont, Font theValueFont, Brush theBrush, bool annotationOn)
        {
            if (annotationOn)
            {
                if (Visible)
                {
                    // The value starts at DrawArea.X plus the title's measured width, which puts
                    // it directly after the title when the title is drawn left-aligned.
                    Size titleSizeI = g.MeasureString(Name, theTitleFont).ToSize();

                    using (StringFormat stringFormat = new StringFormat())
                    {
                        stringFormat.Alignment = TextAlign;
                        g.DrawString(Name, theTitleFont, theBrush, DrawArea, stringFormat);
                    }

                    int x = DrawArea.X;
                    int y = DrawArea.Y;

                    if (!UseExternalFormat)
                    {
                        g.DrawString(" " + FormatValue() + 
                            " " + Unit, theValueFont, theBrush, x + titleSizeI.Width, y);
                    }
                    else
                    {
                        g.DrawString(FormatedString, theValueFont, theBrush, x + titleSizeI.Width, y);
                    }
                }
            }
        }

        public void DrawStringCenterBackAccurate(Graphics g, Font theFont, Brush theBrush, bool annotationOn)
        {
            if (annotationOn)
            {
                if (Visible)
                {
                    SizeF stringSize = MeasureString(g, FormatedString, theFont);
                    // Centres by measured width, then shifts 6 px left: X 0, Width 200 and a text
                    // width of 80 give 54.
                    float x = DrawArea.X + (DrawArea.Width - stringSize.Width) / 2 - 6;
                    g.DrawString(FormatedString, theFont, theBrush, x, DrawArea.Y);
                }
            }
        }

        public void DrawStringLeftBackAccurate(Graphics g, Font theFont, Brush theBrush, bool annotationOn)
        {
            if (annotationOn)
            {
                if (Visible)
                {
                    // A fixed 3 px inset from the left edge, so no measurement is needed.
                    float x = DrawArea.X + 3;
                    g.DrawString(FormatedString, theFont, theBrush, x, DrawArea.Y);
                }
            }
        }
    }
}
