namespace Xsa.Presentation.DrawEngineBase
{
    using Agilent.SA.Graph.DrawEngine.Wpf;

    /// <summary>
    /// The draw engine of a map graph (spectrogram): <see cref="Graph.BasicMap"/> draws with it instead of the
    /// plain engine, and the spectrogram control is handed it to draw into.
    /// </summary>
    public class GTCDrawEngineWpf : DrawEngineCtl
    {
    }
}
