using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Obw
{
	/// <summary>
	/// Interaction logic for ObwMeasDisplayView.xaml
	/// </summary>
	public partial class ObwMeasDisplayView : View
	{
		public ObwMeasDisplayView()
		{
			// Loads the markup, which declares no content beyond the view itself.
			this.InitializeComponent();
		}
	}
}
