/*
 * Supplies the APD recall screen. It reports that measurement data and limits can be recalled, and
 * it builds the EMI-specific child view models for limits, amplitude corrections and measurement
 * data. Each child is attached under a locator created from the child name the base class passes
 * in.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Measurements;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.Apd
{
    public class ApdRecallViewModel : RecallViewModel
    {
        #region Constructors
        public ApdRecallViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, true)
        {
            // Initialization runs only when the concrete type is exactly this class, so
            // constructing a derived class does not trigger it from here.
            if (this.GetType() == typeof(ApdRecallViewModel))
            {
                base.Initialize();
            }
        }
        #endregion

        protected override bool HasMeasData
        {
            get
            {
                // Always true, so the recall screen always offers measurement data for APD.
                return true;
            }
        }

        protected override bool HasLimits
        {
            get
            {
                return true;
            }
        }

        protected override SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            // The limit child is built in recall mode. The save view model passes false in the
            // same position.
            return new EmiRecallLimitViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName, LocatorTokenFlags.None), base.ServiceContext, 1, true, null);
        }

        protected override RecallAmpCorViewModel CreateCorrectionViewModel(string childName)
        {
            return new EmiRecallAmpCorViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName, LocatorTokenFlags.None), base.ServiceContext);
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            // The recall screen passes false and 2 here, while the save view model passes true and
            // 3 to the same measurement data view model.
            return new ApdSaveRecallMeasDataViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName, LocatorTokenFlags.None), base.ServiceContext, false, 2);
        }
    }
}
