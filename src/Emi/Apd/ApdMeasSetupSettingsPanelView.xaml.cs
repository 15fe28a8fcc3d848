using System.Windows.Controls;

namespace Xsa.Presentation.Emi.Apd
{
	/// <summary>
	/// Interaction logic for ApdMeasSetupSettingsPanelView.xaml
	/// </summary>
	public partial class ApdMeasSetupSettingsPanelView : UserControl
	{
		/// <summary>
		/// Loads the XAML content of the settings panel.
		/// </summary>
		public ApdMeasSetupSettingsPanelView()
		{
			InitializeComponent();
		}
	}
}
