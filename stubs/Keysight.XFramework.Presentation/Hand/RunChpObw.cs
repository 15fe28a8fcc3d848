// Hand-written plain stand-in (engine, part CHP/OBW and kin): what the instrument engine puts in a measurement's data
// dictionary before the channel power, occupied bandwidth and spot frequency screens read it as present.
namespace Keysight.XFramework.Presentation
{
    public static partial class StandInEngine
    {
        private static readonly bool ChpObw = Add(data =>
        {
            // The noise floor extension: an enum parameter over on/off (the setup adds it as "NoiseCorrections" and
            // the summary tables copy it from there); off.
            data["NoiseCorrections"] = new OnOffParameter();
        });
    }
}
