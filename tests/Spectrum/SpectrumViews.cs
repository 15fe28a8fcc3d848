namespace Xsa.Presentation.Tests.Spectrum
{
    using Keysight.XFramework.Common;

    /// <summary>The panel settings (key map, visibility, units) a measurement view data part was built with.</summary>
    internal static class SpectrumViews
    {
        public static ValuesInfo Info(object part) => ((Keysight.XFramework.ViewData)part).ValuesInfo;
    }
}
