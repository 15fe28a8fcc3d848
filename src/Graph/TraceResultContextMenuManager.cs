using System.Windows;

namespace Xsa.Presentation.Graph
{
	using UI = System.Windows.Controls;

	/// <summary>
	/// Key handling of the context menus that <see cref="SubscribeToKeyEvents"/> subscribes.
	/// </summary>
	static partial class TraceResultContextMenuManager
	{
		/// <summary>
		/// A front panel key pressed while a context menu is shown closes that menu, as a tap does.
		/// </summary>
		private static void OnContextMenuFPKey(object sender, RoutedEventArgs e)
		{
			((UI.ContextMenu)sender).IsOpen = false;
			ActiveContextMenu = null;
		}
	}
}
