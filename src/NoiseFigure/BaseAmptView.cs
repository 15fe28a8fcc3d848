namespace Xsa.Presentation.NoiseFigure
{
    using Keysight.XFramework.Controls;

    /// <summary>
    /// Base of the noise figure amplitude Y scale views: the framework's View, which shows the
    /// values its view model adds.
    /// </summary>
    public class BaseAmptView : View
    {
    }
}
