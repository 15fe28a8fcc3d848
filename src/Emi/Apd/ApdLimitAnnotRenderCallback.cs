/*
 * Draws an APD limit annotation on a graph: a small circle at a point in the colour held by the
 * info and, when the info is marked failed, a red plus at a second point. The info arrives through
 * a binding made in SetDataContext, whose path is ResultName, so ResultName must be set before
 * that call. Each mark is drawn only when its point lies inside the current axis ranges, tested in
 * data units before conversion to pixels.
 */
using System.Windows;
using System.Windows.Data;
using Xsa.Presentation.Graph;
using System.Drawing;
using System.Drawing.Drawing2D;
using Agilent.SA.Measurements.Apd;
using Keysight.XFramework.Presentation;


namespace Xsa.Presentation.Emi.Apd
{
	public class ApdLimitAnnotInfo
	{
		public Color Color { get; private set; }
		public double X { get; private set; }
		public double Y { get; private set; }
		public bool IsFailed { get; private set; }
		public double XFailed { get; private set; }
		public double YFailed { get; private set; }
		/// <summary>
		/// XFailed and YFailed are only drawn when isFailed is true.
		/// </summary>
		public ApdLimitAnnotInfo(Color color, double x, double y, bool isFailed = false, double xFailed = 0, double yFailed = 0)
		{
			Color = color;
			X = x;
			Y = y;
			IsFailed = isFailed;
			XFailed = xFailed;
			YFailed = yFailed;
		}
	}

	public class ApdLimitAnnotRenderCallback : DependencyObject, IRenderCallback
	{
		public ApdLimitAnnotInfo ApdLimitAnnotInfo
		{
			get { return (ApdLimitAnnotInfo)GetValue(ApdLimitAnnotInfoProperty); }
			set { SetValue(ApdLimitAnnotInfoProperty, value); }
		}
		/// <summary>
		/// Pixel sizes: the circle's box is 4 wide around its centre and is drawn with a 4-wide
		/// pen. Each arm of the plus reaches 7 from the centre and is drawn with a 2-wide pen.
		/// </summary>
		const int CircleRadius = 2;
		const int CircleWidth = CircleRadius * 2;
		const int PlusRadius = 7;
		const int PlusWidth = 2;

		/// <summary>
		/// Using a DependencyProperty as the backing store for ApdLimitAnnotInfo.  This enables animation, styling, binding, etc...
		/// </summary>
		public static readonly DependencyProperty ApdLimitAnnotInfoProperty =
			DependencyProperty.Register("ApdLimitAnnotInfo", typeof(ApdLimitAnnotInfo), typeof(ApdLimitAnnotRenderCallback), new PropertyMetadata(null));

		public string ResultName
		{
			get;
			set;
		}

		public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
		{
			// With nothing bound yet, nothing is drawn.
			if (this.ApdLimitAnnotInfo == null)
				return;
			Pen penPassFail = PenBrushFontFactory.GetPen(this.ApdLimitAnnotInfo.Color, CircleWidth, DashStyle.Solid);
			if (IsInGraphRange(drawEngineAdapter, ApdLimitAnnotInfo.X, ApdLimitAnnotInfo.Y))
			{
				var xPos = drawEngineAdapter.XTransform(ApdLimitAnnotInfo.X);
				var yPos = drawEngineAdapter.YTransform(ApdLimitAnnotInfo.Y);
				// For a centre at pixel (100, 50), the box starts at (98, 48) and is 4 by 4.
				g.DrawEllipse(penPassFail, xPos - CircleRadius, yPos - CircleRadius,
											CircleWidth, CircleWidth);
			}
			if (this.ApdLimitAnnotInfo.IsFailed && IsInGraphRange(drawEngineAdapter, ApdLimitAnnotInfo.XFailed, ApdLimitAnnotInfo.YFailed))
			{
				Pen penFail = PenBrushFontFactory.GetPen(Color.Red, PlusWidth, DashStyle.Solid);
				var x = drawEngineAdapter.XTransform(ApdLimitAnnotInfo.XFailed);
				var y = drawEngineAdapter.YTransform(ApdLimitAnnotInfo.YFailed);
				var x1 = x;
				var x2 = x;
				// At (100, 50), the vertical stroke runs from (100, 57) to (100, 43) and the
				// horizontal stroke from (93, 50) to (107, 50).
				var y1 = y + PlusRadius;
				var y2 = y - PlusRadius;
				var x11 = x - PlusRadius;
				var x22 = x + PlusRadius;
				var y11 = y;
				var y22 = y;
				g.DrawLine(penFail, (float)x1, (float)y1, (float)x2, (float)y2);
				g.DrawLine(penFail, (float)x11, (float)y11, (float)x22, (float)y22);
			}
		}

		private bool IsInGraphRange(DrawEngineAdapter drawEngineAdapter, double xPosition, double yPosition)
		{
			// Bounds are inclusive, so a point lying exactly on an axis limit is still drawn.
			var isPointInXRange = xPosition >= drawEngineAdapter.GraphProperties.XAxisMin
				&& xPosition <= drawEngineAdapter.GraphProperties.XAxisMax;

			var isPointInYRange = yPosition >= drawEngineAdapter.GraphProperties.YAxisMin
				&& yPosition <= drawEngineAdapter.GraphProperties.YAxisMax;

			return isPointInXRange && isPointInYRange;
		}

		public void SetDataContext(object value)
		{
			Binding binding = new Binding(ResultName);
			binding.Source = value;
			BindingOperations.SetBinding(this, ApdLimitAnnotInfoProperty, binding);
		}
	}
}
