/*
 * An empty view with a default constructor and no added behavior.
 */
using System.Windows;
using System.Windows.Media.Animation;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Fsp
{
	public class FspSettingsPanelView : View
	{
		public FspSettingsPanelView()
		{
		}
	}
}
