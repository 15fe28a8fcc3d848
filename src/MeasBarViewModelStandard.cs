/*
 * Builds the standard measurement bar by creating block view models B through F, plus an optional
 * G, and adding each as a child. Each block gets a child locator named after it. The constructor
 * guard runs setup only for this exact type. Each block comes from a virtual factory, so a
 * subclass can replace any block, and a null from CreateBlockG leaves that block out.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;


namespace Xsa.Presentation
{
	internal class MeasBarViewModelStandard : MeasBarViewModel
	{
		public MeasBarViewModelStandard(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext servicecontext) : base(viewData, parent, viewLocator, servicecontext)
		{
			// For a subclass this call is skipped, so Initialize does not run from this
			// constructor.
			if (GetType() == typeof(MeasBarViewModelStandard))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			// Blocks are created and added in B to G order after base setup, and that order is the
			// child order the bar receives.
			base.Initialize();
			BlockB = CreateBlockB();
			base.AddChild(BlockB);
			BlockC = CreateBlockC();
			base.AddChild(BlockC);
			BlockD = CreateBlockD();
			base.AddChild(BlockD);
			BlockE = CreateBlockE();
			base.AddChild(BlockE);
			BlockF = CreateBlockF();
			base.AddChild(BlockF);
			BlockG = CreateBlockG();
			if (BlockG != null)
			{
				base.AddChild(BlockG);
			}
		}

		/// <summary>
		/// Each factory passes this bar as parent and shares its view data and service context.
		/// </summary>
		protected virtual IViewModel CreateBlockB()
		{
			return new MeasBarBlockBViewModel(base.ViewData, this, base.ViewLocator.CreateChild("MeasBarBlockB", LocatorTokenFlags.None), base.ServiceContext);
		}

		protected virtual IViewModel CreateBlockC()
		{
			return new MeasBarBlockCViewModel(base.ViewData, this, base.ViewLocator.CreateChild("MeasBarBlockC", LocatorTokenFlags.None), base.ServiceContext);
		}

		protected virtual IViewModel CreateBlockD()
		{
			return new SoAppsMeasBarBlockDViewModel(base.ViewData, this, base.ViewLocator.CreateChild("MeasBarBlockD", LocatorTokenFlags.None), base.ServiceContext);
		}

		protected virtual IViewModel CreateBlockE()
		{
			return new SoAppsMeasBarBlockEViewModel(base.ViewData, this, base.ViewLocator.CreateChild("MeasBarBlockE", LocatorTokenFlags.None), base.ServiceContext);
		}

		protected virtual IViewModel CreateBlockF()
		{
			return new SoAppsMeasBarBlockFViewModel(base.ViewData, this, base.ViewLocator.CreateChild("MeasBarBlockF", LocatorTokenFlags.None), base.ServiceContext);
		}

		/// <summary>
		/// The standard bar has no block G; a subclass returns its own block G here.
		/// </summary>
		protected virtual IViewModel CreateBlockG()
		{
			return null;
		}
	}
}
