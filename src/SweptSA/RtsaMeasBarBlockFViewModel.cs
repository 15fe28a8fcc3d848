/*
 * Sets up measurement bar block F for RTSA with frequency, average/hold, average type and a POI
 * annotation. The annotation is a computed string that depends on the minimum signal duration
 * parameter and reads as the fixed prefix followed by that parameter's formatted value.
 */
using System;
using Agilent.SA.Measurements.Rtsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// View model for measurement block F for RTSA measurements
    /// </summary>
    class RtsaMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        const string POI_ANNOT = "100 % POI: ";
        ITimeParameter _minSigDuration;

        public RtsaMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
           : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here; derived types call Initialize themselves.
            if (GetType() == typeof(RtsaMeasBarBlockFViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            this.AddFrequency();
            AddAverageHold();
            AddAverageType();
            AddPOI();
        }

        protected override Type ViewType
        {
            get
            {
                return typeof(MeasBarBlockFView);
            }
        }

        private void AddPOI()
        {
            this._minSigDuration = this.Data.SafeGet<ITimeParameter>(EnumGen.Parameter.MinSignalDuration);

            ComputedValue<string> desiredPoi = new ComputedValue<string>(this.Data, Keys.POIAnnotation, true, this._minSigDuration);
            desiredPoi.GetFunction = GetPOI;
            base.AddValue(desiredPoi);
        }

        /// <summary>
        /// For example, a formatted duration of "15 us" gives "100 % POI: 15 us".
        /// </summary>
        private string GetPOI()
        {
            return POI_ANNOT + _minSigDuration.FormattedValue;
        }
    }
}
