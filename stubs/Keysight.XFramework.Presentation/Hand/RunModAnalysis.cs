// Hand-written plain stand-in (engine, part ModAnalysis): what the instrument engine gives the modulation analysis
// measurements (NR, WLAN, LTE and LTE-A EVM, MSR composite EVM, QPSK EVM, CDP, Rho) where their view data read it as
// present: the measurement that owns a data dictionary (it saves and recalls under the measurement's name), the LTE/NR
// carrier entries of the meas bar, and the MSR parameter-set dictionaries. Each holds the engine's plainest value.
namespace Keysight.XFramework.Presentation
{
    using System;

    public static partial class StandInEngine
    {
        [ThreadStatic]
        private static bool _makingParamSets;

        private static readonly bool ModAnalysis = Add(data =>
        {
            // A measurement's dictionary hangs under the measurement, which goes by the measurement's name.
            if (data.Parent == null && !(data is StandInMeasurementOwner))
            {
                data.Parent = new StandInMeasurementOwner(data.Name);
            }

            // The LTE and NR carrier entries the meas bar reads as present: the carrier reference frequency, the number
            // of component carriers, the link direction (LTE and NR) and the analysis slot.
            data["CarrierRefFreq"] = new Keysight.SA.Data.FrequencyParameter();
            data["NumComponentCarriers"] = new IntParameter();
            data["DemodLTELinkType"] = new Keysight.SA.Data.EnumParameter();
            data["AnalysisSlot"] = new Keysight.SA.Data.EnumParameter();
            data["DemodLinkType"] = new Keysight.SA.Data.EnumParameter();

            // The MSR radio formats' parameter sets, each a dictionary of its own; the first LTE FDD set is the one
            // the MSR setup reads first.
            if (!_makingParamSets)
            {
                _makingParamSets = true;
                try
                {
                    data[MsrKeyStrings.LteFddParamSet[0]] = new DataDictionary(MsrKeyStrings.LteFddParamSet[0]) { Parent = data };
                }
                finally
                {
                    _makingParamSets = false;
                }
            }
        });
    }

    /// <summary>The engine's measurement above its data dictionary: it saves and recalls under its name.</summary>
    public class StandInMeasurementOwner : DataDictionary
    {
        public StandInMeasurementOwner(string name) : base(name) { }
    }
}
