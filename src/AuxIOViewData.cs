/*
 * Registers eight boolean parameter values for a measurement view, indexed 0 through 7, all bound
 * to the same Data object from the base class. The base constructor runs first with the
 * measurement, value info and service context, and then each value is added in index order.
 */
using System;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// Adds nothing beyond its constructor; everything else comes from ViewData.
    /// </summary>
    internal class AuxIOViewData : ViewData
    {
        /// <summary>
        /// Each value gets a name string that carries its index, plus a label function that fills
        /// the same index into the DataRegFormat resource string. The lambda runs each time the
        /// label is requested, so the resource text is read at that point rather than at
        /// construction.
        /// </summary>
        public AuxIOViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // Data Device
            this.AddValue(new BooleanParamValue(this.Data, "LISN Data 0", null, BoolLabelType.Default)
            {
                InitLabelType = BoolLabelType.Selected,
                LabelFunc = () => String.Format(SoftpanelResources.Methods.DataRegFormat(), 0),
            });
            // Index 1 follows the same pattern: the name "LISN Data 1" and the 1 passed to
            // String.Format are kept in step.
            this.AddValue(new BooleanParamValue(this.Data, "LISN Data 1", null, BoolLabelType.Default)
            {
                InitLabelType = BoolLabelType.Selected,
                LabelFunc = () => String.Format(SoftpanelResources.Methods.DataRegFormat(), 1),
            });
            this.AddValue(new BooleanParamValue(this.Data, "LISN Data 2", null, BoolLabelType.Default)
            {
                InitLabelType = BoolLabelType.Selected,
                LabelFunc = () => String.Format(SoftpanelResources.Methods.DataRegFormat(), 2),
            });
            this.AddValue(new BooleanParamValue(this.Data, "LISN Data 3", null, BoolLabelType.Default)
            {
                InitLabelType = BoolLabelType.Selected,
                LabelFunc = () => String.Format(SoftpanelResources.Methods.DataRegFormat(), 3),
            });
            this.AddValue(new BooleanParamValue(this.Data, "LISN Data 4", null, BoolLabelType.Default)
            {
                InitLabelType = BoolLabelType.Selected,
                LabelFunc = () => String.Format(SoftpanelResources.Methods.DataRegFormat(), 4),
            });
            this.AddValue(new BooleanParamValue(this.Data, "LISN Data 5", null, BoolLabelType.Default)
            {
                InitLabelType = BoolLabelType.Selected,
                LabelFunc = () => String.Format(SoftpanelResources.Methods.DataRegFormat(), 5),
            });
            this.AddValue(new BooleanParamValue(this.Data, "LISN Data 6", null, BoolLabelType.Default)
            {
                InitLabelType = BoolLabelType.Selected,
                LabelFunc = () => String.Format(SoftpanelResources.Methods.DataRegFormat(), 6),
            });
            // Index 7 is the last of the eight, added after indices 0 through 6.
            this.AddValue(new BooleanParamValue(this.Data, "LISN Data 7", null, BoolLabelType.Default)
            {
                InitLabelType = BoolLabelType.Selected,
                LabelFunc = () => String.Format(SoftpanelResources.Methods.DataRegFormat(), 7),
            });
        }
    }
}
