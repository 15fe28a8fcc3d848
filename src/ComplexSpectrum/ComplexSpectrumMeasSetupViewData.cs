/*
 * Builds the complex spectrum measurement's setup view data by creating four settings view-data
 * objects from the same measurement, values info and service context. Each object's view values
 * are then copied into this object through AddValue.
 */
using Keysight.XFramework.Common;
namespace Xsa.Presentation.ComplexSpectrum
{
    internal class ComplexSpectrumMeasSetupViewData : MeasSetupViewData
    {
        internal const string FilterTab = "Filter";
        internal const string FftTab = "Fft";

        public ComplexSpectrumMeasSetupViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas,
            ValuesInfo info,
            Keysight.XFramework.Common.ServiceContext serviceContext) :
        base(meas, info, serviceContext)
        {
            // The four helpers get the same constructor arguments. Only their ViewValueList
            // entries are kept; the helper objects themselves are not stored.
            var settingsData = new ComplexSpectrumSettingsViewData(meas, info, serviceContext);
            var filterData = new FilterSettingsViewData(meas, info, serviceContext);
            var fftData = new FftSettingsViewData(meas, info, serviceContext);
            var advancedData = new AdvancedSettingsViewData(meas, info, serviceContext);

            // merge the sets
            foreach (var item in settingsData.ViewValueList)
            {
                this.AddValue(item);
            }

            // Values are added in a fixed sequence: general settings first, then filter, FFT and
            // advanced.
            foreach (var item in filterData.ViewValueList)
            {
                this.AddValue(item);
            }

            foreach (var item in fftData.ViewValueList)
            {
                this.AddValue(item);
            }

            foreach (var item in advancedData.ViewValueList)
            {
                this.AddValue(item);
            }
        }
    }
}
