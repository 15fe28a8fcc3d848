/*
 * Picks one of two result view models depending on whether the radio device parameter is set to
 * Base.
 */
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    internal static class RadioDeviceUtil
    {
        public static ResultViewModel GetRadioDeviceDepndentVM(IEnumParameter<RadioDevice> param, ResultViewModel btsVM, ResultViewModel msVM)
        {
            // Any value other than RadioDevice.Base selects msVM.
            var retVal = RadioDeviceUtil.IsBase(param) ? btsVM : msVM;
            return retVal;
        }

        public static bool IsBase(IEnumParameter<RadioDevice> param)
        {
            return param.Value == RadioDevice.Base;
        }
    }
}
