/*
 * Recall menu for the Custom OFDM measurement, built on RecallViewModel with both base flags
 * passed as false. Its only child is the demod-info recall panel, registered under the name "Demod
 * Info".
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.CustomOfdm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Serialize;

    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SaveRecall;


    public class CustomOfdmRecallViewModel : RecallViewModel
    {
        #region Constructors
        public CustomOfdmRecallViewModel(IViewDataEx model, Keysight.XFramework.Presentation.IViewModel parent, 
            Keysight.XFramework.Common.Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, false)
        {
            // Initialize is called here only for this exact type, so subclasses run it after their
            // own construction.
            if (GetType() == typeof(CustomOfdmRecallViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Protected Methods

        protected void Initialize()
        {
            // Base setup runs before the child is added.
            base.Initialize();

            // Demod Info Child
            AddChild(CreateRecallDemodInfoViewModel("Demod Info"), true, false);
        }
        #endregion

        private IViewModel CreateRecallDemodInfoViewModel(string name)
        {
            // The child shares this view's model and service context, and it gets a locator
            // derived from this view's locator under the given name; `as` yields null if the model
            // is not an IViewDataEx.
            return new CustomOfdmRecallDemodInfoViewModel(Model as IViewDataEx, this,
                this.ViewLocator.CreateChild(name, LocatorTokenFlags.None), ServiceContext);
        }
    }
}
