/*
 * Presents the gate result window. It sets up two display traces, a GateViewInfo that carries the
 * gate edges for drawing, a gesture callback that lets touches move those edges, and a sweep-time
 * numeric value. Refresh copies reference, minimum, start and stop from GateViewInfoProvider into
 * GateViewInfo and raises a change notification, so the drawn gate follows the underlying
 * parameters.
 */
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Xsa.Presentation.Graph;
using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	[View(typeof(GateView))]
	internal class GateViewViewModel : GeneralTraceStartLengthResultViewModel
	{
		private const int NUMBER_OF_TRACES = 2;
		private GateViewInfoProvider _gateViewInfoProvider;

		public GateViewInfo GateViewInfo { get; private set; }
		public IGateInfoGestureCallback GateInfoGestureCallback { get; private set; }

		 public GateViewViewModel(IViewDataEx
			viewData,
			ValuesInfo info,
			IViewModel parent,
			Locator locator,
			ServiceContext serviceContext)
			: base(viewData, info, parent, locator, serviceContext)
		{
			ResultName = "Gate";

			Initialize(info);
		}

		/// <summary>
		/// Runs the base initialization before anything else, then builds the provider over the
		/// same Data dictionary the base exposes.
		/// </summary>
		protected void Initialize(ValuesInfo info)
		{
			base.Initialize(info);

			WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Gate);
			Name.GetFunction = SoftpanelResources.Methods.Gate;

			for (int i = 0; i < NUMBER_OF_TRACES; i++)
			{
				Traces.Add(new DisplayTrace(i));
			}

			// The provider and the gesture handler share this instance, so drags write to the same
			// parameters that Refresh reads back.
			_gateViewInfoProvider = new GateViewInfoProvider(Data);

			GateViewInfo = new GateViewInfo
			{
				State = true,
			};
			GateInfoGestureCallback = new GateInfoGestureCallbackHandler(_gateViewInfoProvider);

			Values.Add(new NumericParamValue(Data, "GateViewSweepTime", null, true)
			{
				LabelFunc = SoftpanelResources.Methods.GateViewSweepTime1,
				Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations),
			});
		}

		/// <summary>
		/// Returns the value registered in Initialize under the GateViewSweepTime key.
		/// </summary>
		public NumericParamValue GateViewSweepTime { get { return (NumericParamValue)Values["GateViewSweepTime"]; } }

		protected override void Refresh()
		{
			base.Refresh();

			GateViewInfo.Reference = _gateViewInfoProvider.Reference;
			GateViewInfo.MinFast = _gateViewInfoProvider.MinFast;
			GateViewInfo.GateStart = _gateViewInfoProvider.GateStart;
			GateViewInfo.GateStop = _gateViewInfoProvider.GateStop;

			// Notifies on the whole GateViewInfo object after its four fields are updated.
			NotifyOfPropertyChange(() => GateViewInfo);
		}
	}
}
