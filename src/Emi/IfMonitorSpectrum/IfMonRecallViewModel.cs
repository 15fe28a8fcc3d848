/*
 * Sets up the recall menu for this measurement and declares that both measurement data and limits
 * can be recalled. It supplies EMI-specific view models for limits and amplitude corrections, and
 * a trace-based view model for measurement data. Each child gets a locator named after the child.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    public class IfMonRecallViewModel : RecallViewModel
    {
        public IfMonRecallViewModel(IViewDataEx model,
                             IViewModel parent,
                             Locator viewLocator,
                             ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, true)
        {
            if (GetType() == typeof(IfMonRecallViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Returning true for both flags declares that this measurement offers recallable
        /// measurement data and limits.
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
            return new EmiRecallLimitViewModel(Model as IViewDataEx, this,
                ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext, 6, false, null);
        }

        protected override RecallAmpCorViewModel CreateCorrectionViewModel(string childName)
        {
            return new EmiRecallAmpCorViewModel(Model as IViewDataEx, this,
                ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext);
        }

        /// <summary>
        /// The only difference from the save counterpart is the first flag: recall passes false,
        /// true, 0 and save passes true, true, 0.
        /// </summary>
        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            return new SaveRecallTraceMeasDataViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), 
                ServiceContext, false, true, 0);
        }
    }
}
