/*
 * Turns a selected table row's physical index into an offset index on the lower or the upper side
 * of the carriers. The upper side also depends on the carrier count of the current radio device,
 * which is read from the shared data dictionary.
 */
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Acp
{
    public class AcpOffsettUtil
    {
        private readonly IDataDictionary _data;

        public AcpOffsettUtil(IDataDictionary data)
        {
            _data = data;
        }

        public int ConvertToLowerSideIndex(IViewValue selectedRowIndexValue)
        {
            var physcalIndex = (int)selectedRowIndexValue.Value;
            // Mirrors the row around 5: row 0 gives 5 and row 5 gives 0.
            return 5 - physcalIndex;
        }

        public int ConvertToUpperSideIndex(IViewValue selectedRowIndexValue)
        {
            var masterIndexArray = _data.SafeGet<IIntParameterArray>("AcpNumberOfCarriers");
            var physcalIndex = (int)selectedRowIndexValue.Value;
            var radioDevice = _data["RadioDeviceIndex"] as IIntParameter;
            // For example, with 2 carriers lastIndex is 8, so row 0 gives 8 and row 3 gives 11.
            var lastIndex = masterIndexArray[radioDevice.Value].Value + 6;

            return lastIndex + physcalIndex;
        }
    }
}
