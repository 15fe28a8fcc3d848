/*
 * Wraps one element of three list parameters as a single row of view values: an on/off state, a
 * size and an MCS. The size and MCS wrappers are each given their enum type. The properties return
 * the instances built in the constructor.
 */
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using System;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// The Settings of A Single Ru
    /// </summary>
    class RuInfoViewData
    {
        private int _index;
        private BooleanParamValue _ruState;
        private EnumParamValue _ruSize;
        private EnumParamValue _mcs;

        public RuInfoViewData(ListParameter ruSizeList, ListParameter ruStateList, ListParameter mcsList, int index)
        {
            this._index = index;
            // All three wrappers share the same index, which keeps them on the same row across the
            // lists.
            this._ruState = new BooleanParamValue(ruStateList, this._index);
            this._ruSize = new EnumParamValue(ruSizeList, this._index, typeof(Agilent.SA.Types.WlanRuSize));
            this._mcs = new EnumParamValue(mcsList, this._index, typeof(Agilent.SA.Types.Mcs));
        }

        /// <summary>
        /// Although RuState wraps a boolean, it is exposed through IEnumViewValue, so all three
        /// properties present the same interface.
        /// </summary>
        internal IEnumViewValue RuState
        {
            get { return this._ruState; }
        }

        internal IEnumViewValue RuSize
        {
            get { return this._ruSize; }
        }

        internal IEnumViewValue Mcs
        {
            get { return this._mcs; }
        }
    }
}
