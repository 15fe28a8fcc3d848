/*
 * Strip chart Recall panel, whose two overrides build the amplitude correction and trace
 * measurement data children, each bound to the panel's Model under a locator child with the given
 * name and no token flags.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.StripChart
{
    /// <summary>
    /// Recall panel of the strip chart, mirroring SchSaveViewModel: trace measurement data and
    /// amplitude corrections.
    /// </summary>
    public class SchRecallViewModel : RecallViewModel
    {
        public SchRecallViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, true)
        {
            // Only the exact type initializes here; a subclass constructor must call Initialize
            // itself.
            if (GetType() == typeof(SchRecallViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Corrections come from the EMI recall view model rather than the base one.
        /// </summary>
        protected override RecallAmpCorViewModel CreateCorrectionViewModel(string childName)
        {
            return new EmiRecallAmpCorViewModel(Model, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext);
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            return new SaveRecallTraceMeasDataViewModel(Model, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None),
                ServiceContext, false, true, 0);
        }
    }
}
