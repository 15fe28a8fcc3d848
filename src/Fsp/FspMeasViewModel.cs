/*
 * Extends the swept SA measurement view model for FSP by adding an RF envelope result set, an FSP
 * measurement bar, FSP view data and an FSP meas setup hardkey panel. When the view is activated
 * and the UseIQHandler parameter is true, it makes the view named RF Envelope the active one and
 * records that name in the ActiveViewName parameter.
 */
namespace Xsa.Presentation.Fsp
{
	using Agilent.SA.Application.ResourceCatalog;
	using System.Collections.Generic;
	using System.Linq;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;
	using Agilent.SA.InstInterfaces;
	using Xsa.Presentation.Waveform;
	using Xsa.Presentation.SweptSA;
	using Keysight.SA.Data;
	using Agilent.SA.Application;

	public class FspMeasViewModel : SweptSAViewModel
	{
		public FspMeasViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(measurement, parent, locator, serviceContext)
		{
			if (GetType() == typeof(FspMeasViewModel))
			{
				this.Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();
		}

		protected override void AddResults(IMeasurementEx measurement)
		{
			base.AddResults(measurement);

			// The trace and metrics view models are added as children and also grouped into the
			// result set, which is registered through AddResultView rather than AddChild.
			var rfEnvelopeTraceResultViewModel = new FSPRfEnvelopeTraceResultViewModel(ViewData, this, ViewLocator.CreateChild("TraceResult"), ServiceContext);
			this.AddChild(rfEnvelopeTraceResultViewModel);
			var rfEnvelopeMetricsViewModel = new FSPRfEnvelopeMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult"), ServiceContext);
			this.AddChild(rfEnvelopeMetricsViewModel);
			var resultSetViewModel = new RfEnvelopeResultSetViewModel(ViewData, this, ViewLocator.CreateChild("Rfenvelope"), ServiceContext);

			// The two branches differ only in the proportions given to SetSize: 0.70 and 0.30 on a
			// 4U display, 0.75 and 0.25 otherwise.
			if (DisplayUtil.Is4U())
			{
				resultSetViewModel.SetSize(0.70, 0.30);
				// This literal is the same one Activated compares against, while the displayed
				// name comes from the localized resource set on the next line.
				resultSetViewModel.SetName("RF Envelope");
				resultSetViewModel.Name.GetFunction = () => SoftpanelResources.RfEnvelope;
				resultSetViewModel.SetResults(new List<ResultViewModelEx>() { rfEnvelopeTraceResultViewModel, rfEnvelopeMetricsViewModel });
				AddResultView(resultSetViewModel);
			}
			else
			{
				resultSetViewModel.SetSize(0.75, 0.25);
				resultSetViewModel.SetName("RF Envelope");
				resultSetViewModel.Name.GetFunction = () => SoftpanelResources.RfEnvelope;
				resultSetViewModel.SetResults(new List<ResultViewModelEx>() { rfEnvelopeTraceResultViewModel, rfEnvelopeMetricsViewModel });
				AddResultView(resultSetViewModel);
			}
		}

		protected override void AddMeasBar(IMeasurementEx measurement)
		{
			var measBarViewModel = new FspMeasBarMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("SA MeasBar", LocatorTokenFlags.NoCompression), ServiceContext);
			this.AddChild(measBarViewModel);
		}

		protected override MeasurementViewData CreateSweptSaViewData()
		{
			return new FspViewData(Measurement, ServiceContext).GetInitialized();
		}

		protected override void AddMeasSetupHardkeyPanel()
		{
			this.AddChild(new FspMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
	}

		protected override void Activated(object view)
		{
			base.Activated(view);

			IBooleanParameter param = Measurement.DataDictionary.SafeGet<IBooleanParameter>(FSPNameStrings.UseIQHandler);
			IStringParameter activeViewParam = Measurement.DataDictionary.SafeGet<IStringParameter>("ActiveViewName");
			// The switch happens only when the active view name is not already RF Envelope. If no
			// view info has that name, ActiveViewInfo is left as it is, but the string parameter
			// is still set.
			if (param.Value && activeViewParam.Value != "RF Envelope")
			{
				IViewInfo info = Measurement.MeasurementInfo.ViewInfos.FirstOrDefault(v => v.Name == "RF Envelope");
				if (info != null)
				{
					Measurement.MeasurementInfo.ActiveViewInfo = info;
				}
				activeViewParam.Value = "RF Envelope";
			}
		}
	}
}
