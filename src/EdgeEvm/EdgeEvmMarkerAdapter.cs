/*
 * Supplies marker graph positions for the EDGE EVM display from the measurement's marker data
 * handler, with the Y and graph key names left empty.
 */
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;
namespace Xsa.Presentation.EdgeEvm
{
	internal class EdgeEvmMarkerAdapter : Xsa.Presentation.Graph.MarkerAdapter
	{
		private readonly EdgeEvmMarkerDataHandler _handler;

		public EdgeEvmMarkerAdapter(IViewDataEx viewData)
			: base(viewData, true)
		{
			// The view data's measurement must be an EdgeEvmMeasurement; otherwise the as-cast
			// yields null and this line throws.
			_handler = (viewData.Measurement as EdgeEvmMeasurement).MarkerDataHandler;
			Keys.Y = string.Empty;
			Keys.GraphX = string.Empty;
			Keys.GraphY = string.Empty;
		}
		public override double GetGraphX(int index)
		{
			return _handler.GetMarkerAbsXPosition(index);
		}

		public override double GetGraphY(int index)
		{
			return _handler.GetMarkerAbsYPosition(index);
		}

		public double GetMarkerAnnotationYValue(int index)
		{
			// The index argument is not used: the selected marker's 1-based number is turned into
			// a 0-based index.
			return _handler.GetAnnotationYandZValue(GetSelectedNumber() - 1, false);
		}
	}
}
