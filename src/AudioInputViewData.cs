/*
 * Builds the view values for audio input settings: an enum value bound to the InputAudioRef
 * parameter, and a boolean value for InputOutputGlobal that is registered under an explicit id.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    internal class AudioInputViewData : InputOutputPresetViewData
    {
        public AudioInputViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            #region Common mode values
            AddValue(new EnumParamValue(Data["InputAudioRef"] as IEnumParameter) { LabelFunc = SoftpanelResources.Methods.AudioCalibrator });

            // The same string serves as both the registered id and the data key that the boolean
            // value reads.
            var id = "InputOutputGlobal";
            var value = new BooleanParamValue(Data, "InputOutputGlobal", BoolLabelType.AreaStatus) { LabelFunc = SoftpanelResources.Methods.InputOutputGlobal };
            AddValue(id, value);
            #endregion
        }
    }
}
