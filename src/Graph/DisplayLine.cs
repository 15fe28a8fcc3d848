using System.Drawing;
using System.Drawing.Drawing2D;
using Agilent.SA.Types;
using System.Windows;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// The base type for reference lines. Value is a pixel coordinate: Y for horizontal lines, X
    /// for vertical ones. Lines start hidden.
    /// </summary>
    public class DisplayLine
    {
        protected TextDisplay _label;

        public DisplayLine()
        {
            LineColor = Color.FromArgb(0, 255, 0);
            Visible = false;
            LineWidth = 1;
            LineStyle = DashStyle.Solid;
        }
		/// <summary>
		/// Get the label of the line
		/// </summary>       
		public TextDisplay Label
		{
            // The label is created on first access and starts hidden, so code that reads _label
            // directly sees null until Label has been used.
            get {	
                if (_label == null)	
				{
					_label = new TextDisplay("", "");
					_label.Visible = false;
				}return _label; 
            }
		}

        /// <summary>
        /// Set/get the color for the display line.
        /// </summary>
        public Color LineColor { get; set; }

        /// <summary>
        /// Set/get the width for the display line.
        /// </summary>
        public float LineWidth { get; set; }

        /// <summary>
        /// setting the x or y value on the graph for which the line is drawn
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Allows control of whether or not the marker symbol is drawn (title, color, number)
        /// </summary>
        public bool Visible { get; set; }

        public DashStyle LineStyle { get; set; }

        /// <summary>
        /// The base class draws nothing; the subclasses override the overloads they support.
        /// </summary>
        public virtual void Draw(Rect rectangle, Graphics g) { }
        public virtual void Draw(Rect rectangle, Graphics g, bool annotOn) { }
        public virtual void Draw(Rect rectangle, Graphics g, bool annotOn, int intIndex){}

        protected Pen GetLinePen()
        {
            return PenBrushFontFactory.GetPen(LineColor, LineWidth, LineStyle);
        }
        protected Font GetLabelFont()
        {
            return PenBrushFontFactory.GetFont("Arial", 8);
        }

    }
}
