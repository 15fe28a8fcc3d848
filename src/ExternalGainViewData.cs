using System;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application.ResourceCatalog.files.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    internal class ExternalGainViewData : ViewData
    {
        public ExternalGainViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            #region Common mode values
            // One dB unit object is shared by every gain value built below.
            Units uni = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
            bool bbIQLicensed = Agilent.SA.Utils.IoUtils.BbiqIsLicensed;
            // npv is reused for each numeric value, and each one is added before the variable is
            // reassigned.
            NumericParamValue npv;

            var extGainPreampDbData = Data["ExtGainPreampDb"] as IRelativeAmplitudeParameter;
            if (extGainPreampDbData != null)
            {
                bool readOnlyPreampDb = false;
                // Checking ContainsKey first keeps the value at the default of editable when
                // ReadOnlyState has no entry for this key.
                if (info.ReadOnlyState.ContainsKey("ExtGainPreampDb"))
                {
                    readOnlyPreampDb = info.ReadOnlyState["ExtGainPreampDb"];
                }
                npv = new NumericParamValue(extGainPreampDbData);
                npv.LabelFunc = SoftpanelResources.Methods.ExtPreamp;
                npv.Units = uni;
                npv.IsReadOnly = readOnlyPreampDb;
                // The disabled message is supplied as a delegate, so the resource text is looked
                // up only when the delegate is called.
                npv.DisabledMessageFunc =
                    () => ApplicationResourceHelper.GetMessage(CommonResources.FaultOperationServiceNotAvailable);
                AddValue(npv);
            }
            var extGainMsDbData = Data["ExtGainMsDb"] as IRelativeAmplitudeParameter;
            if (extGainMsDbData != null)
            {
                bool readOnlyMsDb = false;
                if (info.ReadOnlyState.ContainsKey("ExtGainMsDb"))
                {
                    readOnlyMsDb = info.ReadOnlyState["ExtGainMsDb"];
                }
                npv = new NumericParamValue(extGainMsDbData);
                npv.LabelFunc = SoftpanelResources.Methods.ExternalGainMs;
                npv.Units = uni;
                npv.IsReadOnly = readOnlyMsDb;
                npv.DisabledMessageFunc =
                    () => ApplicationResourceHelper.GetMessage(CommonResources.FaultOperationServiceIsNotReady);
                AddValue(npv);
            }
            var extGainBtsDbData = Data["ExtGainBtsDb"] as IRelativeAmplitudeParameter;
            if (extGainBtsDbData != null)
            {
                bool readOnlyBtsDb = false;
                if (info.ReadOnlyState.ContainsKey("ExtGainBtsDb"))
                {
                    readOnlyBtsDb = info.ReadOnlyState["ExtGainBtsDb"];
                }
                npv = new NumericParamValue(extGainBtsDbData);
                npv.LabelFunc = SoftpanelResources.Methods.ExternalGainBts;
                npv.Units = uni;
                npv.IsReadOnly = readOnlyBtsDb;
                npv.DisabledMessageFunc =
                    () => ApplicationResourceHelper.GetMessage(CommonResources.FaultFileOpenFailed);
                AddValue(npv);
            }
            // Baseband IQ Extgain and QExtengain and QGainCopuled
            IEnumParameter pathParam = Data["BBIQ SignalInput"] as IEnumParameter;
            IEnumParameter inputPortParam = Data["Input Port"] as IEnumParameter;
            var extiGainData = Data["BBIQ ExtIGain"] as IRelativeAmplitudeParameter;
            bool readOnlyIExtGain = false;
            // All three parameters must be present, because the modifier below reads both
            // pathParam and inputPortParam.
            if (extiGainData != null && pathParam != null && inputPortParam != null)
            {
                if (info.ReadOnlyState.ContainsKey("BBIQ ExtIGain"))
                {
                    readOnlyIExtGain = info.ReadOnlyState["BBIQ ExtIGain"];
                }
                npv = new NumericParamValue(extiGainData);
                npv.LabelFunc = SoftpanelResources.Methods.IExtGain;
                npv.Units = uni;
                npv.IsReadOnly = readOnlyIExtGain;
                npv.IsVisible = bbIQLicensed;
                npv.Modifier =
                    new ValueModifier<ParamValue>(pv => pv.IsReadOnly = pathParam.Value.Equals(BbiqSignalInput.Q)
                        || !inputPortParam.Value.Equals(SignalInput.BbIq), pathParam, inputPortParam);
                npv.DisabledMessageFunc =
                    () => ApplicationResourceHelper.GetMessage(CommonResources.FaultNotLicensed);
                AddValue(npv);
            }
            var qExtGainData = Data["BBIQ ExtQGain"] as IRelativeAmplitudeParameter;
            bool readOnlyQExtGain = false;
            if (qExtGainData != null && pathParam != null && inputPortParam != null)
            {
                if (info.ReadOnlyState.ContainsKey("BBIQ ExtQGain"))
                {
                    readOnlyQExtGain = info.ReadOnlyState["BBIQ ExtQGain"];
                }
                npv = new NumericParamValue(qExtGainData);
                npv.LabelFunc = SoftpanelResources.Methods.QExtGain;
                npv.Units = uni;
                npv.IsReadOnly = readOnlyQExtGain;
                npv.IsVisible = bbIQLicensed;
                npv.Modifier =
                    new ValueModifier<ParamValue>(pv => pv.IsReadOnly = pathParam.Value.Equals(BbiqSignalInput.I)
                        || !inputPortParam.Value.Equals(SignalInput.BbIq), pathParam, inputPortParam);
                npv.DisabledMessageFunc =
                    () => ApplicationResourceHelper.GetMessage(CommonResources.FaultNotLicensed);
                AddValue(npv);
            }
            var qGainCoupled = Data["BBIQ QgainCoupled"] as IBooleanParameter;
            // Unlike the gain values, coupling needs only the path parameter and has no modifier,
            // so its read-only state stays as read from ReadOnlyState.
            if (qGainCoupled != null && pathParam != null)
            {
                bool readOnlyCoupled = false;
                if (info.ReadOnlyState.ContainsKey("BBIQ QgainCoupled"))
                {
                    readOnlyCoupled = info.ReadOnlyState["BBIQ QgainCoupled"];
                }
                var gainCoupVal = new BooleanParamValue(qGainCoupled);
                gainCoupVal.LabelFunc = SoftpanelResources.Methods.QgainCoupled;
                gainCoupVal.TrueLabelFunc = SoftpanelResources.Methods.SameAsIGain;
                gainCoupVal.FalseLabelFunc = SoftpanelResources.Methods.Independent;
                gainCoupVal.IsReadOnly = readOnlyCoupled;
                gainCoupVal.IsVisible = bbIQLicensed;
                gainCoupVal.DisabledMessageFunc =
                    () => ApplicationResourceHelper.GetMessage(CommonResources.FaultNotLicensed);
                AddValue(gainCoupVal);
            }
            #endregion
        }
    }
}
