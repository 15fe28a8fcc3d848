/*
 * Sets up the Q probe calibration dialog on the shared probe dialog view, installing a Q probe
 * calibrator and Q view data before buttons and calibration instructions are added.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;


namespace Xsa.Presentation
{
	[View(typeof(CalibrateProbeDialogView))]
	internal class CalibrateQProbeDialogViewModel : CalibrateProbeDialogViewModel
	{
		public CalibrateQProbeDialogViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewlocator, ServiceContext serviceContext) : base(viewdata, parent, viewlocator, serviceContext)
		{
			// For a subclass this call is skipped here; the title below is set either way.
			if (GetType() == typeof(CalibrateQProbeDialogViewModel))
			{
				Initialize();
			}
			Name.Value = SoftpanelResources.TitleProbeQ;
		}

		protected void Initialize()
		{
			base.Initialize();
			_probeCalibrator = new BbiqQProbeCalibrator();
			_viewData = new QProbeCalViewData(ServiceContext);
			// Must follow the view data assignment, since it registers values from that object.
			ValueUtils.AddValuesByName(this, _viewData);
			AddButtons();
			AddCalInstructions();
		}
	}
}
