/*
 * Strip chart Save panel, whose two overrides build the amplitude correction and trace measurement
 * data children, each bound to the panel's Model under a locator child with the given name and no
 * token flags.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.StripChart
{
    /// <summary>
    /// Save panel of the strip chart: trace measurement data and amplitude corrections.
    /// </summary>
    public class SchSaveViewModel : SaveViewModel
    {
        public SchSaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, true)
        {
            // Only the exact type initializes here; subclasses call Initialize themselves.
            if (GetType() == typeof(SchSaveViewModel))
            {
                Initialize();
            }
        }

        protected override SaveAmpCorViewModel CreateCorrectionViewModel(string childName)
        {
            return new EmiSaveAmpCorViewModel(Model, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext);
        }

        /// <summary>
        /// Same trace data view model as the Recall panel, but its first flag is true where Recall
        /// passes false.
        /// </summary>
        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            return new SaveRecallTraceMeasDataViewModel(Model, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None),
                ServiceContext, true, true, 0);
        }
    }
}
