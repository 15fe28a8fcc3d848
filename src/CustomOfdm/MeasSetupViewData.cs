/*
 * Groups the four sections of the custom OFDM measurement setup into one view data object. The
 * constructor builds the component-carrier, settings, measurement-time and demodulation view data
 * from the same measurement, values info and service context. It then adds them to
 * ViewDataCollection in that order. The properties expose each child through the ViewData base
 * type.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation.CustomOfdm
{
    public class MeasSetupViewData : ViewData
    {
        #region Private Members

        private ComponentCarrierViewData _ccViewData;
        private CustomOfdmMeasSetupSettingsViewData _settingsViewData;
        private MeasTimeViewData _measTimeViewData;
        private DemodSettingsViewData _demodViewData;

        #endregion

        #region Public Properties
        public ViewData CcViewData
        {
            get { return _ccViewData; }
        }

        public ViewData SettingsViewData
        {
            get { return _settingsViewData; }
        }

        public ViewData MeasTimeViewData
        {
            get { return _measTimeViewData; }
        }

        public ViewData DemodViewData
        {
            get { return _demodViewData; }
        }
        #endregion

        public MeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Each child constructor registers its own values, for example
            // ComponentCarrierViewData adds its eight-row table, and all four are built before any
            // is added to the collection.
            _ccViewData = new ComponentCarrierViewData(meas,info,serviceContext);
            _settingsViewData = new CustomOfdmMeasSetupSettingsViewData(meas, info, serviceContext);
            _measTimeViewData = new MeasTimeViewData(meas,info,serviceContext);
            _demodViewData = new DemodSettingsViewData(meas,info,serviceContext);

            // These are direct casts, so a child that does not implement IViewDataEx throws
            // InvalidCastException here.
            ViewDataCollection.Add((IViewDataEx)_ccViewData);
            ViewDataCollection.Add((IViewDataEx)_settingsViewData);
            ViewDataCollection.Add((IViewDataEx)_measTimeViewData);
            ViewDataCollection.Add((IViewDataEx)_demodViewData);
        }
    }
}
