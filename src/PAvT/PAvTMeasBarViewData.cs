using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.PAvT
{
    /// <summary>
    /// Measurement bar data of PAvT: the standard bar data with the frequency error, measurement
    /// time and measurement type that block G shows.
    /// </summary>
    internal class PAvTMeasBarViewData : MeasBarViewData
    {
        public PAvTMeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddPAvTValues();
        }

        /// <summary>
        /// Each value is added only if its key exists in the data dictionary, as in the meas setup
        /// data; block G then skips a missing one.
        /// </summary>
        private void AddPAvTValues()
        {
            if (Data.Contains("PAvTFrequencyError"))
            {
                NumericParamValue parameter = new NumericParamValue(Data, "PAvTFrequencyError", null, true);
                parameter.LabelFunc = SoftpanelResources.Methods.FrequencyError;
                AddValue(parameter);
            }

            if (Data.Contains(Agilent.SA.Names.MeasTime))
            {
                NumericParamValue parameter = new NumericParamValue(Data, Agilent.SA.Names.MeasTime, null, true);
                parameter.LabelFunc = SoftpanelResources.Methods.MeasTime;
                parameter.Units = UnitTerminations.TimeUnits;
                AddValue(parameter);
            }

            if (Data.Contains("PAvTMeasType"))
            {
                AddEnumValue("PAvTMeasType", typeof(Keysight.SA.Measurements.PAvT.PAvTMeasType), SoftpanelResources.Methods.MeasType);
            }
        }
    }
}
