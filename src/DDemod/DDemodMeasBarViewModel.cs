/*
 * Assembles the digital-demodulation measurement bar from five child blocks, B to F. It uses the
 * DDemod-specific view models for C, E and F and the shared ones for B and D, then selects the Vma
 * bar modes.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    class DDemodMeasBarViewModel : MeasBarViewModel
    {
        public DDemodMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(DDemodMeasBarViewModel))
            {   // Cannot use typeof(this) bacause this is virtual method due to constructor.!!!
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Each block shares this bar's view data and service context, but gets its own child
            // locator named after the block. Each is registered with AddChild right after it is
            // created.
            BlockB = new MeasBarBlockBViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block B"), ServiceContext);
            AddChild(BlockB);

            BlockC = new DDemodMeasBarBlockCViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block C"), ServiceContext);
            AddChild(BlockC);

            BlockD = new MeasBarBlockDViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block D"), ServiceContext);
            AddChild(BlockD);

            BlockE = new DDemodMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block E"), ServiceContext);
            AddChild(BlockE);

            BlockF = new DDemodMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block F"), ServiceContext);
            AddChild(BlockF);

            // The bar modes are assigned only after all five blocks exist.
            this.MeasBarMode4U = MeasBarMode.Vma4U;
            this.MeasBarMode6U = MeasBarMode.Vma6U;
        }

    }
}
