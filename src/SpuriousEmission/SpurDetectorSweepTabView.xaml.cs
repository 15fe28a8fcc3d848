/*
 * Code-behind for the detector and sweep tab view; its constructor only loads the layout defined
 * in XAML.
 */
using Keysight.XFramework.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.SpuriousEmission
{
	/// <summary>
	/// Interaction logic for SpurDetectorSweepTabView.xaml
	/// </summary>
    public partial class SpurDetectorSweepTabView : Keysight.XFramework.Controls.View
	{
		public SpurDetectorSweepTabView()
		{
			this.InitializeComponent();
		}
	}
}
