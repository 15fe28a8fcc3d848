using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pfer
{
    /// <summary>
    /// Marker adapter of the PFER phase error, phase versus frequency and RF envelope graphs. The
    /// marker positions and readouts come from the measurement's marker data handler.
    /// </summary>
    internal class PferMarkerAdapter : Xsa.Presentation.Graph.MarkerAdapter
    {
        private readonly PferMarkerDataHandler _handler;

        public PferMarkerAdapter(IViewDataEx viewData)
            : base(viewData, true)
        {
            // The cast assumes the view data belongs to a PferMeas; any other measurement leaves
            // the handler null.
            _handler = (viewData.Measurement as PferMeas).MarkerDataHandler;
            // Empty keys keep the base adapter from reading positions from parameters, since the
            // handler supplies them.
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
            // Marker numbers start at 1 while the handler index starts at 0, so the selected
            // number is reduced by one.
            return _handler.GetAnnotationYandZValue(GetSelectedNumber() - 1, false);
        }
    }
}
