/*
 * Builds limit save and recall pages and meters tabs over several engine measurement classes and
 * checks what each page chooses for that class. Two private subclasses expose
 * GetDefaultDirectory(null) as Folder, so the tests can read the folder the file browser opens in.
 * DetectorsOf and FirstBarHeight build a meters tab. The first takes its single detectors page;
 * the second sets the reference level, both scale parameters and a power reading, then takes the
 * first bar's height from the meters config page.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using System.Linq;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.Apd;
    using Agilent.SA.Measurements.FrequencyScan;
    using Agilent.SA.Measurements.IFMonitorSpectrum;
    using Agilent.SA.Measurements.StripChart;
    using Keysight.SA.Data;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.Emi;
    using Xsa.Presentation.SaveRecall;
    using Xunit;

    /// <summary>
    /// What the EMI screens choose by the engine class of their measurement: the limits folder of their save and recall
    /// pages and the detectors page of their meters tab.
    /// </summary>
    public class EngineClassTests
    {
        /// <summary>
        /// Wraps a measurement in a plain ViewData with empty ValuesInfo and a fresh context; both
        /// limit pages take it.
        /// </summary>
        private static ViewData DataOf(IMeasurementEx meas) => new ViewData(meas, new ValuesInfo(), new ServiceContext());

        /// <summary>The EMI limits save page, with the folder its file browser opens in.</summary>
        private sealed class SaveLimits : EmiSaveLimitViewModel
        {
            public SaveLimits(IMeasurementEx meas) : base(DataOf(meas), null, new Locator(null, "SaveLimits"), new ServiceContext(), 6) { }
            /// <summary>
            /// Folder calls GetDefaultDirectory with null and returns the folder the page's file
            /// browser opens in.
            /// </summary>
            public string Folder => GetDefaultDirectory(null);
        }

        /// <summary>The EMI limits recall page, with the folder its file browser opens in.</summary>
        private sealed class RecallLimits : EmiRecallLimitViewModel
        {
            public RecallLimits(IMeasurementEx meas) : base(DataOf(meas), null, new Locator(null, "RecallLimits"), new ServiceContext(), 6) { }
            public string Folder => GetDefaultDirectory(null);
        }

        [Fact]
        public void Emi_limits_are_saved_in_the_folder_of_the_screens_measurement()
        {
            // Frequency scan, IF monitor and APD each end in their own subfolder followed by
            // Limits.
            Assert.EndsWith("FSCan\\Limits", new SaveLimits(new FreqScanMeasurement("FreqScan")).Folder);
            Assert.EndsWith("MON\\Limits", new SaveLimits(new MonitorSpectrumMeasurement("IfMonitorSpectrum")).Folder);
            Assert.EndsWith("APD\\Limits", new SaveLimits(new ApdMeasurement("Apd")).Folder);
            // Strip chart ends in Limits with no backslash before it, so it has no subfolder
            // there.
            var stripChart = new SaveLimits(new StripChartMeasurement("StripChart")).Folder;
            Assert.EndsWith("Limits", stripChart);
            Assert.DoesNotContain("\\Limits", stripChart);
        }

        [Fact]
        public void Emi_limits_are_recalled_from_the_folder_they_were_saved_in()
        {
            // For these three classes, with the import directory parameter set to
            // DefaultDirectory.Emi, recall opens the same folder that save used; strip chart is
            // not checked.
            foreach (var meas in new IMeasurementEx[] { new FreqScanMeasurement("FreqScan"), new MonitorSpectrumMeasurement("IfMonitorSpectrum"), new ApdMeasurement("Apd") })
            {
                ((DataDictionary)meas.DataDictionary)["Emi Import Limit Def Directory"] = new EnumParameter { Value = Agilent.SA.Measurements.DefaultDirectory.Emi };
                Assert.Equal(new SaveLimits(meas).Folder, new RecallLimits(meas).Folder);
            }
        }

        /// <summary>
        /// Builds a meters tab and returns its single DetectorsViewModel child; Single throws if
        /// there are none or several.
        /// </summary>
        private static DetectorsViewModel DetectorsOf(IMeasurementEx meas)
        {
            var tab = new MetersTabViewModel(new MetersTabViewData(meas, new ValuesInfo(), new ServiceContext()), null, new Locator(null, "Meters"), new ServiceContext());
            return tab.ChildViewModels.OfType<DetectorsViewModel>().Single();
        }

        /// <summary>The height of the first meter's bar, of a power of -25 under a reference level of 0 (scale 10 dB, the IF monitor's own 5 dB).</summary>
        private static object FirstBarHeight(IMeasurementEx meas)
        {
            // Both scale parameters are set on every measurement, and the expected heights show
            // which one each class uses.
            var data = (DataDictionary)meas.DataDictionary;
            data["ReferenceLevel"] = new AmplitudeParameter { Value = 0.0 };
            data["YScalePerDiv"] = new RelativeAmplitudeParameter { Value = 10.0 };
            data[Agilent.SA.Measurements.IFMonitorSpectrum.NameStrings.ScalePerDivison] = new RelativeAmplitudeParameter { Value = 5.0 };
            // The array has three elements, but only element 0 gets a power, the one the first bar
            // reads.
            var power = new AmplitudeParameterArray { Size = 3 };
            power[0].Value = -25.0;
            data[Xsa.Names.CurrDetectorPower] = power;
            var tab = new MetersTabViewModel(new MetersTabViewData(meas, new ValuesInfo(), new ServiceContext()), null, new Locator(null, "Meters"), new ServiceContext());
            // Value is a boxed object, so the tests compare it with double literals.
            return ((ViewValueBase)tab.ChildViewModels.OfType<MetersConfigViewModel>().Single().Values["Bar1Height"]).Value;
        }

        [Fact]
        public void If_monitor_meters_scale_by_the_if_monitors_own_scale_per_division()
        {
            // The expected values fit a ten-division bar in percent. A power of -25 is 2.5
            // divisions below the reference at 10 dB (100 − 25 = 75), and 5 divisions at the IF
            // monitor's 5 dB (100 − 50 = 50).
            Assert.Equal(75.0, FirstBarHeight(new FreqScanMeasurement("FreqScan")));
            Assert.Equal(50.0, FirstBarHeight(new MonitorSpectrumMeasurement("IfMonitorSpectrum")));
        }

        [Fact]
        public void Frequency_scan_meters_tab_offers_the_scan_detectors_and_measure_at_marker()
        {
            var detectors = DetectorsOf(new FreqScanMeasurement("FreqScan"));
            // Frequency scan and IF monitor both offer a Scan entry; the labels of ScanTable and
            // MeasureAtMarker tell them apart.
            Assert.NotNull(detectors.Values["Scan"]);
            Assert.Equal("Scan", detectors.Values["ScanTable"].Label);
            // The expected label contains a CRLF line break.
            Assert.Equal("Measure/\r\nMeasureAtMarker", detectors.Values["MeasureAtMarker"].Label);
        }

        [Fact]
        public void If_monitor_meters_tab_offers_the_spectrum_detectors_and_measure_at_center()
        {
            var detectors = DetectorsOf(new MonitorSpectrumMeasurement("IfMonitorSpectrum"));
            Assert.NotNull(detectors.Values["Scan"]);
            Assert.Equal("Spectrum", detectors.Values["ScanTable"].Label);
            Assert.Equal("MeasureAtCf", detectors.Values["MeasureAtMarker"].Label);
        }

        [Fact]
        public void Strip_chart_meters_tab_offers_no_trace_detectors_and_the_signal_list()
        {
            var detectors = DetectorsOf(new StripChartMeasurement("StripChart"));
            // Strip chart has no Scan entry, and its MeasureAtMarker slot reads SignalList.
            Assert.Null(detectors.Values["Scan"]);
            Assert.Equal("SignalList", detectors.Values["MeasureAtMarker"].Label);
        }
    }
}
