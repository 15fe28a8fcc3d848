/*
 * Builds block F of the log plot measurement bar and shows it with the block F view. It adds
 * frequency, averaging and phase noise cancellation entries after the base setup. The constructor
 * calls Initialize, which runs the base setup and then appends the three entries in that order.
 */
using Agilent.SA.Measurements.LogPlot;
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.LogPlot
{
    internal class LogPlotMeasBarBlockFViewModel : MeasBarBlockViewModel
	{
		public LogPlotMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// At least one more layer is expected, in this half-integration, so skip the 
			// following methods until all levels of inheritance have executed their constructors
			if (GetType() == typeof(LogPlotMeasBarBlockFViewModel))
			{
				Initialize();
			}
		}

		private void Initialize()
		{
			base.Initialize();
			AddFrequency();
			AddAverage();
			AddPhaseNoiseCancellation();
		}

		//===============================================================
		protected override Type ViewType
		{
			get { return typeof(MeasBarBlockFView); }
		}


		private void AddPhaseNoiseCancellation()
		{
			// The cancellation entry wraps the boolean parameter found under the cancellation name
			// string, and its label text comes from the softpanel phase noise cancellation
			// resource.
			var setting = Data.SafeGet<Keysight.SA.Data.IBooleanParameter>(NameStrings.Cancellation);
			Values.Add(new BooleanParamValue(setting, NameStrings.Cancellation, BoolLabelType.Off) { InitLabelType = BoolLabelType.On, LabelFunc = SoftpanelResources.Methods.PhaseNoiseCancellation });
		}

	}
}
