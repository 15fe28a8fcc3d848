/*
 * Builds the strip chart's measurement bar by replacing the attenuation annotation that the base
 * class produced with one read from the "Mechanical Atten" parameter.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.Utils;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Emi.StripChart
{
    class SchMeasBarViewData : MeasBarViewData
    {
        public SchMeasBarViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext) :
            base(meas, info, serviceContext)
        {
            // Drops the inherited attenuation entry first, so the rebuilt annotation added below
            // is the only attenuation value in the bar.
            if (Values.ContainsKey(AttenAnnotationKey))
            {
                Values.Remove(AttenAnnotationKey);
            }

            AttenAnnotation = MeasBarUtil.SetAttenAnnot(Data, "Mechanical Atten");
            AddValue(AttenAnnotation);
        }
    }
}
