/*
 * Builds block E of the log plot measurement bar: it runs the base block setup and then adds a
 * signal track entry.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LogPlot
{
	internal class LogPlotMeasBarBlockEViewModel : SoAppsMeasBarBlockEViewModel
	{
		public LogPlotMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Initialize runs only when this is the concrete type, so a subclass can finish its
			// constructor before setup.
			if (GetType() == typeof(LogPlotMeasBarBlockEViewModel))
			{
				Initialize();
			}
		}

		private void Initialize()
		{
			base.Initialize();
			AddSignalTrack();
		}
	}
}
