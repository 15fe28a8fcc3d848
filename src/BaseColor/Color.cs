namespace Xsa.Presentation.BaseColor
{
    /// <summary>
    /// One entry of a user color palette (the color table and alarm colors) that the spectrogram
    /// raises and the color bars of <see cref="Graph.ColorBarGraph"/> show.
    /// </summary>
    public class Color
    {
    }
}
