/*
 * Registers the settings for MSR intermodulation interference on the base ViewData. These are a
 * boolean for whether interference power is present, shown with On/Off labels, two numeric values
 * in frequency units for the offset from the edge and the span, and two enum values for the offset
 * side and the non-contiguous region. Each enum value is given a map from enum member to label
 * provider.
 */
using System;
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace  Xsa.Presentation
{
    internal class MsrIntermodViewData : ViewData
    {
        public MsrIntermodViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) :base(meas, info, serviceContext)
        {
            BooleanParamValue boolParamValue = new BooleanParamValue(Data, "InterferencePwrPresent");
            boolParamValue.InitLabelType = BoolLabelType.OnOff;
            boolParamValue.LabelFunc = SoftpanelResources.Methods.InterferencePwrPresent;
            AddValue(boolParamValue);

            AddNumericValue("InterferenceFreqOffset", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.FrequencyOffsetFromEdge);
            AddNumericValue("InterferenceSpan", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.Span);

            // Maps the Positive and Negative offset sides to their long labels for the
            // InterferenceOffsetSide value below.
            Dictionary<object, LabelProvider> interfOffsetmap = new Dictionary<object, LabelProvider>
            {
                { InterferenceOffsetSide.Positive, new LabelProvider(SoftpanelResources.Methods.PositiveLong)},
                { InterferenceOffsetSide.Negative, new LabelProvider(SoftpanelResources.Methods.NegativeLong)}
            };

            // Inner and Outer labels for the InterferenceRegion value below.
            Dictionary<object, LabelProvider> interfRegionmap = new Dictionary<object, LabelProvider>
            {
                { InterferenceRegionType.Inner, new LabelProvider(SoftpanelResources.Methods.Inner)},
                { InterferenceRegionType.Outer, new LabelProvider(SoftpanelResources.Methods.Outer)}
            };
            EnumParamValue value = new EnumParamValue(Data, "InterferenceOffsetSide", interfOffsetmap);
            value.LabelFunc = SoftpanelResources.Methods.OffsetSide;
            AddValue(value);

            EnumParamValue enumParamValue = new EnumParamValue(Data, "InterferenceRegion", interfRegionmap);
            enumParamValue.LabelFunc = SoftpanelResources.Methods.NonContiguousInterfereRegion;
            AddValue(enumParamValue);
        }
    }
}
