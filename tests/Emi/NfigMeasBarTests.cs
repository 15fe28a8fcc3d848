/*
 * Checks two text annotations on the noise figure measurement bar. The constructor builds the view
 * data once per test over a fresh measurement and keeps its meas bar. Each test then sets engine
 * parameters through Param and reads the bar's text back through Annotation, so every read
 * reflects the values set just before it.
 */
namespace Xsa.Presentation.Tests.Emi
{
    using Keysight.SA.Data;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>The noise figure meas bar's annotations: loss compensation and averaging.</summary>
    public class NfigMeasBarTests
    {
        /// <summary>
        /// The view data is built over this instance, and Param writes into its dictionary, so the
        /// bar sees those writes.
        /// </summary>
        private readonly NfigTestMeasurement _meas = new NfigTestMeasurement();
        private readonly ViewData _bar;

        public NfigMeasBarTests()
        {
            ViewData vd = new Xsa.Presentation.NoiseFigure.NoiseFigureMeasViewData(_meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            _bar = (ViewData)vd.MeasBar;
        }

        private T Param<T>(string key) => _meas.DataDictionary.SafeGet<T>(key);

        /// <summary>
        /// The entry's type is known only at run time, so its Value property is read by reflection.
        /// An entry without one makes GetProperty return null, and the read then throws.
        /// </summary>
        private string Annotation(string key) => (string)_bar[key].GetType().GetProperty("Value").GetValue(_bar[key]);

        [Fact]
        public void Loss_shows_when_either_side_compensates()
        {
            // With both sides off the annotation is empty, and setting either side alone to Fixed
            // is enough to show LOSS.
            Param<IEnumParameter>("Loss Before DUT Mode").Value = LossCompMode.Off;
            Param<IEnumParameter>("Loss After DUT Mode").Value = LossCompMode.Off;
            Assert.Equal("", Annotation("LossAnnotation"));

            Param<IEnumParameter>("Loss After DUT Mode").Value = LossCompMode.Fixed;
            Assert.Equal("LOSS", Annotation("LossAnnotation"));

            Param<IEnumParameter>("Loss After DUT Mode").Value = LossCompMode.Off;
            Param<IEnumParameter>("Loss Before DUT Mode").Value = LossCompMode.Fixed;
            Assert.Equal("LOSS", Annotation("LossAnnotation"));
        }

        [Fact]
        public void Averaging_reads_off_when_not_averaging()
        {
            Param<IBooleanParameter>("Sweep Average State").Value = false;
            Assert.Equal("Averaging: Off", Annotation("AverageAnnotation"));
        }

        [Fact]
        public void Averaging_shows_count_of_number()
        {
            Param<IBooleanParameter>("Sweep Average State").Value = true;
            Param<IIntParameter>("Sweep Average Number").Value = 10;
            Param<IIntParameter>("Sweep Average Count").Value = 4;
            Param<IBooleanParameter>("Continuous Mode").Value = true;
            Assert.Equal("Averaging: 4/10", Annotation("AverageAnnotation"));
        }

        [Fact]
        public void Continuous_averaging_past_its_number_is_marked()
        {
            Param<IBooleanParameter>("Sweep Average State").Value = true;
            Param<IIntParameter>("Sweep Average Number").Value = 10;
            Param<IIntParameter>("Sweep Average Count").Value = 10;
            Param<IBooleanParameter>("Continuous Mode").Value = true;
            // A count of 10 reaching the number 10 in continuous mode gets a leading >, while the
            // same counts in single mode read a plain 10/10.
            Assert.Equal("Averaging: >10/10", Annotation("AverageAnnotation"));

            Param<IBooleanParameter>("Continuous Mode").Value = false;
            Assert.Equal("Averaging: 10/10", Annotation("AverageAnnotation"));
        }
    }
}
