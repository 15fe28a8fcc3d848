/*
 * Presents one row of MPDCCH settings, for two sets (set 0 and set 1), as bindable parameter
 * values. Each value reads a named entry at one index from a shared data provider. The constructor
 * attaches modifiers, each listed with the values it reads. Those modifiers hide enum choices
 * above a limit and pull an out-of-range selection back to the limit. The limit comes from the
 * carrier bandwidth for narrow-band indices and from the PRB count for RB indices. Set 1 controls
 * become read-only whenever the set-1 active flag is false.
 */
#pragma warning disable 108
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using InstInterfaces = Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Util = Keysight.XFramework.Common.Utility;
using Agilent.SA.Types;

namespace Xsa.Presentation {
	#region Summary Row
	internal class MpdcchSummaryRow
	{
		/// <summary>
		/// Enum selectors for both sets. The two narrow-band index and two RB index selectors get
		/// modifiers that hide choices and clamp their value.
		/// </summary>
		EnumParamValue _set0NbIdx,
			_set1NbIdx,
			_set0RbIdx,
			_set1RbIdx,
			_set0RbNum,
			_set1RbNum,
            _set0TxType,
            _set1TxType;

        /// <summary>
        /// Gates every set-1 modifier: when false, the set-1 controls are made read-only.
        /// </summary>
        BooleanParamValue _set1Active;
        NumericParamValue _set0ScramblingSeq;
        NumericParamValue _set1ScramblingSeq;
        /// <summary>
        /// Row-level active flag read from the "MpdcchActiveArray" entry; no modifier depends on it
        /// here.
        /// </summary>
        BooleanParamValue _active;

