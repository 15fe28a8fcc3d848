/*
 * Builds the spot frequency measurement bar on top of the standard bar and swaps in the spot
 * frequency versions of blocks E and F. The base class calls the two factory methods. Each one
 * passes the shared view data, makes this bar the parent and derives a child locator named after
 * its block.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.SpotFrequency {
        using Agilent.SA.Application.ResourceCatalog;
        using Keysight.XFramework.Common;
        using Keysight.XFramework.Presentation;

        internal class SpotFreqMeasBarViewModel : MeasBarViewModelStandard
        {
            public SpotFreqMeasBarViewModel(IViewDataEx viewData, IViewModel parent,Locator viewLocator, ServiceContext serviceContext)
                : base(viewData, parent, viewLocator, serviceContext)
            {
                if (this.GetType() == typeof(SpotFreqMeasBarViewModel))
                {
                    Initialize();
                }
            }

            /// <summary>
            /// Adds nothing beyond the base setup.
            /// </summary>
            protected void Initialize()
            {
                base.Initialize();
            }

            protected override IViewModel CreateBlockE()
            {
                return new SpotFreqMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockE"), ServiceContext);
            }

            protected override IViewModel CreateBlockF()
            {
                return new SpotFreqMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
            }
        }
    

}
