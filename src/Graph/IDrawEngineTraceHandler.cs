namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Hands a <see cref="DisplayTrace"/> to the draw engine: the first trace's handler sets the
    /// engine up, then each trace's handler copies its data in.
    /// </summary>
    public interface IDrawEngineTraceHandler
    {
        /// <summary>Sets the draw engine up for the traces.</summary>
        void Setup(DrawEngineAdapter wrapper);

        /// <summary>Copies the trace at traceIndex into the draw engine.</summary>
        void Update(DrawEngineAdapter wrapper, int traceIndex);
    }
}
