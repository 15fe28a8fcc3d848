/*
 * Code-behind for a WPF user control whose content comes entirely from its XAML, loaded by
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.Cgsm{
	/// <summary>
	/// Interaction logic for CgsmTraceTopLeftGraphAnnotationPanel.xaml
	/// </summary>
	public partial class CgsmTraceTopLeftGraphAnnotationPanel : UserControl{

		//----------------------------------------------------------------------
		public CgsmTraceTopLeftGraphAnnotationPanel(){
			InitializeComponent();
		}
	}
}
