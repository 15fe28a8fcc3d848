using Keysight.XFramework.Controls;


namespace Xsa.Presentation.Evm
{
	/// <summary>
	/// Interaction logic for LteUlRbDetectView.xaml
	/// </summary>
	public partial class LteUlRbDetectView
	{
		public LteUlRbDetectView()
		{
			InitializeComponent();
		}
	}
}
