/*
 * Caches GDI+ pens, solid brushes and fonts in static tables, so repeated draw calls share one
 * object for each key rather than creating new ones. Callers get the cached instance, so they must
 * not dispose it. A pen or brush changed by one caller is seen by every later fetch with the same
 * key.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Xsa.Presentation.Graph
{
	public static class PenBrushFontFactory
	{
		private static Dictionary<string, Pen> _penTable = new Dictionary<string,Pen>();
		private static Dictionary<Color, SolidBrush> _brushTable = new Dictionary<Color,SolidBrush>();
		private static Dictionary<string, Font> _fontTable = new Dictionary<string,Font>();

		static public Pen GetPen(Color color, float width=1, DashStyle dashStyle=DashStyle.Solid)
		{
			// The key holds the color name, width and dash style. Caps are reset on each
			// fetch, so a pen obtained earlier keeps its dash style when another style is
			// fetched.
			string key = color.Name + width.ToString() + dashStyle.ToString();

			if(_penTable.ContainsKey(key) && _penTable[key] != null)
			{	
				Pen pen = _penTable[key];
				pen.Color = color;
				pen.Width = width;
				pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
				pen.EndCap = System.Drawing.Drawing2D.LineCap.Flat;
				pen.DashStyle = dashStyle;
				return pen;
			}
			else
			{
				Pen pen = new Pen(color, width);
				pen.DashStyle = dashStyle;
				_penTable[key] = pen;
				return pen;
			}
		}

		static public Brush GetSolidBrush(Color color)
		{
			// The Color value itself is the key, and the stored brush is returned after its colour
			// is reassigned.
			if(_brushTable.ContainsKey(color) && _brushTable[color] != null)
			{
                SolidBrush brush = _brushTable[color];
				brush.Color = color;
				return brush;
			}
			else
			{
				SolidBrush brush = new SolidBrush(color);
				_brushTable[color] = brush;
				return brush;
			}
		}

		/// <summary>
		/// Same as the three-argument overload with FontStyle.Regular, so both share cache entries.
		/// </summary>
		static public Font GetFont(string familyName, float emSize)
		{
			return GetFont(familyName, emSize, FontStyle.Regular);
		}

		static public Font GetFont(string familyName, float emSize, FontStyle style)
		{
			// For "Arial", 14 and Bold the key is "Arial14Bold". The font is created once and kept
			// for the life of the process.
			string key = familyName + emSize.ToString() + style.ToString();

			if(_fontTable.ContainsKey(key) && _fontTable[key] != null)
			{
				return _fontTable[key];
			}
			else
			{
				Font font = new Font(familyName, emSize, style);
				_fontTable[key] = font;
				return font;
			}
		}

	}


}
