/*
 * Holds a pair of keys: one for a dictionary entry and one for a label.
 */
namespace Xsa.Presentation
{
    public class KeyLabel
    {
        public KeyLabel(string dictKey, string labelKey)
        {
            DictionaryKey = dictKey;
            LabelKey = labelKey;
        }
        public string DictionaryKey { get; set; }
        public string LabelKey { get; set; }
    }
}
