using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Obw
{
	/// <summary>
	/// Interaction logic for ObwMetricsView.xaml
	/// </summary>
	/// <seealso cref="Keysight.XFramework.Controls.View" />
	public partial class ObwMetricsView : View
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ObwMetricsView"/> class.
		/// </summary>
		public ObwMetricsView()
		{
			InitializeComponent();
		}
	}
}
