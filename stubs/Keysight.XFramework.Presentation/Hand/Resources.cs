// Hand-written plain stand-in (host framework): the framework's theme resources that the project's views and code look
// up by name, in their plainest values (a scaling factor of 1, plain named colours, a graph's Y axis popup panel). The
// host's application holds them.
namespace Keysight.XFramework.Presentation
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>The framework's resources the views read (plain stand-in: no theme, plain colours).</summary>
    public class StandInResources : ResourceDictionary
    {
        private static readonly string[] Traces = { "One", "Two", "Three", "Four", "Five", "Six" };
        private static readonly Color[] TraceColors = { Colors.Yellow, Colors.Cyan, Colors.Magenta, Colors.Lime, Colors.Blue, Colors.Red };

        public StandInResources()
        {
            this["Global.SystemScalingFactor"] = 1.0;
            this["XFramework.Control.Color.Darkest"] = Colors.Black;
            this["XFramework.Graph.BarGraph.Static.Color"] = Colors.Yellow;
            this["XFramework.Graph.TraceOne.Static.Color.View"] = Colors.Yellow;
            // The popup that a tap on a graph's Y axis shows (its settings panel shows the result it is handed).
            this["YAxisPopupPanel"] = new SettingsPopupPanel();
            for (int i = 0; i < Traces.Length; i++)
            {
                this["XFramework.Graph.Trace" + Traces[i] + ".Static.Active"] = new SolidColorBrush(TraceColors[i]);
                this["XFramework.Graph.Trace" + Traces[i] + ".Static.Color.Active"] = TraceColors[i];
            }
        }
    }
}
