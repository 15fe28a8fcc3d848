/*
 * Builds a frequency-scan measurement bar block for FscMeasBarBlockDView that holds the scan
 * range, attenuation and preamp scan values, followed by RF preselector, microwave path control
 * and EMC standard entries. The constructor runs Initialize only when the object is exactly this
 * type. Initialize does the base setup first and then adds the entries in a fixed order.
 */
using System;
using Xsa.Presentation;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    internal class FscMeasBarBlockDViewModel : MeasBarBlockViewModel
    {
        public FscMeasBarBlockDViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(FscMeasBarBlockDViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            AddViewValues();
            AddRfPreselector();
            AddMicrowavePathControl();
            AddEmcStd();
        }

        protected override Type ViewType { get { return typeof(FscMeasBarBlockDView); } }

        private void AddViewValues()
        {
            // Each named entry is looked up in the measurement bar's view data and added only when
            // the lookup yields non-null, so an absent entry is left out instead of being added as
            // null.
            IViewValue vv = MeasBarViewData.Values["Current Scan Range"];
            if (vv != null)
                AddValue(vv);

            vv = MeasBarViewData.Values["AttenScanAnnotation"];
            if (vv != null)
                AddValue(vv);

            vv = MeasBarViewData.Values["AttenScan"];
            if (vv != null)
                AddValue(vv);

            vv = MeasBarViewData.Values["PreampScanAnnotation"];
            if (vv != null)
                AddValue(vv);

            vv = MeasBarViewData.Values["InternalPreampScan"];
            if (vv != null)
                AddValue(vv);

            vv = MeasBarViewData.Values["InternalPreampBandScan"];
            if (vv != null)
                AddValue(vv);
        }
    }
}
