/*
 * Replaces the base signal-path view's internal preamp entry with a noise-figure version. The
 * constructor removes any existing "InternalPreamp" value. It then re-adds an On/Off boolean,
 * using the info's key map, only if the mapped parameters contain that item. The new value's
 * disabled message depends on whether baseband IQ input is active.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application.ResourceCatalog.files.Common;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.NoiseFigure
{
    internal class NfigSignalPathViewData : SignalPathViewData
    {
		public NfigSignalPathViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext)
			: base(meas, info, serviceContext)
        {
            AddNfInternalPreamp(Data, info);
        }

        private void AddNfInternalPreamp(IDataDictionary data, ValuesInfo info)
        {
            // The removal is unconditional, so if the item check below fails, no preamp value is
            // shown at all.
            Values.Remove("InternalPreamp");

            MappedParameter mapParam = new MappedParameter(data, info);
            // Both parameters are captured by the message lambda and read only when a disabled
            // message is requested.
            var supportedInput = data.SafeGet<SupportedInputParameter>("SupportedInputs");
            var inputPort = data.SafeGet<IEnumParameter>("Input Port");

            if (mapParam.ItemExists("InternalPreamp"))
            {
                AddValue(new BooleanParamValue(Data, "InternalPreamp", info.KeyMap)
                {
                    InitLabelType = BoolLabelType.OnOff,
                    DisabledMessageFunc = () =>
                    {
                        // When BbiqActive is true, the message names the signal path as not
                        // available in that input mode; otherwise the common hard-key-disabled
                        // message is used.
                        string messgeReason = Utils.HardwareAvailabilityUtils.BbiqActive(supportedInput, inputPort) ?
                            string.Format(SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.SignalPath)
                            : ApplicationResourceHelper.GetMessage(CommonResources.HardKeyDisabled);

                        return messgeReason;
                    }
                });
            }
        }
    }
}
