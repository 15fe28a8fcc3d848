/*
 * Supplies the values shown in the disturbance analyzer's measurement bar. It replaces the base
 * attenuation annotation with one built from the analyzer's own attenuation parameter. It also
 * adds a duration annotation and separate hours, minutes and seconds values. The duration
 * annotation is a computed string that is given the three integer parameters, and its text comes
 * from a shared display helper through one reused StringBuilder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using XPresentation = Keysight.XFramework.Presentation;
using Keysight.SA.Data;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    class DanMeasBarViewData : MeasBarViewData
    {
        /// <summary>
        /// This builder is reused by every GetDuration call instead of building a new string each
        /// time.
        /// </summary>
        private StringBuilder _duration;

        private IIntParameter _hours;
        private IIntParameter _minutes;
        private IIntParameter _seconds;

        public DanMeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            _duration = new StringBuilder();

            // The base class's attenuation entry is removed first, so the annotation added below
            // replaces it and does not sit beside it under the same key.
            if (Values.ContainsKey(AttenAnnotationKey))
            {
                Values.Remove(AttenAnnotationKey);
            }

            AttenAnnotation = Xsa.Presentation.Utils.MeasBarUtil.SetAttenAnnot(Data, Agilent.SA.Measurements.DisturbanceAnalyzer.NameStrings.Attenuation);

            AddValue(AttenAnnotation);

            AddDuration();
        }

        private void AddDuration()
        {
            _hours = Data[Agilent.SA.Measurements.DisturbanceAnalyzer.NameStrings.Hours] as IIntParameter;
            _minutes = Data[Agilent.SA.Measurements.DisturbanceAnalyzer.NameStrings.Minutes] as IIntParameter;
            _seconds = Data[Agilent.SA.Measurements.DisturbanceAnalyzer.NameStrings.Seconds] as IIntParameter;

            // The 'as' casts give null when a parameter is missing or is not an integer parameter.
            // In that case no duration values at all are added, neither the annotation nor the
            // three numbers.
            if (_hours != null && _minutes != null && _seconds != null)
            {
                // The key and the three parameters are handed to the computed value, and
                // GetDuration below supplies its text.
                ComputedValue<string> dAnDuration = new ComputedValue<string>(Data, DurationAnnotationKey, true, _hours, _minutes, _seconds);
                dAnDuration.LabelFunc = SoftpanelResources.Methods.Duration;
                dAnDuration.GetFunction = GetDuration;
                AddValue(dAnDuration);

                NumericParamValue dHours = new NumericParamValue(_hours);
                dHours.LabelFunc = SoftpanelResources.Methods.Hours;
                AddValue(dHours);

                // The variable is reused for minutes and seconds, but each AddValue registers a
                // separate object.
                dHours = new NumericParamValue(_minutes);
                dHours.LabelFunc = SoftpanelResources.Methods.Minutes;
                AddValue(dHours);

                dHours = new NumericParamValue(_seconds);
                dHours.LabelFunc = SoftpanelResources.Methods.Seconds;
                AddValue(dHours);
            }
        }

        /// <summary>
        /// The builder is cleared first so that text from the previous call never carries over. The
        /// helper reads the duration from Data rather than from the three cached fields.
        /// </summary>
        private string GetDuration()
        {
            _duration.Clear();
            _duration.Append(Xsa.Presentation.Utils.EmiDisplayUtil.GetDurationValue(Data));
            return _duration.ToString();
        }
    }
}
