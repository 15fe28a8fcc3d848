/*
 * Builds the log plot measurement bar from the standard bar and replaces its blocks E and F with
 * the log plot versions. Each block gets the same view data and service context, with this bar as
 * its parent and a child locator named after the block.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.LogPlot
{
    internal class LogPlotMeasBarViewModel : MeasBarViewModelStandard
    {
        public LogPlotMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) 
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LogPlotMeasBarViewModel))
            { 
                Initialize();
            } 
        }

        protected new void Initialize()
        {
            base.Initialize();
        }

        protected override IViewModel CreateBlockE()
        {
            return new LogPlotMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockE"), ServiceContext);
        }

        protected override IViewModel CreateBlockF()
        {
            return new LogPlotMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
        }
    }


}