        /// <summary>
        /// The standard parameter's value is cast to LteBWType below, so it must hold a bandwidth
        /// value.
        /// </summary>
        internal MpdcchSummaryRow(InstInterfaces.IUiDataProvider<InstInterfaces.IDataDictionary> activeCcProvider
            , int index
            , IEnumParameter standard    // Carrier Bandwidth for MPDCCH narrow band index
			) {
            // Every value uses the same provider and index, so one row object covers one index
            // across all the MPDCCH entries.
            _active = new BooleanParamValue(activeCcProvider, "MpdcchActiveArray", index);
            _set0NbIdx = new EnumParamValue(activeCcProvider, "MpdcchSet0NbIdx", index, typeof(Agilent.SA.Measurements.MpdcchNarrowBandIndex));
            _set1NbIdx = new EnumParamValue(activeCcProvider, "MpdcchSet1NbIdx", index, typeof(Agilent.SA.Measurements.MpdcchNarrowBandIndex));
            _set0RbIdx = new EnumParamValue(activeCcProvider, "MpdcchSet0RbIdx", index, typeof(Agilent.SA.Measurements.MpdcchRbAssignment));
            _set1RbIdx = new EnumParamValue(activeCcProvider, "MpdcchSet1RbIdx", index, typeof(Agilent.SA.Measurements.MpdcchRbAssignment));
            _set0RbNum = new EnumParamValue(activeCcProvider, "MpdcchSet0PrbNum", index, typeof(Agilent.SA.Measurements.MpdcchPrbNum));
            _set1RbNum = new EnumParamValue(activeCcProvider, "MpdcchSet1PrbNum", index, typeof(Agilent.SA.Measurements.MpdcchPrbNum));
            _set1Active = new BooleanParamValue(activeCcProvider, "MpdcchSet1Active", index);
            _set0TxType = new EnumParamValue(activeCcProvider, "MpdcchSet0TxType", index, typeof(Agilent.SA.Measurements.MpdcchTxType));
            _set1TxType = new EnumParamValue(activeCcProvider, "MpdcchSet1TxType", index, typeof(Agilent.SA.Measurements.MpdcchTxType));
            _set0ScramblingSeq = new NumericParamValue(activeCcProvider, "MpdcchSet0ScramblingSeq", index);
            _set1ScramblingSeq = new NumericParamValue(activeCcProvider, "MpdcchSet1ScramblingSeq", index);

            // Set 0 RB index limit: 0 when the PRB count is PRB6, otherwise 14. If PRB6 is chosen
            // while the RB index is 5, only choice 0 stays visible and the value is reset to 0.
            _set0RbIdx.Modifier = new ValueModifier<ParamValue>(
                pv => {
                    var maxVal = (int)_set0RbNum.Value == (int)Agilent.SA.Measurements.MpdcchPrbNum.PRB6
                        ? 0
                        : 14;
                    foreach (var setVal in ((IEnumViewValue)pv).Values) {
                        setVal.IsVisible = (int)setVal.Value <= maxVal;
                    }
                    // The clamp runs after visibility is set, so the kept value is always one of
                    // the visible choices.
                    if ((int)pv.Value > maxVal) {
                        pv.Value = (Agilent.SA.Measurements.MpdcchRbAssignment)maxVal;
                    }
                }
                , _set0RbNum
                );

            // Set 0 narrow-band index is limited by carrier bandwidth; its only listed dependency
            // is standard.
            _set0NbIdx.Modifier = new ValueModifier<ParamValue>(
                pv => {
                    var bw = (LteBWType)standard.Value;
                    // A bandwidth not matched by the switch leaves the limit at 0, allowing narrow
                    // band 0 only.
                    int maxVal = 0;
                    // Limit per bandwidth: 1.4 MHz gives 0, 3 MHz gives 1, 5 MHz gives 3, 10 MHz
                    // gives 7, 15 MHz gives 11 and 20 MHz gives 15. With BW10, choices 0 to 7 stay
                    // visible and a stored 9 becomes 7.
                    switch (bw) {
                        case LteBWType.BW1p4:
                            maxVal = 0;
                            break;
                        case LteBWType.BW3:
                            maxVal = 1;
                            break;
                        case LteBWType.BW5:
                            maxVal = 3;
                            break;
                        case LteBWType.BW10:
                            maxVal = 7;
                            break;
                        case LteBWType.BW15:
                            maxVal = 11;
                            break;
                        case LteBWType.BW20:
                            maxVal = 15;
                            break;
                    }
                    foreach (var setVal in ((IEnumViewValue)pv).Values) {
                        setVal.IsVisible = (int)setVal.Value <= maxVal;
                    }
                    if ((int)pv.Value > maxVal) {
                        pv.Value = (Agilent.SA.Measurements.MpdcchNarrowBandIndex)maxVal;
                    }
                }
                , standard
                );

            // Same bandwidth limit as set 0. It also sets read-only from the set-1 flag, so both
            // values are listed as dependencies.
            _set1NbIdx.Modifier = new ValueModifier<ParamValue>(
                pv => {
                    // Unlike the RB index modifier, this one keeps applying the limit and clamp
                    // while read-only.
                    pv.IsReadOnly = !(bool)_set1Active.Value;
                    var bw = (LteBWType)standard.Value;
                    int maxVal = 0;
                    switch (bw) {
                        case LteBWType.BW1p4:
                            maxVal = 0;
                            break;
                        case LteBWType.BW3:
                            maxVal = 1;
                            break;
                        case LteBWType.BW5:
                            maxVal = 3;
                            break;
                        case LteBWType.BW10:
                            maxVal = 7;
                            break;
                        case LteBWType.BW15:
                            maxVal = 11;
                            break;
                        case LteBWType.BW20:
                            maxVal = 15;
                            break;
                    }
                    foreach (var setVal in ((IEnumViewValue)pv).Values) {
                        setVal.IsVisible = (int)setVal.Value <= maxVal;
                    }
                    if ((int)pv.Value > maxVal) {
                        pv.Value = (Agilent.SA.Measurements.MpdcchNarrowBandIndex)maxVal;
                    }
                }
                , _set1Active
                , standard
                );

            // Set 1 PRB count has no range limit; only its editability follows the set-1 flag.
            _set1RbNum.Modifier = new ValueModifier<ParamValue>(
                 pv => {
                     pv.IsReadOnly = !(bool)_set1Active.Value;
                 }
                 , _set1Active
                 );

            // Set 1 RB index combines the set-1 gate with the same PRB-based limit as set 0.
            _set1RbIdx.Modifier = new ValueModifier<ParamValue>(
                pv => {
                    pv.IsReadOnly = !(bool)_set1Active.Value;
                    // Returning early while inactive skips the visibility and clamp steps. A value
                    // above the limit stays until set 1 is active again and the modifier runs.
                    if (pv.IsReadOnly) {
                        return;
                    }
                    var maxVal = (int)_set1RbNum.Value == (int)Agilent.SA.Measurements.MpdcchPrbNum.PRB6
                        ? 0
                        : 14;
                    foreach (var setVal in ((IEnumViewValue)pv).Values) {
                        setVal.IsVisible = (int)setVal.Value <= maxVal;
                    }
                    if ((int)pv.Value > maxVal) {
                        pv.Value = (Agilent.SA.Measurements.MpdcchRbAssignment)maxVal;
                    }
                }
                , _set1Active, _set1RbNum
                );

            // Scrambling sequence has no range handling here; only read-only follows the set-1
            // flag.
            _set1ScramblingSeq.Modifier = new ValueModifier<ParamValue>(
                 pv => {
                     pv.IsReadOnly = !(bool)_set1Active.Value;
                 }
                 , _set1Active
                 );

            // Same gating for the set-1 transmission type.
            _set1TxType.Modifier = new ValueModifier<ParamValue>(
                 pv => {
                     pv.IsReadOnly = !(bool)_set1Active.Value;
                 }
                 , _set1Active
                 );
        }
		
		/// <summary>
		/// The enum selectors are exposed through IEnumViewValue, the same interface the modifiers
		/// cast to when walking the choices.
		/// </summary>
		internal IEnumViewValue Set0NbIdx { get { return _set0NbIdx; } }
		internal IEnumViewValue Set1NbIdx { get { return _set1NbIdx; } }
		internal IEnumViewValue Set0RbIdx { get { return _set0RbIdx; } }
		internal IEnumViewValue Set1RbIdx { get { return _set1RbIdx; } }
		internal IEnumViewValue Set0RbNum { get { return _set0RbNum; } }
		internal IEnumViewValue Set1RbNum { get { return _set1RbNum; } }
        internal BooleanParamValue Set1Active { get { return _set1Active; } }
        internal IEnumViewValue Set0TxType { get {return _set0TxType;}}
        internal IEnumViewValue Set1TxType {get {return _set1TxType;}}
        /// <summary>
        /// Declared public, but access is still bounded by the internal class.
        /// </summary>
        public NumericParamValue Set0ScramblingSeq { get { return _set0ScramblingSeq; } }
        public NumericParamValue Set1ScramblingSeq { get { return _set1ScramblingSeq; } }
        /// <summary>
        /// Exposes the row-level active flag as its concrete BooleanParamValue type.
        /// </summary>
        internal BooleanParamValue Active { get { return _active; } }
	}
	#endregion
}
