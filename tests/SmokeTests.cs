namespace Xsa.Presentation.Tests
{
    using Keysight.XFramework.Common;
    using Xunit;

    public class SmokeTests
    {
        [Fact]
        public void Harmonics_view_data_builds()
        {
            var meas = new StandInMeasurement();
            meas.DataDictionary["Periodic Timer Sync Source"] = new Keysight.SA.Data.EnumParameter();
            meas.DataDictionary["AmpcorSelected"] = new Keysight.XFramework.Presentation.IntParameter { Value = 1 };
            // One amplitude correction: its on/off state, and its description and comment (the engine's lists, one entry each).
            ((Keysight.SA.Data.IParameterArray)meas.DataDictionary.SafeGet<Keysight.SA.Data.IBooleanParameterArray>("AmpcorState")).Size = 1;
            meas.DataDictionary["AmpcorDescription"] = new Keysight.SA.Data.ListParameter { Value = new Keysight.Ccl.Api.UI.ListValue(new[] { "" }) };
            meas.DataDictionary["AmpcorComment"] = new Keysight.SA.Data.ListParameter { Value = new Keysight.Ccl.Api.UI.ListValue(new[] { "" }) };
            // The layout the measurement shows.
            meas.ActiveViewInfo = new Keysight.XFramework.Presentation.ViewInfo { Name = "Normal", Label = "Normal", IsSelectable = true };
            meas.ViewInfos.Add(meas.ActiveViewInfo);
            var vd = new Xsa.Presentation.Harmonics.HarmonicsViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();
            Assert.NotNull(vd);
        }

        [Fact]
        public void Impedance_converter_scales()
        {
            var c = new ImpedanceConverter("Ohm");
            Assert.Equal(2000.0, (double)c.ConvertFromString("2k", typeof(double)));
        }
    }
}
