/*
 * Draws a power-density bar on a graph: a filled band centred on a horizontal data position and
 * one reference bandwidth wide, reaching up to the power level. It can add boundary lines, a
 * horizontal arrow, a readout text and a limit line. Update copies a BarGraphInfo into the bar,
 * and setting the value, the limit or the limit switch reruns the pass/fail colour check. Several
 * flags are stored in the BarInfo object rather than in fields, so the two stay in step. Draw and
 * the colour check share one lock, so they do not interleave.
 */
using System;
using Agilent.SA.Graph.DrawEngine.Wpf;
using System.Drawing.Drawing2D;

namespace Xsa.Presentation.Graph
{
    using System.Drawing;

    public class PowerDensityBar : IBarGraph
    {
        /// <summary>
        /// Blue at alpha 128, so half transparent; it is the starting bar colour.
        /// </summary>
        public static readonly Color DEFAULT_BAR_COLOR = Color.FromArgb(128, Color.Blue);
        public static readonly Color DEFAULT_VALUE_COLOR = Color.White;
        private int _arrowMarginPercent;
        private double _value;
        private double _x;
        private double _refBw;
        /// <summary>
        /// Readout drawn under the arrow; its name is empty, so the text holds only the value and
        /// the unit.
        /// </summary>
        private TextDisplay _valueText;

        /// <summary>
        /// Pass and fail colours picked by the limit check; each Draw replaces the pass value
        /// colour with the graph's bar colour.
        /// </summary>
        private Color _valuePassColor;
        private Color _valueFailColor;
        private Color _barPassColor;
        private Color _barFailColor;
        private Color _limitPenColor;

        private Color _barColor;
        private Color _valueColor;

        /// <summary>
        /// Limit, limit switch, visibility and selection are stored in BarInfo, so setting them
        /// through this class also changes the object that BarInfo exposes.
        /// </summary>
        private double _limit
        {
            get { return BarInfo.LimitValue; }
            set { BarInfo.LimitValue = value; }
        }

        private bool _limitEnable
        {
            get { return BarInfo.LimitEnabled; }
            set { BarInfo.LimitEnabled = value; }
        }

        private bool _visible
        {
            get { return BarInfo.Visible; }
            set { BarInfo.Visible = value; }
        }

        public bool TextVisible { get; set; }

        private bool _isSelected
        {
            get { return BarInfo.IsSelected; }
            set { BarInfo.IsSelected = value; }
        }

        public BarGraphInfo BarInfo { get; private set; }

        private bool _barVisible = true;
        private bool _arrowVisible = true;
        private bool _lineVisible = true;
        private object _lock = new object();

        public PowerDensityBar()
        {
            _valuePassColor = Color.White;
            _valueFailColor = Color.Red;
            _barPassColor = Color.FromArgb(128, Color.Blue);
            _barFailColor = Color.FromArgb(128, Color.Red);
            _limitPenColor = Color.FromArgb(200, Color.Red);

            _barColor = DEFAULT_BAR_COLOR;
            _valueColor = DEFAULT_VALUE_COLOR;

            _valueText = new TextDisplay("", "dBm");
            _valueText.TextAlign = StringAlignment.Center;
            _valueText.FormatType = "N1";

            // The limit starts at double.MaxValue and disabled, so no value fails until a limit is
            // set and enabled.
            BarInfo = new BarGraphInfo()
            {
                ArrowMarginPercent = 30,
                LimitValue = double.MaxValue,
                LimitEnabled = false,
                Visible = true,
                UnitString = "dBm",
            };
        }

        public virtual void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            DrawEngineCtl drawEngine = drawEngineAdapter.DrawEngine;

