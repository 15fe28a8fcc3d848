/*
 * Top-level SEM measurement bar view model. It keeps the standard bar but substitutes SEM-specific
 * view models for blocks E and F, each given a child locator named after its block.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Sem measuremnet view model.
    /// </summary>
    class SemMeasBarViewModel : MeasBarViewModelStandard
    {
        public SemMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                                                            ServiceContext serviceContext)
                                    : base(viewData, parent, viewLocator, serviceContext)
        {            
            // Initialize runs only when the object is exactly this type.
            if (GetType() == typeof(SemMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Block E is built as the SEM variant, which adds a gate value.
        /// </summary>
        protected override IViewModel CreateBlockE()
        {
            return new SemMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockE"), ServiceContext);
        }

        /// <summary>
        /// Block F is built as the SEM variant, which replaces the standard averaging values.
        /// </summary>
        protected override IViewModel CreateBlockF()
        {
            return new SemMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
        }
    }
}
