/*
 * Builds the view model for a raster result window: the constructor takes its locator from the
 * parent's under "RasterDialog", adds a marker readout value, and attaches a trace view model that
 * shares the same view data. Title and name are set as functions, so they are evaluated when read.
 */
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using System;
using Keysight.XFramework.Presentation;
using System.Windows.Media;
namespace Xsa.Presentation.Pulse
{
	[Keysight.XFramework.Presentation.View(typeof(global::Xsa.Presentation.Pulse.PulseRasterView))]
	internal sealed class PulseRasterViewModel : global::Keysight.XFramework.Presentation.ResultViewModelEx
	{
		public global::Keysight.XFramework.Presentation.IViewModel TraceResult
		{
			get;
			private set;
		}

		/// <summary>
		/// The parent must be a Screen, or the cast for its service context throws
		/// InvalidCastException.
		/// </summary>
		public PulseRasterViewModel(global::Agilent.SA.Vsa.IViewDataEx viewData, global::Keysight.XFramework.Presentation.ViewModelBase parent) : base(viewData, parent, parent.ViewLocator.CreateChild("RasterDialog", global::Keysight.XFramework.Common.LocatorTokenFlags.None), ((global::Keysight.XFramework.Presentation.Screen)(parent)).ServiceContext)
		{
			base.Initialize();
			base.AddValue(new global::Keysight.XFramework.Presentation.LocalStringValue("MarkerReadout")
			{
				StyleFunc = new global::System.Func<object>(() => global::System.Windows.Media.Brushes.Lime)
			});
			global::Xsa.Presentation.Pulse.PulseRasterTraceViewModel pulseRasterTraceViewModel = new global::Xsa.Presentation.Pulse.PulseRasterTraceViewModel(viewData, this, base.ViewLocator.CreateChild("TraceResult", global::Keysight.XFramework.Common.LocatorTokenFlags.None), base.ServiceContext);
			global::Keysight.XFramework.Presentation.IViewModel child = pulseRasterTraceViewModel;
			// Assigned only here; the same object is also registered as a child below.
			this.TraceResult = pulseRasterTraceViewModel;
			base.AddChild(child, true, false);
			((global::Keysight.XFramework.Presentation.ValueMetadataBase)(base.WindowTitle)).LabelFunc = new global::System.Func<string>(() => string.Format("{0} {1}", 10, global::Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Raster));
			base.Name.GetFunction = new global::System.Func<string>(global::Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Raster);
		}
	}
}
