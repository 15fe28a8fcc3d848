using Keysight.XFramework.Controls;

namespace Xsa.Presentation.Evm
{
	/// <summary>
	/// Interaction logic for LtePuschView.xaml
	/// </summary>
	public partial class LtePuschView
	{
		public LtePuschView()
		{
			InitializeComponent();
		}
	}
}
