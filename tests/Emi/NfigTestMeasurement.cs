namespace Xsa.Presentation.Tests.Emi
{
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The engine's noise figure measurement as a test hands it over: the stand-ins' engine measurement, whose
    /// calibration action counts its runs and whose limit handler has the test's number of limit lines.
    /// </summary>
    internal sealed class NfigTestMeasurement : EngineMeasurement, INoiseFigureActions, Agilent.SA.Application.ResourceCatalog.INoiseFigureLimitHandler
    {
        public NfigTestMeasurement() : base("Noise Figure")
        {
        }

        public int Calibrations { get; private set; }
        public System.Action DoCalibrateNow => () => Calibrations++;
        public System.Action DoDeleteUserCal => () => { };

        // The engine's limit handler: the number of limit lines defined.
        public int LimitLines { get; set; }
        public dynamic CLimit() => LimitLines;
        public NoiseFigureLimit this[int limitIndex] { get => null; set { } }
        public XYList BuildExtrema(int limitIndex) => null;
        public void BuildLimitTraces(double startFreq, double stopFreq) { }
    }
}
