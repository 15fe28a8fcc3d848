namespace Xsa.Presentation.Tests.Burst
{
    using System;
    using System.Linq;
    using Keysight.XFramework.Presentation;

    /// <summary>What a test reads off a view value: its choices as text.</summary>
    internal static class Choices
    {
        public static string[] Of(object value) =>
            ((ParamValue)value).Values.Select(m => Convert.ToString((object)m.Value)).ToArray();
    }
}
