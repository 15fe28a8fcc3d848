/*
 * Builds the recall view model for analog demodulation, which offers no corrections, measurement
 * data or trace categories and offers limits only when the constructor flag asks for them. When
 * limits are offered, the limit child view model is built with a fixed count of six. Initialize
 * runs from this constructor only when the object is exactly this type, so a derived type is not
 * initialized here.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Serialize;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.AnalogDemod
{
    class ADemodRecallViewModel : RecallViewModel
    {
        /// <summary>
        /// Set once in the constructor and read only by HasLimits.
        /// </summary>
        bool _supportLimits;

        public ADemodRecallViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool supportLimits) 
            : base(model, parent, viewLocator, serviceContext, true, true)
        {
            _supportLimits = supportLimits;
            // The exact runtime-type check skips Initialize when a derived class is being
            // constructed.
            if (GetType() == typeof(ADemodRecallViewModel))
            {
                this.Initialize();
            }
        }

        protected override bool HasCorrections => false;
        protected override bool HasMeasData => false;
        protected override bool HasTraces => false;
        protected override bool HasLimits => _supportLimits;

        protected override SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            // The child gets a locator made from childName under this view's locator, and 6 fixes
            // how many limits the recall view handles.
            return new RecallFixedCountLimitViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName), this.ServiceContext, 6, false);
        }
    }
}
