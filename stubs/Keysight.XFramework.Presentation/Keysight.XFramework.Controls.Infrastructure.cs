// <stubgen> Plain stand-in for the host's namespace Keysight.XFramework.Controls.Infrastructure, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.XFramework.Controls.Infrastructure
{
    public enum BlockBase
    {
        ClickEvent = 0,
    }
    public partial class Dimension
    {
        public Dimension() { }
    }
    public partial class UIHelper
    {
        public static int BoundedInterlockedDerement(ref int p0, int p1) => default;
        public static TM0 FindAncestor<TM0>(global::System.Windows.DependencyObject dependencyObject) => default;
        public static TM0 FindVisualParent<TM0>(dynamic p0) => default;
    }
    public partial class XTextBlock : global::System.Windows.Controls.Control
    {
        public XTextBlock() { }
    }
}