            if (_visible)
            {
                // Without a finite power level there is no y position to draw at, so nothing is
                // drawn.
                if (double.IsNaN(_value) || double.IsInfinity(_value))
                {
                    return;
                }

                // Held for the whole drawing, so ValidateValueAndLimit cannot swap colours halfway
                // through a frame.
                lock (_lock)
                {
                    // The colour manager's colour is copied channel by channel into a
                    // System.Drawing.Color for the GDI+ pens and brushes.
                    var c = drawEngineAdapter.GraphColorManager.BarGraphColor;
                    Color color = Color.FromArgb(c.A, c.R, c.G, c.B);

                    Pen pLineAnn = PenBrushFontFactory.GetPen(color, 1f, DashStyle.Solid);

                    Pen penArrowColor = PenBrushFontFactory.GetPen(color, 1f, DashStyle.Solid);

                    Pen barSelectionPen = PenBrushFontFactory.GetPen(Color.FromArgb(62, 172, 219), 2f, DashStyle.Solid);

                    _valuePassColor = color;
                    _valueColor = color;

                    // The caps are saved because the code below changes them to mark clipped ends,
                    // and they are restored after the arrow is drawn.
                    LineCap orgStartLineCap = penArrowColor.StartCap;
                    LineCap orgEndLineCap = penArrowColor.EndCap;
                    penArrowColor.StartCap = LineCap.ArrowAnchor;
                    penArrowColor.EndCap = LineCap.ArrowAnchor;

                    // Half the bandwidth, converted to pixels and doubled, gives the bar width,
                    // and x becomes the bar's left edge. For example, a centre at pixel 300 and
                    // centre plus half bandwidth at 340 give width 80 and x 260. The bar runs from
                    // the value's y down to the grid bottom.
                    int y = DrawEngineAdapter.YTransform(_value, drawEngine);
                    int width = (DrawEngineAdapter.XTransform(_x + (_refBw / 2), drawEngine) -
                                 DrawEngineAdapter.XTransform(_x, drawEngine)) * 2;
                    int height = (int)drawEngine.CGrid.ClientRectangle.Bottom - y;
                    int x = DrawEngineAdapter.XTransform(_x, drawEngine) - (width / 2);
                    // Half the pen width, rounded up, so the left boundary line sits just outside
                    // the bar.
                    int ceiledPenWidth = (int)Math.Ceiling(pLineAnn.Width / 2);

                    if (_lineVisible)
                    {
                        // If the left edge lies beyond the scale start, the bar is cut at the
                        // grid's left edge and keeps its right edge: x -20, width 80 and grid left
                        // 10 give x 10 and width 50. Only the right boundary is drawn, and the
                        // arrow's start loses its arrowhead.
                        if (_x - (_refBw / 2) < drawEngine.CScale.XDataMin)
                        {
                            width = width + x - (int)drawEngine.CGrid.ClientRectangle.Left;
                            x = (int)drawEngine.CGrid.ClientRectangle.Left;
                            penArrowColor.StartCap = LineCap.Flat;
                            g.DrawLine(pLineAnn, x + width + pLineAnn.Width - 1,
                                       (int)drawEngine.CGrid.ClientRectangle.Top + 2,
                                       x + width + pLineAnn.Width - 1, (int)drawEngine.CGrid.ClientRectangle.Bottom - 2);
                        }
                        else if (_x + (_refBw / 2) > drawEngine.CScale.XDataMax)
                        {
                            // If the right edge lies beyond the scale end, the width is kept, only
                            // the left boundary is drawn and the arrow's end is flat.
                            penArrowColor.EndCap = LineCap.Flat;
                            g.DrawLine(pLineAnn, x - ceiledPenWidth, (int)drawEngine.CGrid.ClientRectangle.Top + 2,
                                       x - ceiledPenWidth, (int)drawEngine.CGrid.ClientRectangle.Bottom - 2);
                        }
                        else
                        {
                            // Both ends are inside the scale, so both boundaries are drawn and
                            // both arrowheads are kept.
                            penArrowColor.StartCap = LineCap.ArrowAnchor;
                            penArrowColor.EndCap = LineCap.ArrowAnchor;
                            g.DrawLine(pLineAnn, x + width + pLineAnn.Width - 1,
                                       (int)drawEngine.CGrid.ClientRectangle.Top + 2,
                                       x + width + pLineAnn.Width - 1, (int)drawEngine.CGrid.ClientRectangle.Bottom - 2);
                            g.DrawLine(pLineAnn, x - ceiledPenWidth, (int)drawEngine.CGrid.ClientRectangle.Top + 2,
                                       x - ceiledPenWidth, (int)drawEngine.CGrid.ClientRectangle.Bottom - 2);
                        }
                    }

                    if (_barVisible)
                    {
                        Brush barBrush = PenBrushFontFactory.GetSolidBrush(_barColor);
                        // The height is reduced by 2 so the bar stops just above the grid's bottom
                        // border.
                        g.FillRectangle(barBrush, x, y, width, height - 2);
                        if (_isSelected)
                        {
                            g.DrawRectangle(barSelectionPen, x, y, width, height - 2);
                        }
                    }

                    // The arrow's offset from the grid top is a percentage of the grid height, in
                    // whole pixels: height 400 at 30 percent gives 120.
                    int arrowMargin = (((int)drawEngine.CGrid.ClientRectangle.Bottom - (int)drawEngine.CGrid.ClientRectangle.Top) * _arrowMarginPercent) / 100;

                    if (_arrowVisible)
                    {
                        // The arrow takes the pass/fail colour, so it changes to the fail colour
                        // when the value exceeds an enabled limit.
                        penArrowColor.Color = GetPassFailColor();
                        DrawHorizontalLine(g, penArrowColor, x, drawEngine, arrowMargin, width);
                    }

                    // The caps go back to the values saved above, so the pen from the factory
                    // keeps its original caps.
                    penArrowColor.StartCap = orgStartLineCap;
                    penArrowColor.EndCap = orgEndLineCap;

                    if (TextVisible)
                    {
                        DrawText(g, x, drawEngine, arrowMargin, width);
                    }

                    if (_limitEnable)
                    {
                        // The limit line spans only the bar's width, at the limit's y position.
                        Pen limitPen = PenBrushFontFactory.GetPen(_limitPenColor, 2f, DashStyle.Solid);
                        DashStyle orgDashStyle = limitPen.DashStyle;
                        g.DrawLine(limitPen, x, DrawEngineAdapter.YTransform(_limit, drawEngine), x + width,
                                   DrawEngineAdapter.YTransform(_limit, drawEngine));
                        limitPen.DashStyle = orgDashStyle;
                    }
                }
            }
        }

