/*
 * Customizes the detector panel for the ACP measurement so that the detector controls lock when
 * the measurement method is GSM or Cdma2000. The detector enum value reads the
 * AcpMeasurementMethod parameter of the first view data and becomes read-only for those two
 * methods. The detector auto value then copies the detector value's read-only state, so both
 * controls lock together and show the same disabled message.
 */
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MAC;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using ResourceCatalog = Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation
{
    public class AcpDetectorPanelViewDataFactory : DetectorPanelViewDataFactory
    {
        public AcpDetectorPanelViewDataFactory(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext, int numOfTraces, IEnumerable<KeyValuePair<object, LabelProvider>> detctorEnumLabels) : base(meas, info, serviceContext, numOfTraces, detctorEnumLabels)
        {
        }
		
        protected override BooleanParamValue CreateDetectorAutoParamValue(IBooleanParameter detectorAutoParam)
        {
            var detectorParam = ViewDataList[0].GetParameter<IEnumParameter>("Detector");
            var detectorEnumParamValue = ViewDataList[0].Values["Detector"];
            var detectorAutoParamValue = base.CreateDetectorAutoParamValue(detectorAutoParam);
            // Copies the read-only flag of the Detector value instead of checking the method
            // again, so the Detector entry in Values must already exist when this runs. The
            // modifier is tied to the Detector parameter.
            detectorAutoParamValue.Modifier = new ValueModifier<ParamValue>(av => av.IsReadOnly = detectorEnumParamValue.IsReadOnly, detectorParam);
            detectorAutoParamValue.DisabledMessageFunc = ResourceCatalog.SoftpanelResources.Methods.ParamCannotBeChangedInFastOrRbwMode;
            return detectorAutoParamValue;
        }

        protected override EnumParamValue CreateDetectorParamValue(ValuesInfo info, IEnumParameter detectorParam)
        {
            var measMethod = ViewDataList[0].GetParameter<IEnumParameter>("AcpMeasurementMethod");
            var detectorEnumParamValue = base.CreateDetectorParamValue(info, detectorParam);
            detectorEnumParamValue.DisabledMessageFunc = ResourceCatalog.SoftpanelResources.Methods.ParamCannotBeChangedInFastOrRbwMode;
            detectorEnumParamValue.Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly =
                IsMeasurementMethodRbwOrFast((AclrEnum.MeasurementMethod) measMethod.Value), measMethod);
            return detectorEnumParamValue;
        }

        /// <summary>
        /// True only for GSM and Cdma2000. Any other method, Fast included, leaves the detector
        /// editable.
        /// </summary>
        private bool IsMeasurementMethodRbwOrFast(AclrEnum.MeasurementMethod measMethod)
        {
            return measMethod == AclrEnum.MeasurementMethod.GSM || measMethod == AclrEnum.MeasurementMethod.Cdma2000;
        }
    }
}
