/*
 * Fills the marker table by passing each cell request to the log plot marker adapter passed in at
 * construction. Every cell except the function value comes back empty for a marker that is off,
 * and function columns are empty when the marker has no band function.
 */
using Agilent.SA.Measurements.LogPlot;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Xsa.Presentation.SweptSA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LogPlot
{
    [View(typeof(LogPlotMarkerTable))]
	internal class LogPlotMarkerTableViewModel : MarkerTableViewModel
    {
		private LogPlotMarkerAdapter _markerAdapter;

        public LogPlotMarkerTableViewModel(LogPlotMarkerAdapter adapter, IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(adapter, viewData, info, parent, viewLocator, serviceContext)
        {
            ResultName = "MarkerTable";

			// Kept as the concrete adapter type so the log plot–specific string and function
			// getters can be called.
			_markerAdapter = adapter;



            // Initialize runs here only for an object of exactly this type; for a derived type the
            // call is skipped.
            if (GetType() == typeof(LogPlotMarkerTableViewModel))
            {
                Initialize();
            }
        }



        protected void Initialize()
        {
            base.Initialize();
        }


		protected override void ConfigureMarkerTable()
		{
			// The removal runs after the base setup so it applies to the table that the base
			// configuration built.
			base.ConfigureMarkerTable();
			MarkerTable.RemoveAt(3,1);
		}

		protected override string GetXString(int index)
		{
            if (!_markerAdapter.GetState(index))
                return "";
			return _markerAdapter.GetXString(index);
		}

		protected override string GetYString(int index)
		{
            if (!_markerAdapter.GetState(index))
                return "";

			if (_markerAdapter.GetMarkerFunctionType(index) == MarkerFunctionType.Off)
			{
				return _markerAdapter.GetYString(index);
			}

            // With a band function active, the Y cell shows the graph Y value to two decimals with
            // dBc/Hz for every function type; -105.123 shows as "-105.12 dBc/Hz".
            return _markerAdapter.GetGraphY(index).ToString("0.00") + " " + SoftpanelResources.Methods.DBcPerHz();
        }

        protected override string GetFunctionLabel(int index)
        {
            if (!_markerAdapter.GetState(index))
                return "";

            return _markerAdapter.GetFunctionString(index);
        }

		protected override string GetFunctionWidthString(int index)
		{
            if (!_markerAdapter.GetState(index) ||
                _markerAdapter.GetMarkerFunctionType(index) == MarkerFunctionType.Off)
                return "";

			return _markerAdapter.GetFunctionWidthString(index);
		}

		/// <summary>
		/// There is no state check here, but GetFunctionalValueString on the adapter returns an
		/// empty string for a marker that is off.
		/// </summary>
		protected override string GetFunctionValueString(int index)
		{
			if (_markerAdapter.GetMarkerFunctionType(index) == MarkerFunctionType.Off)
			{
				return "";
			}

			return _markerAdapter.GetFunctionalValueString(index);
		}
	}
}
