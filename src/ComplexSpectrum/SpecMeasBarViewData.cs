/*
 * Changes how the measurement bar data builds its average-type annotation for the complex spectrum
 * measurement. The override maps five average types to their resource labels and publishes a
 * computed string that follows the _averageType parameter. A modifier tied to both _averageType
 * and _averageTypeAuto switches the annotation label between its auto and manual resource forms.
 * The method also adds the average-type enum value supplied by ComplexSpectrumViewData, so the bar
 * can both show and set the type. Everything here relies on the base class having set
 * _averageType; _averageTypeAuto may be null.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.SA;
using Keysight.XFramework.Common;
using System.Collections.Generic;
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.ComplexSpectrum
{
    internal class SpecMeasBarViewData : MeasBarViewData
    {
        public SpecMeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
        }

        protected override void AddAverageTypeAnnotation()
        {
            // The dictionary is built on each call and captured by the GetFunction closure below.
            // An average type that is not among these five makes the lookup throw
            // KeyNotFoundException.
            Dictionary<AverageStateFactory.AverageType, String> averageTypeDic = new Dictionary<AverageStateFactory.AverageType, String>
            {
                {AverageStateFactory.AverageType.PowerAverage, SoftpanelResources.PwrAvg},
                {AverageStateFactory.AverageType.LogAverage, SoftpanelResources.LogPwrAvg},
                {AverageStateFactory.AverageType.VoltAverage, SoftpanelResources.VoltAvg},
                {AverageStateFactory.AverageType.RmsMaximum, SoftpanelResources.Maximum},
                {AverageStateFactory.AverageType.RmsMinimum, SoftpanelResources.Minimum},
            };

            var avgTypeAnnot = new ComputedValue<string>(Data, AverageTypeAnnotationKey, true, _averageType);
            avgTypeAnnot.LabelFunc = () => SoftpanelResources.Methods.AnnotBar_AvgType();
            // The parameter's raw value is cast to AverageType and used as the dictionary key. For
            // example, VoltAverage shows the VoltAvg resource text.
            avgTypeAnnot.GetFunction = () => averageTypeDic[(AverageStateFactory.AverageType)_averageType.Value];
            avgTypeAnnot.Modifier = new ValueModifier<ComputedValue<string>>(cv =>
                                                                             {
                                                                                 // When there is no auto/manual parameter, the label
                                                                                 // keeps the AnnotBar_AvgType function set above.
                                                                                 // When the parameter exists, auto selects
                                                                                 // AnnotBar_AvgType and manual selects
                                                                                 // AnnotBar_AvgTypeHash.
                                                                                 if (_averageTypeAuto != null)
                                                                                 {
                                                                                     cv.LabelFunc = _averageTypeAuto.Value
                                                                                                        ? (Func
                                                                                                            <
                                                                                                                string
                                                                                                                >)
                                                                                                          SoftpanelResources.Methods.AnnotBar_AvgType
                                                                                                        : SoftpanelResources.Methods.AnnotBar_AvgTypeHash;
                                                                                 }
                                                                             }, _averageType,
                                                                             _averageTypeAuto
                                                                                 );
            AddValue(avgTypeAnnot);
            AddValue(ComplexSpectrumViewData.AverageTypeEnumParamValue(Data));
        }
    }
}
