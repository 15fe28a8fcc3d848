namespace Xsa.Presentation.Pulse
{
    /// <summary>
    /// A pulse result window, graph or table. ResultIndex is the window's index into the
    /// "WindowResultSelection" parameter array, which holds the result the window shows.
    /// </summary>
    internal interface IPulseResultViewModel
    {
        int ResultIndex { get; }
    }
}
