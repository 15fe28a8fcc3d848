/*
 * Code-behind for the noise figure amplitude Y scale view, a BaseAmptView subclass whose
 * constructor only loads the XAML-defined layout through InitializeComponent.
 */
using System.Windows;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;

namespace Xsa.Presentation.NoiseFigure
{
	/// <summary>
	/// Interaction logic for NfigYScaleView.xaml
	/// </summary>
    public partial class NfigAmplitudeYScaleView : BaseAmptView
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public NfigAmplitudeYScaleView()
		{
			this.InitializeComponent();
		}

		#endregion
	}
}
