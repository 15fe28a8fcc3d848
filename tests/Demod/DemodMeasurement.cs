namespace Xsa.Presentation.Tests.Demod
{
    using Agilent.SA.Measurements.ADemod;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The engine's demod measurement as a test hands it over: the stand-ins' engine measurement with the test's demod
    /// type, which also counts the analog demod autoscale and ratio reference runs.
    /// </summary>
    internal sealed class DemodMeasurement : EngineMeasurement, IDemodMeasInfoProvider
    {
        public DemodMeasurement(Agilent.SA.Types.DemodType demodType = Agilent.SA.Types.DemodType.AM, string name = "Demod")
            : base(name)
        {
            DemodType = demodType;
        }

        /// <summary>The data of the active component carrier (custom OFDM).</summary>
        public DataDictionary Carrier => (DataDictionary)ActiveCcDataProvider.Data;
        public int AutoScaleRuns { get; private set; }
        public int RatioReferenceRuns { get; private set; }
        dynamic IDemodMeasInfoProvider.DemodType => DemodType;
        public void RunAutoScale() => AutoScaleRuns++;
        public void SetRatioReference() => RatioReferenceRuns++;
    }
}
