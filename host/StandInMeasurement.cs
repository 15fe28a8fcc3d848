namespace Xsa.Presentation.Host
{
    using System;
    using System.Collections.Generic;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.Apd;
    using Agilent.SA.Measurements.DisturbanceAnalyzer;
    using Agilent.SA.Measurements.FrequencyScan;
    using Agilent.SA.Measurements.IFMonitorSpectrum;
    using Agilent.SA.Measurements.StripChart;
    using Agilent.SA.Measurements.WlanEvm;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The instrument engine's measurement as the host hands it to a measurement view model: the stubs' engine
    /// measurement (its name, data dictionary, one active view and the engine interfaces the screens ask for), of the
    /// engine class the screen's own code takes it for (<see cref="For"/>); this class itself is the plain engine
    /// measurement, of no other engine class, handed to every other screen.
    /// </summary>
    public class StandInMeasurement : EngineMeasurement
    {
        public StandInMeasurement(string name) : base(name)
        {
        }

        /// <summary>
        /// The engine class of the measurement each screen takes its measurement for (by the host's name of the screen):
        /// the EMI screens' own measurements, the analog demod and audio ones, PFER, EDGE EVM, swept SA (FSP, RLBC and RTSA
        /// too), SEM, the Bluetooth ACP and in-band ones and TRFL; the noise figure and
        /// WLAN EVM screens take the plain measurement's marker data handler for their engine's handler class.
        /// </summary>
        private static readonly Dictionary<string, Func<string, EngineMeasurement>> EngineClasses =
            new Dictionary<string, Func<string, EngineMeasurement>>(StringComparer.OrdinalIgnoreCase)
        {
            ["FreqScan"] = name => new FreqScanMeasurement(name),
            ["IfMonitorSpectrum"] = name => new MonitorSpectrumMeasurement(name),
            ["DisturbanceAnalyzer"] = name => new DanMeasurement(name),
            ["StripChart"] = name => new StripChartMeasurement(name),
            ["Apd"] = name => new ApdMeasurement(name),
            ["ADemodMeasBase"] = name => new ADemodMeasurement(name),
            ["Am"] = name => new ADemodMeasurement(name),
            ["Fm"] = name => new ADemodMeasurement(name),
            ["FmStereo"] = name => new ADemodMeasurement(name),
            ["Pm"] = name => new ADemodMeasurement(name),
            ["AudioDist"] = name => new AudioMeasurement(name),
            ["AudioFreq"] = name => new AudioMeasurement(name),
            ["AudioLevel"] = name => new AudioMeasurement(name),
            ["AudioSinad"] = name => new AudioMeasurement(name),
            ["Pfer"] = name => new PferMeas(name),
            ["EdgeEvm"] = name => new EdgeEvmMeasurement(name),
            ["SweptSA"] = name => new GPSAMeasurement(name),
            ["SweptSABase"] = name => new GPSAMeasurement(name),
            ["FspMeas"] = name => new GPSAMeasurement(name),
            ["RlbcMeas"] = name => new GPSAMeasurement(name),
            ["RtsaMeasurement"] = name => new GPSAMeasurement(name),
            ["C2kSem"] = name => new SemMeasurement(name),
            ["CALDEMEXSem"] = name => new SemMeasurement(name),
            ["LteSem"] = name => new SemMeasurement(name),
            ["OnexEvSem"] = name => new SemMeasurement(name),
            ["TdSem"] = name => new SemMeasurement(name),
            ["VmaSem"] = name => new SemMeasurement(name),
            ["WcdmaSem"] = name => new SemMeasurement(name),
            ["WlanSem"] = name => new SemMeasurement(name),
            ["ZigBeeSem"] = name => new SemMeasurement(name),
            ["BluetoothAcp"] = name => new AcpMeasurement(name),
            ["Ibem"] = name => new IbemMeasurement(name),
            ["Ibsp"] = name => new IbspMeasurement(name),
            ["Trfl"] = name => new TunedRfLvlBaseMeasurement(name),
            ["NoiseFigureMeas"] = name => new StandInMeasurement(name) { MarkerDataHandler = new NoiseFigureMarkerDataHandler() },
            ["WlanEvm"] = name => new StandInMeasurement(name) { MarkerDataHandler = new WlanEVMMarkerDataHandler() },
        };

        /// <summary>The measurement the host hands the named screen: of the engine class the screen takes it for, else the plain one.</summary>
        public static EngineMeasurement For(string name) =>
            EngineClasses.TryGetValue(name, out var make) ? make(name) : new StandInMeasurement(name);
    }
}
