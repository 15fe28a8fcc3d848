/*
 * Builds the trace control settings panel with two toggles, max hold and min hold, each bound to a
 * boolean measurement parameter and labelled as an action rather than an on/off state.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.EdgeEvm
{
	[View(typeof(EdgeEvmTraceControlPanelView))]
	public class EdgeEvmTraceControlPanelViewModel : SettingsPanelViewModelEx
	{
		#region Constructor
		public EdgeEvmTraceControlPanelViewModel(IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(meas, parent, viewLocator, serviceContext)
		{
			// Setup runs here only when the object is exactly this type, not a derived one.
			if (GetType() == typeof(EdgeEvmTraceControlPanelViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();

			Name.GetFunction = SoftpanelResources.Methods.TraceControl;

			BooleanParamValue maxHold = new BooleanParamValue(Data,
								"MaxHoldState");
			// Both toggles share this action label type and take their label text from the
			// softpanel resources.
			maxHold.InitLabelType = BoolLabelType.Action;
			maxHold.LabelFunc = SoftpanelResources.Methods.MaxHoldTrace;
			AddValue(maxHold);

			BooleanParamValue minHold = new BooleanParamValue(Data,
								"MinHoldState");
			minHold.InitLabelType = BoolLabelType.Action;
			minHold.LabelFunc = SoftpanelResources.Methods.MinHoldTrace;
			AddValue(minHold);
		}

		#endregion
	}
}
