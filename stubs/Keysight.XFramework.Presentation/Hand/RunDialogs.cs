// Hand-written plain stand-in (engine, part Dialogs): what the instrument engine puts in a measurement's data
// dictionary before the noise figure screen reads it as present.
namespace Keysight.XFramework.Presentation
{
    public static partial class StandInEngine
    {
        private static readonly bool Dialogs = Add(data =>
        {
            // The noise figure measurement keeps its screen annotation state, a boolean parameter (off).
            if (data.Name == "NoiseFigureMeas")
            {
                data["ScreenAnnotState"] = new Keysight.SA.Data.BooleanParameter();
            }
        });
    }
}
