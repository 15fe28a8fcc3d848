using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
	/// <summary>
	/// Interaction logic for LteUlUserSummaryView.xaml
	/// </summary>
	public partial class LteUlUserSummaryView
	{
		public LteUlUserSummaryView()
		{
			InitializeComponent();
		}
	}
}
