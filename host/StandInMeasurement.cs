namespace Xsa.Presentation.Host
{
    using Agilent.SA.Measurements.Apd;

    /// <summary>
    /// The instrument engine's measurement as the host hands it to a measurement view model: the stubs' engine
    /// measurement (its name, data dictionary, one active view and the engine interfaces the screens ask for), of the
    /// engine's most derived measurement class, so a screen that takes it for an APD, strip chart, frequency scan,
    /// disturbance analyzer or IF monitor spectrum measurement may.
    /// </summary>
    public class StandInMeasurement : ApdMeasurement
    {
        public StandInMeasurement(string name) : base(name)
        {
        }
    }
}
