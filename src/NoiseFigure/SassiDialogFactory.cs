/*
 * Creates the noise figure dialogs for one measurement: the three progress boxes and the manual
 * mode message box. The data dictionary, dialog helper and calibration profile are read from the
 * measurement once and passed to each new box, so every box shares the same helper and its cancel
 * flags.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.NoiseFigure
{
    public class SassiDialogFactory : INfDialogFactory
    {
        private readonly IDataDictionary _data;
        private readonly INFDialogHelper _dialogHelper;
        private readonly ServiceContext _serviceContext;

        private INoiseFigureCalProfile _calibration;

        public SassiDialogFactory(IMeasurementEx measurement, ServiceContext serviceContext)
        {
            _data = measurement.DataDictionary;
            _dialogHelper = measurement.GetInterface<INFDialogHelper>();
            _calibration = measurement.GetInterface<INoiseFigureCalProfile>();
            _serviceContext = serviceContext;
        }

        /// <summary>
        /// Each call builds new instances, returned in the order manual mode, calibration, then
        /// OptPreselProgress.
        /// </summary>
        public object[] GetProgressBars()
        {
            ManualModeProgress manualModeBar = new ManualModeProgress(_data, _dialogHelper, _serviceContext);
            CalProgress calProgress = new CalProgress(_data, _calibration, _dialogHelper, _serviceContext);
            OptPreselProgress optPreselProgress = new OptPreselProgress(_dialogHelper, _serviceContext);

            return new object[] { manualModeBar, calProgress, optPreselProgress };
        }

        public INFManualModeMsgBox GetManualModeMsgBox()
        {
            return new SassiManualModeMsgBox(_dialogHelper, _serviceContext);
        }
    }
}
