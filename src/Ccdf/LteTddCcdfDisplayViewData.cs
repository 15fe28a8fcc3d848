/*
 * Extends the display view data for LTE TDD CCDF with one optional boolean parameter for the slot
 * view state, added after the base parameters.
 */
namespace Xsa.Presentation.Ccdf {
    using System;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.Ccdf;
    using Keysight.XFramework.Common;

    /// <summary>
    /// CCDF Lte Tdd DisplayViewData
    /// </summary>
    internal class LteTddCcdfDisplayViewData : DisplayViewData {
        #region Constructors
        /// <summary>
        /// constructor for LteTddCcdfDisplayViewData
        /// </summary>
        /// <param name="meas">IMeasurementEx</param>
        /// <param name="info">ValuesInfo</param>
        /// <param name="serviceContext">ServiceContext</param>
        public LteTddCcdfDisplayViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext) {
        }
        #endregion

        /// <summary>
        /// override method AddParameters
        /// </summary>
        protected override void AddParameters() {
            base.AddParameters();

            // Null is checked before Count so a missing key map is not dereferenced. With no key
            // map there is nothing to resolve, so only the base parameters remain.
            if (this.ValuesInfo.KeyMap == null || this.ValuesInfo.KeyMap.Count == 0) {
                return;
            }

            // The order of the && matters: the KeyMap indexer is read only after ContainsKey
            // succeeds. The value is added only when the measurement data holds the mapped name.
            if (this.ValuesInfo.KeyMap.ContainsKey(NameStrings.SlotViewState) && this.Data.Contains(this.ValuesInfo.KeyMap[NameStrings.SlotViewState])) {
                // The default label comes from SoftpanelResources.Methods.SlotView, and a
                // LabelFuncs entry for the same key takes precedence over it.
                var labelFunc = new Func<String>(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SlotView);
                if (this.ValuesInfo.LabelFuncs.ContainsKey(NameStrings.SlotViewState)) {
                    labelFunc = this.ValuesInfo.LabelFuncs[NameStrings.SlotViewState];
                }

                this.AddValue(new BooleanParamValue(this.Data, NameStrings.SlotViewState, this.ValuesInfo.KeyMap,  BoolLabelType.None) {
                    InitLabelType = BoolLabelType.Condition,
                    LabelFunc = labelFunc,
                });
            }
        }
    }
}
