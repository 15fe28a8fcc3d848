/*
 * Defines three string key constants; each value equals its member name, except Ok's "OK".
 */
namespace Xsa.Presentation
{
    internal class RadioStandardPresetDialogKeys
    {
        public const string Ok = "OK";
        public const string Cancel = "Cancel";
        public const string UnsupportedStandards = "UnsupportedStandards";
    }
}
