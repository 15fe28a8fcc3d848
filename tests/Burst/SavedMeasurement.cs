namespace Xsa.Presentation.Tests.Burst
{
    using Agilent.SA.Serialize;
    using Keysight.XFramework.Presentation;

    /// <summary>The engine's measurement as the parent of a data dictionary: it is saved and recalled under its name.</summary>
    internal sealed class SavedMeasurement : DataDictionary, ISaveRecallable
    {
        public SavedMeasurement(string name) : base(name) { }

        dynamic ISaveRecallable.Name => Name;

        /// <summary>A stand-in measurement whose data dictionary has a parent of this name.</summary>
        public static EngineMeasurement Under(string parentName)
        {
            var meas = new EngineMeasurement("Test");
            ((DataDictionary)meas.DataDictionary).Parent = new SavedMeasurement(parentName);
            return meas;
        }
    }
}
