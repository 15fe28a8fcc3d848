using System.Collections.Generic;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// Provides the "View Data" relating to <see cref="MeasStandardSettings"/>
    /// </summary>
    public class MeasStandardViewData : ViewData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasStandardViewData"/> class.
        /// </summary>
        /// <param name="meas">The <see cref="MeasStandardSettings"/> object.</param>
        /// <param name="info">Contains information about which key(s) should be used for each value</param>
        /// <param name="context">The <see cref="ServiceContext" />.</param>
        public MeasStandardViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            Measurement = meas;
            Data = Measurement.DataDictionary;

            // The switch appears only when the parameter exists as an enum; otherwise the panel
            // stays empty.
            var param = Data[Agilent.SA.Names.EnableNonStdMeasurements] as IEnumParameter;
            if (param != null)
            {
                // Only the absolute-on and off states get labels, so these are the two choices the
                // control offers.
                var dict = new Dictionary<object, LabelProvider>();
                dict.Add(EnableNonStdMeasurements.OnAbs, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.CommonOn });
                dict.Add(EnableNonStdMeasurements.Off, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.CommonOff });
                // The key map lets a measurement redirect the switch to its own parameter name.
                EnumParamValue viewValue = new EnumParamValue(Data, Agilent.SA.Names.EnableNonStdMeasurements, dict, info.KeyMap);
                viewValue.LabelFunc = () => SoftpanelResources.Methods.EnableNonStdMeasurementsOneLine();
                AddValue(viewValue);
            }
        }
    }
}
