using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Xsa.Presentation.Graph;
using System.Linq.Expressions;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{
	/// <summary>
	/// ObwGateViewViewModel class handles the display of gate data for the OBW measurement.
	/// 
	/// </summary>
	/// <seealso cref="GateViewViewModel" />
	class ObwGateViewViewModel : GateViewViewModel
	{
		/// <summary>
		/// Holds the Zero Span Trace data.
		/// </summary>
		private IZeroSpanTraceHolder _zeroSpanTraceHolder;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ObwGateViewViewModel"/> class.
		/// </summary>
		/// <param name="viewData">An IViewDataEx object.</param>
		/// <param name="info">A ValuesInfo object.</param>
		/// <param name="parent">The IViewModel object of the parent of this object instance.</param>
		/// <param name="locator">A Locator instance to use when locating the child's view.</param>
		/// <param name="serviceContext">A ServiceContext object.</param>
		public ObwGateViewViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
			: base(viewData, info, parent, locator, serviceContext)
		{
			//Acquire the trace holder from the view data's measurement.
			_zeroSpanTraceHolder = viewData.Measurement.GetInterface<IZeroSpanTraceHolder>();
		}

		/// <summary>
		/// Refresh the data in this ViewModel.
		/// 
		/// </summary>
		/// <remarks>
		/// This function is called after the measurement is done.
		/// It updates the traces with the current TraceHolder's data.
		/// </remarks>
		protected override void Refresh()
		{
			//Get information from the Model
			base.Refresh();

			//Use the parameter from IViewdata(Measurementobject?) to update the traces with current data.
			Keysight.SA.Data.SAListValue<float> gateViewTrace = Data.SafeGet<Keysight.SA.Data.SAListParameter<float>>("GateViewTrace").Value;
			// This needs at least two traces: index 0 is the gate trace, and index 1 below is the
			// sync trace.
			Traces[0].IsVisible = true;
			// Only the holder's NumberOfValidPoints are used from the trace data, so points past
			// that count are not drawn.
			Traces[0].Update(gateViewTrace, _zeroSpanTraceHolder.NumberOfValidPoints);

			//Use the parameter from IViewdata(Measurementobject?) to update the traces with current data.
			if (_zeroSpanTraceHolder.EnableUnseenTrace)
			{
				// The sync trace is read only while the unseen trace is enabled, and it is hidden
				// otherwise so stale data is not shown.
				Keysight.SA.Data.SAListValue<float> tempSync = Data.SafeGet<Keysight.SA.Data.SAListParameter<float>>("GateSyncTrace").Value;
				Traces[1].IsVisible = true;
				Traces[1].Update(tempSync, _zeroSpanTraceHolder.NumberOfValidPoints);
			}
			else
			{
				// Hiding the trace leaves its previous data in place; it is only made invisible.
				Traces[1].IsVisible = false;
			}
			
			//Notify the UI that Traces object's properties has been changed.
			NotifyOfPropertyChange(() => Traces);
		}

	}
}