        /// <summary>
        /// Places the readout 5 px below the arrow line, across the bar's width, and hides it when
        /// the bar is 50 px wide or narrower. The text colour follows the pass/fail state.
        /// </summary>
        protected virtual void DrawText(Graphics g, int x, DrawEngineCtl drawEngine, int margin, int width)
        {
            _valueText.X = x;
            _valueText.Y = (int)drawEngine.CGrid.ClientRectangle.Top + margin + 5;
            _valueText.Width = width;
            _valueText.Height = 50;
            _valueText.Visible = width > 50;

            Font font = PenBrushFontFactory.GetFont("Arial", 12, FontStyle.Regular);
            Brush brush = PenBrushFontFactory.GetSolidBrush(GetPassFailColor());
            _valueText.DrawString(g, font, brush, true);
        }

        /// <summary>
        /// Draws the arrow from the bar's left edge to its right edge, margin pixels below the grid
        /// top; the caps set by Draw supply the arrowheads.
        /// </summary>
        protected virtual void DrawHorizontalLine(Graphics g, Pen arrowPen, int x, DrawEngineCtl drawEngine, int margin, int width)
        {
            g.DrawLine(arrowPen, x, (int)drawEngine.CGrid.ClientRectangle.Top + margin, x + width, (int)drawEngine.CGrid.ClientRectangle.Top + margin);
        }

