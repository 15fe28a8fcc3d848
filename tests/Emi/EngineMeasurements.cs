namespace Xsa.Presentation.Tests.Emi
{
    using Agilent.SA.Measurements.FrequencyScan;

    /// <summary>The engine's frequency scan measurement as a test hands it over, with its scan counter.</summary>
    internal sealed class FscTestMeasurement : FreqScanMeasurement, Agilent.SA.Application.IMeasurement
    {
        public FscTestMeasurement() : base("Frequency Scan")
        {
        }

        public bool IsCounterSurpassed { get; set; }
        dynamic Agilent.SA.Application.IMeasurement.AverageCounter => null;
        dynamic Agilent.SA.Application.IMeasurement.AverageState => null;
        dynamic Agilent.SA.Application.IMeasurement.ParentApplication => null;
    }

    /// <summary>An engine limit handler that reports a fixed number of limit lines and counts its limit test runs.</summary>
    public sealed class LimitCount
    {
        private readonly int _count;
        public LimitCount(int count) { _count = count; }
        public int Executed { get; private set; }
        public int CLimit() => _count;
        public void Execute() => Executed++;
    }
}
