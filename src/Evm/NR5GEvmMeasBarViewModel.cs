/*
 * Standard measurement bar for NR 5G EVM whose one change is that block F is an
 * NR5GEvmBlockFViewModel, created under the "MeasBarBlockF" child locator.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

	internal class NR5GEvmMeasBarViewModel : MeasBarViewModelStandard
	{
		public NR5GEvmMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(NR5GEvmMeasBarViewModel))
			{
				Initialize();
			}
		}
        protected void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// Overrides the base factory method for block F.
		/// </summary>
		protected override IViewModel CreateBlockF()
		{
			return new NR5GEvmBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
		}
	}
}