        /// <summary>
        /// Copies a full bar description into this bar. The readout text shows ReadoutValue, while
        /// the bar height uses PowerLevel. LimitEnable, LimitValue and Value each rerun the colour
        /// check, but BarColor and ValueColor are assigned last, so the colours passed in replace
        /// any the check chose.
        /// </summary>
        public virtual void Update(BarGraphInfo barGraphInfo)
        {
            Visible = barGraphInfo.Visible;
            X = barGraphInfo.HorizontalPosition;
            ReferenceBw = barGraphInfo.ReferenceBandwidth;
            ValueText.Unit = barGraphInfo.UnitString;
            ValueText.Value = barGraphInfo.ReadoutValue;
            ArrowMarginPercent = barGraphInfo.ArrowMarginPercent;
            LimitEnable = barGraphInfo.LimitEnabled;
            LimitValue = barGraphInfo.LimitValue;
            Value = barGraphInfo.PowerLevel;
            IsSelected = barGraphInfo.IsSelected;
            TextVisible = barGraphInfo.TextVisible;
            BarVisible = barGraphInfo.BarVisible;
            ArrowVisible = barGraphInfo.ArrowVisible;
            LineVisible = barGraphInfo.LineVisible;
            BarColor = barGraphInfo.BarColor;
            ValueColor = barGraphInfo.ValueColor;
        }

        /// <summary>
        /// Returns the fail colour only when the limit is enabled and the value is strictly above
        /// it: with limit -30, value -29.5 fails and value -30 passes.
        /// </summary>
        private Color GetPassFailColor()
        {
            Color passFailColor;
            if (_limitEnable)
            {
                if (_value > _limit)
                {
                    passFailColor = _valueFailColor;
                }
                else
                {
                    passFailColor = _valuePassColor;
                }
            }
            else
            {
                passFailColor = _valuePassColor;
            }

            return passFailColor;
        }

        /// <summary>
        /// Sets the bar and value colours from the pass/fail state; when the limit is disabled, it
        /// leaves both unchanged.
        /// </summary>
        private void ValidateValueAndLimit()
        {
            lock (_lock)
            {
                if (_limitEnable)
                {
                    if (_value > _limit)
                    {
                        _barColor = _barFailColor;
                        _valueColor = _valueFailColor;
                    }
                    else
                    {
                        _barColor = _barPassColor;
                        _valueColor = _valuePassColor;
                    }
                }
            }
        }

        public bool ArrowVisible
        {
            get { return _arrowVisible; }
            set { _arrowVisible = value; }
        }

        public bool LineVisible
        {
            get { return _lineVisible; }
            set { _lineVisible = value; }
        }

        public int ArrowMarginPercent
        {
            get { return _arrowMarginPercent; }
            set { _arrowMarginPercent = value; }
        }

        public Color ValueColor
        {
            get { return _valueColor; }
            set { _valueColor = value; }
        }

        public Color BarColor
        {
            get { return _barColor; }
            set { _barColor = value; }
        }

        public Color BarFailColor
        {
            get { return _barFailColor; }
            set { _barFailColor = value; }
        }

        public Color BarPassColor
        {
            get { return _barPassColor; }
            set { _barPassColor = value; }
        }

        public bool BarVisible
        {
            get { return _barVisible; }
            set { _barVisible = value; }
        }

        /// <summary>
        /// Setting the limit, the limit switch or the value reruns the colour check.
        /// </summary>
        public double LimitValue
        {
            get { return _limit; }
            set
            {
                _limit = value;
                ValidateValueAndLimit();
            }
        }

        public bool LimitEnable
        {
            get { return _limitEnable; }
            set
            {
                _limitEnable = value;
                ValidateValueAndLimit();
            }
        }

        public double ReferenceBw
        {
            get { return _refBw; }
            set { _refBw = value; }
        }

        public double Value
        {
            get { return _value; }
            set
            {
                _value = value;
                ValidateValueAndLimit();
            }
        }

        /// <summary>
        /// Read-only; callers change the readout's unit and value through the returned object.
        /// </summary>
        public TextDisplay ValueText
        {
            get { return _valueText; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public bool IsSelected {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        public double X
        {
            get { return _x; }
            set { _x = value; }
        }
    }
}
