using System.Windows.Controls;

namespace Xsa.Presentation.Graph
{
	/// <summary>
	/// Interaction logic for CommonTopLeftGraphAnnotationPanel.xaml
	/// </summary>
	public partial class CommonTopLeftGraphAnnotationPanel : UserControl
	{
		public CommonTopLeftGraphAnnotationPanel()
		{
			// Loads the XAML; the panel has no logic of its own.
			InitializeComponent();
		}
	}
}
