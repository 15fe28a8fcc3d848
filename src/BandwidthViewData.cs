/*
 * Builds the list of bandwidth display values for a measurement, such as RBW, VBW, their ratios
 * and modes, scan ranges, channel filter and RBW filter settings. Each value is added only when
 * its item is found, either through ValuesInfo.KeyMap via a MappedParameter or directly in Data.
 * AddParameters runs the checks in a fixed order and calls the helper methods partway through and
 * at the end, so values reach AddValue in that order. Optional labels, modifiers, converters and
 * enum lists come from the ValuesInfo lookups, keyed by the same item name.
 */
using System;
using System.Collections.Generic;

using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;

using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    class BandwidthViewData : ViewData
    {
        /// <summary>
        /// Only the presence of this key in ValuesInfo.MiscItems is tested, never its value; when
        /// present, RbwMode is shown with Sense/Manual labels instead of On/Off with a visibility
        /// rule.
        /// </summary>
        public const string UseSenseManualForRBWAuto = "UseSenseManual";

        public BandwidthViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Only the exact type runs AddParameters here, so the virtual call never reaches an
            // override before a derived constructor has run; a derived type gets no values from
            // this constructor and has to add them itself.
            if (GetType() == typeof(BandwidthViewData))
            {
                AddParameters();
            }
        }

        protected virtual void AddParameters()
        {
            var keyMap = ValuesInfo.KeyMap;
            // A null or empty key map adds nothing at all; the helpers repeat this check because
            // they can also be reached on their own.
            if (keyMap == null || keyMap.Count == 0)
            {
                return;
            }

            // mp answers ItemExists by resolving the item name through keyMap, unlike the
            // Data.Contains checks below, which use the raw name.
            var mp = new MappedParameter(Data, keyMap);

            // InformationBw
            var freqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

            if (mp.ItemExists("InformationBw"))
            {
                var quantity1 = new NumericParamValue(Data, "InformationBw", keyMap, hasDependents: true);
                quantity1.LabelFunc = SoftpanelResources.Methods.InfoBw;
                quantity1.Units = freqUnits;
                AddValue(quantity1);
            }

            // Power vs time
            if (mp.ItemExists("PVT_InfoBw"))
            {
                var quantity1 = new NumericParamValue(Data, "PVT_InfoBw", keyMap, hasDependents: true);
                quantity1.LabelFunc = SoftpanelResources.Methods.InfoBw;
                quantity1.Units = freqUnits;
                AddValue(quantity1);
            }

            if (mp.ItemExists("PvT_IbwAutoMan"))
            {
                AddValue(new BooleanParamValue(Data, "PvT_IbwAutoMan", keyMap, BoolLabelType.Format)
                {
                    InitLabelType = BoolLabelType.OnOff
                });
            }

            // AF Channel Bw
            if (Data.Contains("ChannelBW"))
            {
                // These AF items are built without keyMap, so "ChannelBW", "AFResBW" and
                // "AFResBWAuto" are looked up in Data under those exact names.
                var quantity = new NumericParamValue(Data, "ChannelBW", hasDependents: true);
                quantity.LabelFunc = SoftpanelResources.Methods.ChannelBW;
                quantity.Units = freqUnits;
                AddValue(quantity);
            }

            // AF Resolution Bw
            if (Data.Contains("AFResBW"))
            {
                var quantity = new NumericParamValue(Data, "AFResBW", hasDependents: true);
                quantity.LabelFunc = SoftpanelResources.Methods.AFResBW;
                quantity.Units = freqUnits;
                AddValue(quantity);
            }

            // AF Resolution Bw Auto
            if (Data.Contains("AFResBWAuto"))
            {
                var boolValue = new BooleanParamValue(Data, "AFResBWAuto", BoolLabelType.Format);
                boolValue.InitLabelType = BoolLabelType.OnOff;
                boolValue.LabelFunc = SoftpanelResources.Methods.AFResBW;
                AddValue(boolValue);
            }

            // Channel filter
            AddChannelFilterParameters(keyMap, mp, freqUnits);

            // Rbw
            if (mp.ItemExists("Rbw"))
            {
                Func<string> rbwFunc = SoftpanelResources.Methods.ResBw;
                // The default ResBw label is replaced when ValuesInfo supplies its own label
                // function for "Rbw".
                if (ValuesInfo.LabelFuncs.ContainsKey("Rbw"))
                {
                    rbwFunc = ValuesInfo.LabelFuncs["Rbw"];
                }

                ValueModifier<ParamValue> rbwModifier = null;
                if (ValuesInfo.MiscItems.ContainsKey("Rbw"))
                {
                    // A direct cast: a MiscItems entry for "Rbw" that is not a
                    // ValueModifier<ParamValue> throws InvalidCastException instead of being
                    // ignored.
                    rbwModifier = (ValueModifier<ParamValue>)ValuesInfo.MiscItems["Rbw"];
                }
                AddValue(new NumericParamValue(Data, "Rbw",
                                               keyMap, hasDependents: true)
                {
                    LabelFunc = rbwFunc,
                    Units = freqUnits,
                    Modifier = rbwModifier,
                });
            }

            // Rbw Mode
            AddRbwModeParameter(mp);

            // RbwScan
            if (mp.ItemExists("Current Scan Range"))
            {
                var currentScanRange = Data.SafeGetIfExists<IIntParameter>(ValuesInfo.KeyMap["Current Scan Range"]);
                // The text is built by GetFunction from currentScanRange.Value each time it is
                // read; with a value of 2 it shows the CurrentScanRange text, a line break, then
                // the Range text followed by "2".
                AddValue(new ComputedValue<string>(Data,
                    "Current Scan Range",
                    hasDependents: true,
                    dependents: currentScanRange)
                {
                    GetFunction = () => string.Format("{0}:\n{1} {2}",
                                SoftpanelResources.CurrentScanRange,
                                SoftpanelResources.Range,
                                currentScanRange.Value)
                });
            }

            if (mp.ItemExists("RbwScan"))
            {
                Func<string> labelFunc = SoftpanelResources.Methods.ResBwScan;
                // The scan range value is 1-based, and the array slot is the value minus 1. For
                // example, range 3 edits element 2; the modifier moves the value to the range
                // selected later.
                var currentScanRange = Data.SafeGetIfExists<IIntParameter>(ValuesInfo.KeyMap["Current Scan Range"]);
                IParameterArray resBws = Data.SafeGet<IFrequencyParameterArray>(ValuesInfo.KeyMap["RbwScan"]);
                // The index argument only sets the starting slot from the value at construction
                // time.
                AddValue(new NumericParamValue(resBws, currentScanRange.Value - 1, "RbwScan", hasDependents: true)
                    {
                        LabelFunc = labelFunc,
                        Units = freqUnits,
                        Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = currentScanRange.Value - 1, currentScanRange)
                    });
            }

            if (mp.ItemExists("RbwScanMode"))
            {
                // scanBw reads the same "Current Scan Range" parameter as the RbwScan block, so
                // both array values always point at the same slot.
                var scanBw = Data.SafeGetIfExists<IIntParameter>(ValuesInfo.KeyMap["Current Scan Range"]);
                // Uses the same 1-based to 0-based mapping as RbwScan, so the scan mode follows
                // the current scan range.
                var boolValue = new BooleanParamValue(Data.SafeGet<IBooleanParameterArray>(ValuesInfo.KeyMap["RbwScanMode"]),
                                       scanBw.Value - 1,
                                       "RbwScanMode",
                                       BoolLabelType.Format);
                boolValue.InitLabelType = BoolLabelType.OnOff;
                boolValue.LabelFunc = SoftpanelResources.Methods.ResBwScan;
                boolValue.Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = scanBw.Value - 1, scanBw);
                AddValue(boolValue);
            }

            // RbwSpec
            if (mp.ItemExists("RbwSpectrum"))
            {
                var quantity1 = new NumericParamValue(Data, "RbwSpectrum", keyMap, hasDependents: true);
                quantity1.LabelFunc = SoftpanelResources.Methods.SpectrumRBW;
                quantity1.Units = freqUnits;
                AddValue(quantity1);
            }

            // Vbw
            if (mp.ItemExists("Vbw"))
            {
                // The modifier stays null when MiscItems has no "Vbw" entry; as with Rbw, a
                // present entry must be a ValueModifier<ParamValue> or the cast throws.
                ValueModifier<ParamValue> vbbModifier = null;
                if (ValuesInfo.MiscItems.ContainsKey("Vbw"))
                {
                    vbbModifier = (ValueModifier<ParamValue>)ValuesInfo.MiscItems["Vbw"];
                }
                var quantity = new NumericParamValue(Data, "Vbw", keyMap, hasDependents: true);
                quantity.LabelFunc = SoftpanelResources.Methods.VideoBw;
                quantity.Units = freqUnits;
                quantity.Modifier = vbbModifier;
                AddValue(quantity);
            }

            if (mp.ItemExists("VbwMode"))
            {
                var boolValue = new BooleanParamValue(Data, "VbwMode", keyMap, BoolLabelType.Format);
                boolValue.InitLabelType = BoolLabelType.OnOff;
                boolValue.LabelFunc = SoftpanelResources.Methods.VideoBw;
                AddValue(boolValue);
            }

            if (mp.ItemExists("VbwRbwRatio"))
            {
                ValueModifier<ParamValue> vbbModifier = null;
                if (ValuesInfo.MiscItems.ContainsKey("VbwRbwRatio"))
                {
                    vbbModifier = (ValueModifier<ParamValue>)ValuesInfo.MiscItems["VbwRbwRatio"];
                }
                // No Units are assigned here, unlike the bandwidth values, so the ratio is shown
                // as a plain number.
                var quantity = new NumericParamValue(Data, "VbwRbwRatio", keyMap, hasDependents: true);
                quantity.LabelFunc = SoftpanelResources.Methods.VbwRbwRatio2;
                quantity.Modifier = vbbModifier;
                AddValue(quantity);
            }

            if (mp.ItemExists("VbwRbwRatioMode"))
            {
                // The label type is OnOff from the start, rather than Format with InitLabelType
                // set afterwards as in the other mode values.
                AddValue(new BooleanParamValue(Data, "VbwRbwRatioMode", keyMap, BoolLabelType.OnOff));
            }

            if (mp.ItemExists("SpanRbwRatio"))
            {
                var quantity = new NumericParamValue(Data, "SpanRbwRatio", keyMap, hasDependents: true);
                quantity.LabelFunc = SoftpanelResources.Methods.SpanRbwRatio1;
                AddValue(quantity);
            }

            if (mp.ItemExists("SpanRbwRatioMode"))
            {
                AddValue(new BooleanParamValue(Data, "SpanRbwRatioMode", keyMap, BoolLabelType.OnOff));
            }

            if (mp.ItemExists("DigitalIfBw"))
            {
                var quantity = new NumericParamValue(Data, "DigitalIfBw", keyMap, hasDependents: true);
                quantity.LabelFunc = SoftpanelResources.Methods.DigitalIFBw;
                quantity.Units = freqUnits;
                AddValue(quantity);
            }

            // Both checks are needed because the two-argument constructor below reads
            // "WideBandwidth" straight from Data, while ItemExists only checks the key map.
            if (mp.ItemExists("WideBandwidth") && Data.Contains("WideBandwidth"))
            {
                var quantity = new BooleanParamValue(Data, "WideBandwidth");
                quantity.LabelFunc = SoftpanelResources.Methods.WideBandwidth;
                quantity.InitLabelType = BoolLabelType.Text;
                AddValue(quantity);
            }

            // Filter type and then RBW filter bandwidth are added last, after every other value.
            AddFilterTypeParameter(mp);

            AddRbwFilterBwParameter(mp);
        }

        /// <summary>
        /// Adds the RBW filter bandwidth enum only when EnumTypes has "RbwFilterBw", a list or
        /// dictionary of choices exists for it, and the item is in the key map; any failed check
        /// adds nothing.
        /// </summary>
        private void AddRbwFilterBwParameter(MappedParameter mp)
        {
            var keyMap = ValuesInfo.KeyMap;
            if (keyMap == null || keyMap.Count == 0)
            {
                return;
            }

            if (!ValuesInfo.EnumTypes.ContainsKey("RbwFilterBw"))
            {
                return;
            }

            if (!ValuesInfo.EnumTypeLists.ContainsKey("RbwFilterBw")
                && !ValuesInfo.EnumTypeDictionary.ContainsKey("RbwFilterBw"))
            {
                return;
            }

            if (!mp.ItemExists("RbwFilterBw"))
            {
                return;
            }

            ValueModifier<ParamValue> rbwFilterBwModifier = null;
            ValueConverter rbwFilterBwConverter = null;
            if (ValuesInfo.MiscItems.ContainsKey("RbwFilterBw"))
            {
                // The MiscItems entry is read with "as": a ValueModifier becomes the modifier,
                // otherwise a ValueConverter becomes the converter, and any other type leaves both
                // null without throwing.
                rbwFilterBwModifier = ValuesInfo.MiscItems["RbwFilterBw"] as ValueModifier<ParamValue>;
                if (rbwFilterBwModifier == null)
                {
                    rbwFilterBwConverter = ValuesInfo.MiscItems["RbwFilterBw"] as ValueConverter;
                }
            }

            EnumParamValue quantity;
            // When both a list and a dictionary exist, the list wins.
            if (ValuesInfo.EnumTypeLists.ContainsKey("RbwFilterBw"))
            {
                var enumList = ValuesInfo.EnumTypeLists["RbwFilterBw"];
                quantity = new EnumParamValue(Data, "RbwFilterBw", enumList, keyMap);
            }
            else
            {
                var enumListKvp = ValuesInfo.EnumTypeDictionary["RbwFilterBw"];
                quantity = new EnumParamValue(Data, "RbwFilterBw", enumListKvp, keyMap);
            }
            quantity.LabelFunc = SoftpanelResources.Methods.RbwFilterBW;
            // The message is fetched from resources each time the function is called, not when the
            // value is built.
            quantity.DisabledMessageFunc = () => { return ApplicationResourceHelper.GetMessage(Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.IDS_STR_FLT_BW_1MHZ_NOT_AVAILABLE); };
            quantity.Modifier = rbwFilterBwModifier;

            // The converter is set only when one was supplied, so otherwise the EnumParamValue
            // keeps whatever converter it was built with.
            if (rbwFilterBwConverter != null)
            {
                quantity.Converter = rbwFilterBwConverter;
            }

            AddValue(quantity);
        }

        /// <summary>
        /// Adds the RBW filter type enum only when EnumTypes and EnumTypeLists both hold
        /// "RbwFilterType" and the key map has the item.
        /// </summary>
        private void AddFilterTypeParameter(MappedParameter mp)
        {
            var keyMap = ValuesInfo.KeyMap;
            if (keyMap == null || keyMap.Count == 0)
            {
                return;
            }

            if (ValuesInfo.EnumTypes.ContainsKey("RbwFilterType") && ValuesInfo.EnumTypeLists.ContainsKey("RbwFilterType"))
            {
                var enumList = ValuesInfo.EnumTypeLists["RbwFilterType"];

                if (mp.ItemExists("RbwFilterType"))
                {
                    EnumParamValue quantity;
                    // Here the dictionary takes precedence over the list, the opposite order to
                    // AddRbwFilterBwParameter.
                    if (ValuesInfo.EnumTypeDictionary.ContainsKey("RbwFilterType"))
                    {
                        var enumListKvp = new Dictionary<object, LabelProvider>();
                        enumListKvp = ValuesInfo.EnumTypeDictionary["RbwFilterType"];
                        quantity = new EnumParamValue(Data, "RbwFilterType", enumListKvp, keyMap);
                    }
                    else
                    {
                        quantity = new EnumParamValue(Data, "RbwFilterType", enumList, keyMap);
                    }

                    if (ValuesInfo.LabelFuncs.ContainsKey("RbwFilterType"))
                    {
                        quantity.LabelFunc = ValuesInfo.LabelFuncs["RbwFilterType"];
                    }
                    else
                    {
                        quantity.LabelFunc = SoftpanelResources.Methods.RbwFilterType;
                    }

                    if (ValuesInfo.MiscItems.ContainsKey("RbwFilterType"))
                    {
                        quantity.Modifier = (ValueModifier<ParamValue>)ValuesInfo.MiscItems["RbwFilterType"];
                    }

                    // An exact type comparison, so a measurement that derives from GPSAMeasurement
                    // does not get the RbwShape converter.
                    if (Measurement.GetType() == typeof(GPSAMeasurement))
                    {
                        quantity.Converter = (ValueConverter)EnumConverter.GetConverter(typeof(RbwShape));
                    }

                    AddValue(quantity);
                }
            }
        }

        /// <summary>
        /// Protected so derived view data can add the RBW mode value in its own parameter list.
        /// </summary>
        protected void AddRbwModeParameter(MappedParameter mp)
        {
            var keyMap = ValuesInfo.KeyMap;
            if (keyMap == null || keyMap.Count == 0)
            {
                return;
            }

            if (mp.ItemExists("RbwMode"))
            {
                if (!ValuesInfo.MiscItems.ContainsKey(UseSenseManualForRBWAuto))
                { 
                    // Either parameter may be null; ShouldRbwModeBeVisible treats a null zero-span
                    // flag as visible and a null EMC standard as hidden while zero span is on.
                    var zeroSpanOn = Data.SafeGetIfExists<IBooleanParameter>("ZeroSpanBoolean");
                    var emcStandard = Data.SafeGetIfExists<IEnumParameter>(Agilent.SA.Names.EmcStandard);

                    var boolValue = new BooleanParamValue(Data, "RbwMode", keyMap, BoolLabelType.Format);
                    boolValue.InitLabelType = BoolLabelType.OnOff;
                    boolValue.LabelFunc = SoftpanelResources.Methods.ResBw;
                    boolValue.IsVisible = ShouldRbwModeBeVisible(zeroSpanOn, emcStandard);
                    // The modifier is tied to both parameters, so visibility is worked out again
                    // from their current values, not only the starting ones.
                    boolValue.Modifier = new ValueModifier<ParamValue>((pv) =>
                        {
                            pv.IsVisible = ShouldRbwModeBeVisible(zeroSpanOn, emcStandard);
                        }, zeroSpanOn, emcStandard);

                    AddValue(boolValue);
                    // Returning here keeps the Sense/Manual layout below for models that set
                    // UseSenseManualForRBWAuto in MiscItems.
                    return;
                }

                // Special per-model change:
                // Change the model to display a sense/manual setting with a manual value
                var mode = new BooleanParamValue(Data, "RbwMode", keyMap, BoolLabelType.Format);
                // In this layout true is shown as Sense and false as Manual, with no visibility
                // rule attached.
                mode.LabelFunc = SoftpanelResources.Methods.ResBw;
                mode.TrueLabelFunc = SoftpanelResources.Methods.Sense;
                mode.FalseLabelFunc = SoftpanelResources.Methods.Manual;
                AddValue(mode);
            }
        }

        /// <summary>
        /// Visible when zero span is absent or off; with zero span on, visible only if an EMC
        /// standard parameter exists and is not CISPR. For example, zero span on with emcStandard
        /// null gives false, and zero span off gives true whatever the standard.
        /// </summary>
        static bool ShouldRbwModeBeVisible(IBooleanParameter zeroSpanOn, IEnumParameter emcStandard)
        {
            bool isVisible = zeroSpanOn == null || 
                    !zeroSpanOn.Value || 
                    (!((emcStandard != null) && emcStandard.Value.Equals(EmcStandard.CISPR)) &&
                     (emcStandard != null));

            return isVisible;
        }

        private void AddChannelFilterParameters(IDictionary<string, string> keyMap, MappedParameter mp, Units freqUnits)
        {
            // When the channel filter is not available, none of the three channel filter values is
            // added, even if the key map has them.
            if (!IFPathStateHelpers.IsChannelFilterAvailable)
            {
                return;
            }

            var filterExists = mp.ItemExists("ChannelFilterBw");
            if (filterExists)
            {
                var quantity = new NumericParamValue(Data, "ChannelFilterBw", keyMap, hasDependents: true);
                quantity.LabelFunc = SoftpanelResources.Methods.FilterBandwidth;
                quantity.Units = freqUnits;
                AddValue(quantity);
            }

            if (mp.ItemExists("ChannelfilterBwMode"))
            {
                AddValue(new BooleanParamValue(Data, "ChannelfilterBwMode", keyMap, BoolLabelType.OnOff));
            }

            if (mp.ItemExists("FilterAlpha"))
            {
                var quantity = new NumericParamValue(Data, "FilterAlpha", keyMap, hasDependents: true);
                quantity.LabelFunc = SoftpanelResources.Methods.FilterAlpha;
                // Filter alpha is shown without units, unlike the filter bandwidth above.
                quantity.Units = Units.NoUnits;
                AddValue(quantity);
            }
        }
    }
}
