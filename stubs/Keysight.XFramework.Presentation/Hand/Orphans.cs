// Hand-written plain stand-ins (part Orphans): members the project's calls need that the generated stand-ins lack.
namespace Keysight.XFramework.Presentation
{
    /// <summary>
    /// ISynchronizedSADisplay.UpdateLeftColorBarColors takes the project's own palette entries
    /// (Xsa.Presentation.BaseColor.Color), which a stand-in cannot name, and its implementer
    /// (SweptResultViewModel) holds one overload per color kind. As an interface member it would
    /// need an object[] overload there, so it stands here as an extension that calls the display's
    /// own overload for the colors given.
    /// </summary>
    public static class SynchronizedSADisplayExtensions
    {
        /// <summary>Updates the colors on the display's left color bar.</summary>
        public static void UpdateLeftColorBarColors(this ISynchronizedSADisplay display, object[] userColors)
        {
            ((dynamic)display).UpdateLeftColorBarColors((dynamic)userColors);
        }
    }
}
