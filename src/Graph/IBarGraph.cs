namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// One bar of a <see cref="BarCollection"/>: it takes its values from a
    /// <see cref="BarGraphInfo"/> and draws itself onto the graph.
    /// </summary>
    public interface IBarGraph
    {
        /// <summary>Draws the bar onto the graph's surface.</summary>
        void Draw(System.Drawing.Graphics g, DrawEngineAdapter drawEngineAdapter);

        /// <summary>Takes the values of the bar.</summary>
        void Update(BarGraphInfo barGraphInfo);
    }
}
