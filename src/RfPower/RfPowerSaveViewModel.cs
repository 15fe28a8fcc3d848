/*
 * Provides the RF power save view model: the base save view model plus a cal-factor child, created
 * with true as its last argument where the recall view passes false.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.RfPower
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;


    /// <summary>
    /// Xsa.Presentation.RfPower.RfPowerSaveViewModel SaveViewModel
    /// </summary>
    public class RfPowerSaveViewModel : Xsa.Presentation.SaveRecall.SaveViewModel
    {
        public RfPowerSaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, false)
        {
            // Initialize runs only for this exact type, but the cal-factor child below is added
            // for derived types as well.
            if (GetType() == typeof(RfPowerSaveViewModel))
            {
                Initialize();
            }

            AddCalFactorViewModel();
        }

        /// <summary>
        /// Creates and adds the cal factor child view model.
        /// </summary>
        protected void AddCalFactorViewModel()
        {
            // If Model is not an IViewDataEx, the child receives null as its view data.
            base.AddChild(new SaveRecallCalFactorViewModel(this.Model as IViewDataEx, this,
                this.ViewLocator.CreateChild("CalFactor"), this.ServiceContext, true), true);
        }
    }
}
