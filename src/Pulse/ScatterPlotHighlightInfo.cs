/*
 * A plain data holder for one scatter-plot point: its X and Y data coordinates, whether it is
 * selected, its emitter id and its pulse index.
 */
using System.Windows.Controls;
using DrawEngine = Agilent.SA.Graph.DrawEngine.Wpf;
using ViewData = Keysight.XFramework.ViewData;
using Xsa.Presentation.Graph;

using System.Windows;

namespace Xsa.Presentation.Pulse
{
    internal class ScatterPlotHighlightInfo
    {
        public float X { get; set; }
        
        public float Y { get; set; }
        
        public bool IsSelected { get; set; }
        
        public int EmitterId { get; set; }
        
        public int PulseIndex { get; set; }
    }
}
