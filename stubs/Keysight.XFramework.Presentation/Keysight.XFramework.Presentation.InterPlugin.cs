// <stubgen> Plain stand-in for the host's namespace Keysight.XFramework.Presentation.InterPlugin, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.XFramework.Presentation.InterPlugin
{
    public partial class WpfInterPluginExtensions
    {
        public WpfInterPluginExtensions() { }
    }
}
