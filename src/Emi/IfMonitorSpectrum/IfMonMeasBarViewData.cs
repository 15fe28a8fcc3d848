/*
 * Sets up the measurement bar for the IF monitor spectrum view. The base bar's attenuation
 * annotation is replaced by one built from the "Mechanical Atten" setting, and the averaging
 * entries are cut down to hold and type.
 */
using System.Collections.Generic;
using Agilent.SA.Application;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    #region ### viewData ###
    class IfMonMeasBarViewData : MeasBarViewData
    {
        #region +++ ctor +++

        public IfMonMeasBarViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Drops the attenuation entry that the base constructor added, so the annotation built
            // below takes its place.
            if (Values.ContainsKey(AttenAnnotationKey))
            {
                Values.Remove(AttenAnnotationKey);
            }
            AttenAnnotation = MeasBarUtil.SetAttenAnnot(Data, "Mechanical Atten");
            AddValue(AttenAnnotation);
        }

        #endregion

        #region +++ method +++
        protected override void AddAverage()
        {
            AddAverageHold();
            AddAverageTypeAnnotation();
        }

        #endregion

    }
    #endregion
}
