/*
 * Sets up the save menu for this measurement and declares that both measurement data and limits
 * can be saved. It builds EMI-specific limit and amplitude-correction view models and a
 * trace-based view model for measurement data. Each child is created under a locator named after
 * it.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    public class IfMonSaveViewModel : SaveViewModel
    {
        public IfMonSaveViewModel(IViewDataEx model,
                             IViewModel parent,
                             Locator viewLocator,
                             ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, true)
        {
            if (GetType() == typeof(IfMonSaveViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Both flags return true, so saving measurement data and saving limits are both offered
        /// for this measurement.
        /// </summary>
        protected override bool HasMeasData
        {
            get { return true; }
        }
        protected override bool HasLimits
        {
            get { return true; }
        }

        protected override SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            return new EmiSaveLimitViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext,
                6, false, null);
        }

        protected override SaveAmpCorViewModel CreateCorrectionViewModel(string childName)
        {
            return new EmiSaveAmpCorViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext);
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            // The first flag is true here and false in the recall counterpart; the other two
            // arguments, true and 0, are the same in both.
            return new SaveRecallTraceMeasDataViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), 
                ServiceContext, true, true, 0);
            }
    }
}
