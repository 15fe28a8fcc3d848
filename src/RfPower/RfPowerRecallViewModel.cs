/*
 * Provides the RF power recall view model: the base recall view model plus a cal-factor child,
 * created with false as its last argument where the save view passes true.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.RfPower
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Xsa.Presentation.RfPower.RfPowerRecallViewModel RecallViewModel
    /// </summary>
    public class RfPowerRecallViewModel : Xsa.Presentation.SaveRecall.RecallViewModel
    {
        public RfPowerRecallViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, false)
        {
            // Initialize runs only for this exact type, but the cal-factor child is added for
            // derived types too, after any initialization.
            if (GetType() == typeof(RfPowerRecallViewModel))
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
            base.AddChild(new SaveRecallCalFactorViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild("CalFactor"), this.ServiceContext, false), true);
        }
    }
}
