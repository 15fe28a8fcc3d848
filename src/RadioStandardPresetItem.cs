/*
 * Represents a preset entry whose display and annotation names come from optional delegates, each
 * falling back to an empty string when unset, with a no-op Apply hook.
 */
using System;

namespace Xsa.Presentation
{
    public class RadioStandardPresetItem
    {
        public string DisplayName => DisplayNameFunc != null ? DisplayNameFunc() : string.Empty;
        internal Func<string> DisplayNameFunc { get; set; }
        public string AnnotName => AnnotNameFunc != null ? AnnotNameFunc() : string.Empty;
        internal Func<string> AnnotNameFunc { get; set; }
        internal virtual void Apply() { }
        public override string ToString()
        {
            // Wraps the display name in braces, so a display name of Wide gives "{Wide}" and an
            // unset delegate gives "{}".
            return $"{{{DisplayName}}}";
        }
    }
}
