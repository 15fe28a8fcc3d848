/*
 * Makes a data type entry depend on an engine on/off parameter: the entry is enabled while that
 * parameter is on, and its fixed message explains the disabled state.
 */
using Agilent.SA.Serialize;
using Keysight.SA.Data;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>A data type entry that is enabled while an engine on/off parameter is on.</summary>
    public class SaveRecallOnOffDataTypeEntry<T> : SaveRecallDataTypeEntry<T>
    {
        private readonly IBooleanParameter _enabledParameter;
        private readonly string _disabledMessage;

        public SaveRecallOnOffDataTypeEntry(T dataType, DataContainerType fileType, IBooleanParameter enabledParameter,
                                            string disabledMessage, int serializerIndex)
            : base(dataType, fileType, serializerIndex)
        {
            _enabledParameter = enabledParameter;
            _disabledMessage = disabledMessage;
        }

        public override bool IsEnabled
        {
            // A null parameter means there is no condition, so the entry stays enabled; otherwise
            // the parameter's current value is read on every call.
            get { return _enabledParameter == null || (bool)_enabledParameter.Value; }
        }

        public override string DisabledMessage
        {
            get { return _disabledMessage; }
        }
    }
}
