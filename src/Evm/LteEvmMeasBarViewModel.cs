/*
 * Reuses the standard measurement bar for LTE EVM but supplies an LTE EVM-specific block F child
 * view model.
 */
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Xsa.Presentation.Evm;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Evm
{
	internal class LteEvmMeasBarViewModel : MeasBarViewModelStandard
	{
		public LteEvmMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
        {
			// Initialize runs only for this exact type, so a subclass can finish its own
			// construction before initializing.
			if (this.GetType() == typeof(LteEvmMeasBarViewModel))
			{
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        protected override IViewModel CreateBlockF()
		{
			// The block F child gets its own child locator named "MeasBarBlockF".
			return new LteEvmBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
		}
    }
}
