using System.Windows;

namespace Xsa.Presentation.Graph
{
	using Keysight.XFramework.Presentation;
	using UI = System.Windows.Controls;

	/// <summary>
	/// Manages context menu presentation for trace result screens.
	/// </summary>
	static partial class TraceResultContextMenuManager
	{
		private static UIElement _gestureRootElement;

		/// <summary>
		/// Gets or sets the current root gesture subscribing element.
		/// 
		/// Subscribing to single tap while the context menu is active 
		/// </summary>
		public static UIElement GestureRootElement
		{
			get
			{
				return _gestureRootElement;
			}
			set
			{
				if (_gestureRootElement != value)
				{
					// A fresh delegate works for removal because delegates compare equal by target
					// and method, so removing with a new instance still detaches the handler added
					// earlier.
					var handler = new TouchPositionRoutedEventHandler(GestureRootElement_PreviewSingleTap);
					if (_gestureRootElement != null)
					{
						// The handler is detached from the old root before switching, so no
						// earlier root keeps closing menus.
						_gestureRootElement.RemoveHandler(XGestureRoutedEvents.PreviewSingleTapEvent, handler);
					}
					_gestureRootElement = value;
					if (_gestureRootElement != null)
					{
						_gestureRootElement.AddHandler(XGestureRoutedEvents.PreviewSingleTapEvent, handler);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the active context menu that is currently being displayed.
		/// 
		/// When this is not null and a single tap is detected, it will be closed.
		/// </summary>
		public static UI.ContextMenu ActiveContextMenu { get; set; }


		private static void GestureRootElement_PreviewSingleTap(object sender, TouchPositionRoutedEventArgs e)
		{
			// A tap closes the menu only while one is recorded, and clearing it afterwards means
			// later taps do nothing until a new menu is opened.
			if (GestureRootElement != null && ActiveContextMenu != null)
			{
				ActiveContextMenu.IsOpen = false;
				ActiveContextMenu = null;
			}
		}

		/// <summary>
		/// Subscribes to key events on a context menu
		/// </summary>
		public static void SubscribeToKeyEvents(UI.ContextMenu contextMenu)
		{
			// OnContextMenuFPKey is declared in another part of this partial class.
			contextMenu.AddHandler(FrontPanelEvents.FrontPanelKeyPress, new FrontPanelKeyPressEventHandler(OnContextMenuFPKey));
		}
	}
}
