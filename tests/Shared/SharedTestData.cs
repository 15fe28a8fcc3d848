namespace Xsa.Presentation.Tests.Shared
{
    using Keysight.XFramework.Presentation;

    /// <summary>Test helpers: the stand-in measurement's data dictionary and a view data's values by key.</summary>
    internal static class SharedTestData
    {
        public static DataDictionary Data(this EngineMeasurement meas) => (DataDictionary)meas.DataDictionary;

        public static T Value<T>(this Keysight.XFramework.ViewData viewData, string key) where T : class => viewData.Values[key] as T;
    }
}
