/*
 * Supplies the APD save screen, mirroring the recall view model. It reports that measurement data
 * and limits can be saved, and it creates the EMI save child view models for limits, amplitude
 * corrections and measurement data. Each child sits under a locator made from the requested child
 * name.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.Apd
{
    public class ApdSaveViewModel : SaveViewModel
    {
        #region Constructors
        public ApdSaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, true)
        {
            // Initialize is called here only for this exact type, so building a derived class does
            // not trigger it from this constructor.
            if (this.GetType() == typeof(ApdSaveViewModel))
            {
                base.Initialize();
            }
        }
        #endregion

        protected override bool HasMeasData
        {
            get
            {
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
            // The limit child gets false in the position where the recall view model passes true.
            return new EmiSaveLimitViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName, LocatorTokenFlags.None), base.ServiceContext, 1, false, null);
        }

        protected override SaveAmpCorViewModel CreateCorrectionViewModel(string childName)
        {
            return new EmiSaveAmpCorViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName, LocatorTokenFlags.None), base.ServiceContext);
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            // Uses the same measurement data view model as recall, with true and 3 instead of
            // false and 2.
            return new ApdSaveRecallMeasDataViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName, LocatorTokenFlags.None), base.ServiceContext, true, 3);
        }
    }
}
