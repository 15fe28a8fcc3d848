/*
 * Supplies the Q-channel calibrator and view data to the shared probe calibration page, then adds
 * its buttons and instruction strings. Initialize runs only for this exact type, and the fixed
 * title is replaced per port whenever activation calls UpdateImageAndStrings.
 */
using Agilent.SA.Instrument.Shared.Utils;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(CalibrateProbeDialogView))]
    internal partial class CalibrateQProbeDialogViewModel : CalibrateProbeDialogViewModel
    {
        public CalibrateQProbeDialogViewModel(IViewDataEx viewdata, IViewModel parent, Locator viewlocator, ServiceContext serviceContext)
            : base(viewdata, parent, viewlocator, serviceContext)
        {
            if (GetType() == typeof(CalibrateQProbeDialogViewModel))
            {
                Initialize();
            }
            Name.Value = SoftpanelResources.TitleProbeQ;
        }

        /// <summary>
        /// Do the work of adding our values and calibrator
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            _probeCalibrator = new BbiqQProbeCalibrator();
            _viewData = new QProbeCalViewData(ServiceContext);
            ValueUtils.AddValuesByName(this, _viewData);

            // Calibrator and view data are assigned first because the Back and Next actions and
            // later page refreshes use them; AddButtons also picks the Q adapter page by this
            // type.
            AddButtons();

            AddCalInstructions();
        }
    }
}
