/*
 * Specializes the amplitude view data for analog demod by plugging in a custom Y-scale child
 * through the base class's factory method. That child changes only how the Y axis unit is added,
 * so AM and FM can each give their own unit parameter through the key map.
 */
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Xsa.Presentation.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    class ADemodAmptdViewData : AmplitudeViewData
    {
        public ADemodAmptdViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Factory override called by the AmplitudeViewData base, so the amplitude panel builds the
        /// demod Y-scale child in place of the default one.
        /// </summary>
        protected override IViewDataEx CreateAmplitudeYScaleViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
        {
            return new ADemodAmplitudeYScaleViewData(meas, info, serviceContext);
        }
    }

    class ADemodAmplitudeYScaleViewData : AmplitudeYScaleViewData
    {
        public ADemodAmplitudeYScaleViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Adds the unit value only when the caller registered a YAxisUnit enum list, as
        /// AmMeasViewData and FmMeasViewData both do; with no such list, no unit value is shown.
        /// </summary>
        protected override void AddYAxisUnit(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExistsEnumTypeList("YAxisUnit"))
            {
                // No entry list is given here; the EnumParamValue is built from the data
                // dictionary and the key map, which routes YAxisUnit to the AM or FM unit
                // parameter.
                List<object> list = null;
                var yAxisUnit = new EnumParamValue(Data, "YAxisUnit", list, info.KeyMap)
                {
                    LabelFunc = SoftpanelResources.Methods.YAxisUnitTitle
                };

                AddValue(yAxisUnit);
            }
        }
    }
}
