/*
 * Extends the measurement bar's view data for APD. The constructor swaps the inherited attenuation
 * annotation for one built from the "Mechanical Atten" parameter. Then, when a "Meas Control"
 * parameter exists, it adds an enum value for that parameter and a computed text annotation. The
 * annotation's text comes from GetMeasure, which reads the same parameter held in _measure.
 */
using System;

using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Agilent.SA.Measurements.Apd;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.Emi.Apd
{
    internal class ApdMeasBarViewData : MeasBarViewData
    {
        #region Constructor
        public ApdMeasBarViewData(
            IMeasurementEx meas,
            ValuesInfo info,
            ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // The inherited entry is removed before the replacement is added, so the values carry
            // only the newly built attenuation annotation.
            if (Values.ContainsKey(MeasBarViewData.AttenAnnotationKey))
            {
                Values.Remove(MeasBarViewData.AttenAnnotationKey);
            }

            AttenAnnotation = MeasBarUtil.SetAttenAnnot(Data, "Mechanical Atten");
            this.AddValue(AttenAnnotation);
            AddMeasure();
        }
        #endregion

        private void AddMeasure()
        {
            _measure = Data["Meas Control"] as IParameter;
            // Without the parameter, neither the enum value nor the annotation is added, and
            // GetMeasure is never wired as a GetFunction.
            if (_measure != null)
            {
                AddEnumValue("Meas Control", typeof(MeasControl),
                             SoftpanelResources.Methods.Measure);
                ComputedValue<string> measureAnnotation =
                    new ComputedValue<string>(Data, MeasureAnnotationKey, true,
                                              _measure);
                measureAnnotation.LabelFunc = SoftpanelResources.Methods.Measure;
                measureAnnotation.GetFunction = GetMeasure;
                this.AddValue(measureAnnotation);
            }
        }

        private String GetMeasure()
        {
            var enumValue = (MeasControl)_measure.Value;
            // MarkedSignals gives the marked-signals text. Every other enum value falls through to
            // the all-signals text.
            switch (enumValue)
            {
                case MeasControl.MarkedSignals:
                    return SoftpanelResources.MarkedSignals;
                default:
                    return SoftpanelResources.AllSignals;
            }
        }

        #region Private Field
        private IParameter _measure;
        #endregion
    }
}
