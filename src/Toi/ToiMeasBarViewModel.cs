/*
 * Supplies the measurement bar for the TOI measurement. The bar view model replaces the standard D
 * and E blocks with TOI versions. Each block gets the bar's view data and service context plus its
 * own child locator. Every class here runs its Initialize only when it is the exact runtime type.
 * This leaves a subclass free to initialize after its own constructor work.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Toi
{
    #region ToiMeasBar

    internal class ToiMeasBarViewModel : MeasBarViewModelStandard
    {
        public ToiMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext servicecontext) : base(viewData, parent, viewLocator, servicecontext)
        {
            if (GetType() == typeof(ToiMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Overrides the base factory for block D. The base bar shows the TOI block in that slot.
        /// </summary>
        protected override IViewModel CreateBlockD()
        {
            // The child locator name keeps block D distinct from block E under this bar's locator.
            return new ToiMeasBarBlockDViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block D"), ServiceContext);
        }

        protected override IViewModel CreateBlockE()
        {
            // Built the same way as block D, but on the SoApps block E base class.
            return new ToiMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block E"), ServiceContext);
        }

    }

    internal class ToiMeasBarBlockDViewModel : MeasBarBlockDViewModel
    {
        public ToiMeasBarBlockDViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(ToiMeasBarBlockDViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
        }
    }

    internal class ToiMeasBarBlockEViewModel : SoAppsMeasBarBlockEViewModel
    {

        public ToiMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(ToiMeasBarBlockEViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // Called after the base setup has finished, so the phase noise option is added to a
            // block that is already initialized.
            AddPhaseNoiseOpt();
        }
    }
    #endregion
}
