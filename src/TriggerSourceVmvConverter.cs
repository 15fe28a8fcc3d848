/*
 * Converts between trigger source display names and the view-model values mapped to each source in
 * a supplied dictionary. Parsing compares the text against each source's GUI name, while
 * formatting finds the source that owns a value and prefers a custom label over the GUI name.
 */
using System;
using System.Linq;
using Agilent.SA.Types;
using Agilent.SA.Utils;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;


namespace Xsa.Presentation
{
    internal class TriggerSourceVmvConverter : ValueConverter
    {
        private Dictionary<TriggerSource, ViewModelValue> _triggerSources;
        private IDictionary<object, LabelProvider> _labels;
        
        public TriggerSourceVmvConverter(Dictionary<TriggerSource, ViewModelValue> triggerSources)
        {
            _triggerSources = triggerSources;
        }

        public TriggerSourceVmvConverter(Dictionary<TriggerSource, ViewModelValue> triggerSources, IDictionary<object, LabelProvider> labels)
        {
            this._triggerSources = triggerSources;
            this._labels = labels;
        }

        public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.Invariant, object parameter = null)
        {
            // The text "Level" maps to the Video entry, and the Dictionary indexer throws if there
            // is none.
            if (value.Equals("Level"))
                return _triggerSources[TriggerSource.Video];

            // The first source whose GUI name equals the text wins, in dictionary enumeration
            // order. Text that matches nothing falls back to the Free entry, which also must
            // exist.
            foreach (var ts in _triggerSources)
            {
                var existValue = EnumUtils.GetGuiName(ts.Key);
                if (existValue == value)
                {
                    return ts.Value;
                }
            }

            return _triggerSources[TriggerSource.Free];
        }

        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.Invariant, object parameter = null)
        {
            var vmv = value as ViewModelValue;
            if (vmv != null)
            {
                // Sources are matched by the value's Name, not by reference. With no match,
                // FirstOrDefault yields a default pair, so the key is the enum's zero value.
                var currentTriggerSrc = _triggerSources.FirstOrDefault(item => item.Value != null && item.Value.Name == vmv.Name).Key;
                // A label provider is used only when one exists for the source and has a non-null
                // EnumToLabelFunc; otherwise the GUI name is returned.
                return _labels != null && _labels.ContainsKey(currentTriggerSrc) && _labels[currentTriggerSrc].EnumToLabelFunc != null ? _labels[currentTriggerSrc].EnumToLabelFunc(currentTriggerSrc) : EnumUtils.GetGuiName(currentTriggerSrc);
            }
            return "";
        }
    }
}
