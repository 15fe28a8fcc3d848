/*
 * Represents one row of the NB-IoT downlink channel summary as an include value, a title and an
 * RNTI value. The constructor reads the RB auto-detect state once and picks the data keys for the
 * row from three sources: user arrays, power-based auto keys or decode-based arrays. A row built
 * in decode-based mode has no RNTI value.
 */
using System;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Lte;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    internal class NBIoTDownlinkChSummaryRow
    {
        private EnumParamValue _chInclude;

        private NumericParamValue _chRnti;

        /// <summary>
        /// The auto-detect state is read only here, so a row keeps the mode it was built in until
        /// it is created again.
        /// </summary>
        internal NBIoTDownlinkChSummaryRow(IUiDataProvider<IDataDictionary> activeCcProvider,
            IViewValue rbAutoDetectEnabled, IViewValue rbAutoDetectMode, int index)
        {
            if (!(bool) rbAutoDetectEnabled.Value)
            {
                CreateUserViewValues(activeCcProvider, index);
            }
            else
            {
                if ((LteDLAutoDetectMode) rbAutoDetectMode.Value == LteDLAutoDetectMode.PowerBased)
                {
                    CreatePowerBasedViewValues(activeCcProvider, index);
                }
                else
                {
                    CreateDecodeBasedViewValues(activeCcProvider, index);
                }
            }
        }

        private void CreateUserViewValues(IUiDataProvider<IDataDictionary> activeCcProvider, int index)
        {
            _chInclude = new EnumParamValue(activeCcProvider, "DemodNBIoT_DL_U_Include_Array", index,
                typeof (LteInclude));
            // The title uses a one-based, two-digit number: index 0 gives "User 01" and index 9
            // gives "User 10".
            ChTitle = "User " + (index + 1).ToString("D2");
            _chRnti = new NumericParamValue(activeCcProvider, "DemodNBIoT_DL_U_RNTI_Array", index);
        }

        private void CreatePowerBasedViewValues(IUiDataProvider<IDataDictionary> activeCcProvider, int index)
        {
            // The auto tables each hold one entry, so only index 0 works in power-based mode. Any
            // other index throws IndexOutOfRangeException.
            _chInclude = new EnumParamValue(activeCcProvider, AutoFormatIncludeKeys[index], typeof (LteInclude));
            ChTitle = AutoFormats[index];
            _chRnti = new NumericParamValue(activeCcProvider, AutoRntiKeys[index]);
        }

        private void CreateDecodeBasedViewValues(IUiDataProvider<IDataDictionary> activeCcProvider, int index)
        {
            _chInclude = new EnumParamValue(activeCcProvider, "DemodLTE_Auto_Decode_DL_U_Include_Array", index,
                typeof (LteInclude));
            ChTitle = "User " + (index + 1).ToString("D2");
            // ChRnti returns null for decode-based rows, so callers must check for null before
            // using it.
            _chRnti = null;
        }

        /// <summary>
        /// The three arrays are parallel and are read at the same index, so they must keep the same
        /// length and order.
        /// </summary>
        internal static readonly String[] AutoFormatIncludeKeys =
        {
            "DemodNBIoT_QPSKInclude"
        };

        internal static readonly String[] AutoFormats =
        {
            "QPSK"
        };

        internal static readonly String[] AutoRntiKeys =
        {
            "DemodNBIoT_Auto_DL_U1_RNTI"
        };

        internal IEnumViewValue ChInclude
        {
            get { return _chInclude; }
        }

        internal String ChTitle { get; private set; }

        internal INumericViewValue ChRnti
        {
            get { return _chRnti; }
        }
    }
}
