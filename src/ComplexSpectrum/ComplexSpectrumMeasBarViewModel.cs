/*
 * Builds the measurement bar for the complex spectrum measurement by overriding the base class's
 * block factory methods. Blocks B and D use the shared MeasBarBlockBViewModel and
 * MeasBarBlockDViewModel, while blocks C, E and F use the spectrum subclasses defined alongside
 * this class. Every block gets the same view data and service context, plus its own child locator
 * named after the block. Initialize runs from the constructor only when the runtime type is
 * exactly this class, so a derived class can finish its own construction before initializing.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ComplexSpectrum
{
    class ComplexSpectrumMeasBarViewModel : MeasBarViewModelStandard
    {
        public ComplexSpectrumMeasBarViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.IViewModel parent,
                                    Keysight.XFramework.Common.Locator viewLocator, 
                                    Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(ComplexSpectrumMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The child locator names are the only thing that tells the blocks apart in the locator
        /// tree, so keep each one distinct when adding or renaming blocks.
        /// </summary>
        protected override IViewModel CreateBlockB()
        {
            return new MeasBarBlockBViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block B"), ServiceContext);
        }

        protected override IViewModel CreateBlockC()
        {
            return new SpecMeasBarBlockCViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block C"), ServiceContext);
        }

        protected override IViewModel CreateBlockD()
        {
            return new MeasBarBlockDViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block D"),
                ServiceContext);
        }
        
        protected override IViewModel CreateBlockE()
        {
            return new SpecMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block E"), ServiceContext);
        }

        protected override IViewModel CreateBlockF()
        {
            return new SpecMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block F"), ServiceContext);
        }
    }
}
