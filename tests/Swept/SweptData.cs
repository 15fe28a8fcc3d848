namespace Xsa.Presentation.Tests.Swept
{
    using System.Collections;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>The swept part's way to a stand-in measurement, its data dictionary and its platform database.</summary>
    internal static class SweptData
    {
        public static EngineMeasurement Meas(string name = "Test") => new EngineMeasurement(name);

        public static DataDictionary Data(this EngineMeasurement meas) => (DataDictionary)meas.DataDictionary;

        public static Hashtable Platform(this EngineMeasurement meas) => (Hashtable)meas.Data()["PlatformDatabase"];

        public static ServiceContext Context() => new ServiceContext();

        /// <summary>The parameter value under the key, of the view data or its parts.</summary>
        public static ParamValue Param(this Keysight.XFramework.ViewData viewData, string key) => viewData[key] as ParamValue;
    }
}
