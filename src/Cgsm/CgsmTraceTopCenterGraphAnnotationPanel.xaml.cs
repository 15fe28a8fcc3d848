/*
 * Code-behind for a WPF user control whose content comes entirely from its XAML, loaded by
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.Cgsm{
	/// <summary>
	/// Interaction logic for CgsmTraceTopCenterGraphAnnotationPanel.xaml
	/// </summary>
	public partial class CgsmTraceTopCenterGraphAnnotationPanel : UserControl{

		//----------------------------------------------------------------------
		public CgsmTraceTopCenterGraphAnnotationPanel(){
			InitializeComponent();
		}
	}
}
