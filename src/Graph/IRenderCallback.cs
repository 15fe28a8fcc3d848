namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// A drawing step that a graph runs at a fixed point of its paint (before the background,
    /// before or after the data), with the data context of the graph it is attached to.
    /// </summary>
    public interface IRenderCallback
    {
        /// <summary>Draws onto the graph's surface.</summary>
        void Draw(System.Drawing.Graphics g, DrawEngineAdapter drawEngineAdapter);

        /// <summary>Takes the data context of the graph whenever it changes.</summary>
        void SetDataContext(object value);
    }
}
