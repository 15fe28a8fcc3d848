/*
 * Supplies the values for the Settings panel under the BW hard key: the VBW-to-RBW ratio, its mode
 * switch and a read-only RBW/VBW annotation.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.SpotFrequency;
using Keysight.XFramework;
namespace Xsa.Presentation.SpotFrequency {
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Keysight.SA.Data;
    using Agilent.SA.InstInterfaces;

    using SpottedStrings = Agilent.SA.Measurements.SpotFrequency.NameStrings;

    /// <summary>
    /// ViewData for the data in the "Settings" panel on the "BW" hard-key.
    /// </summary>
    internal class SpotFrequencyBwViewData : ViewData
    {
        public SpotFrequencyBwViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            var keyMap = info.KeyMap;
            // With no key map, or an empty one, the constructor returns before adding any values,
            // which leaves this view data without entries.
            if (keyMap == null || keyMap.Count == 0)
            {
                return;
            }
            var vbwRbwRatio = new NumericParamValue(Data, NameStrings.VbwRbwRatio, keyMap, true)
            {
                LabelFunc = SoftpanelResources.Methods.VbwRbwRatio2
            };
            AddValue(vbwRbwRatio);
            AddValue(new BooleanParamValue(Data, NameStrings.VbwRbwRatioMode, keyMap, BoolLabelType.RbwVbw));
            // The computed string depends on the Rbw and Vbw parameters. It is rebuilt by putting
            // both parameters' formatted values into the read-back resource text.
            AddValue(new ComputedValue<string>(Data, RBW_VBW_ANNOTATION, true, SpottedStrings.Rbw, SpottedStrings.Vbw)
            {
                GetFunction = () =>
                {
                    var rbw = Data.SafeGet<IFrequencyParameter>(SpottedStrings.Rbw).FormattedValue;
                    var vbw = Data.SafeGet<IFrequencyParameter>(SpottedStrings.Vbw).FormattedValue;
                    return string.Format(SoftpanelResources.RbwVbwReadBack, rbw, vbw);
                }
            });                  
        }
        
        /// <summary>
        /// Names the computed annotation so it can be looked up by this key.
        /// </summary>
        public const string RBW_VBW_ANNOTATION = "RbwVbwAnnotation";
    }
}
