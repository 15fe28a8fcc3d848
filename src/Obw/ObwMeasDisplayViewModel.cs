/*
 * Builds the occupied bandwidth measurement display settings panel. It adds an on/off control
 * bound to the "x dB Boundaries" parameter and a selector for "Boundary Frequency" with Offset and
 * Absolute labels, both bound to Data by parameter name. The constructor runs Initialize only when
 * the object is exactly this type, and the base setup runs before the controls are added.
 */
using System.Collections.Generic;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.Obw
{
	[View(typeof(ObwMeasDisplayView))]
	internal class ObwMeasDisplayViewModel : SettingsPanelViewModelEx
	{
		public ObwMeasDisplayViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext context)
			: base(meas, parent, locator, context)
		{
			if (GetType() == typeof(ObwMeasDisplayViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();

			// dynamic label setup
			Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;

			AddXdBBwBoundaries();
			AddBoundaryFrequency();
		}
		
		private void AddXdBBwBoundaries()
		{
			var stateVal = new BooleanParamValue(Data, "x dB Boundaries")
			{
				InitLabelType = BoolLabelType.OnOff,
				LabelFunc = SoftpanelResources.Methods.xdBBWBoundariesSingleRow
			};
			AddValue(stateVal);
		}

		private void AddBoundaryFrequency()
		{
			// Maps each BoundaryFrequencyType member to its display label; only Offset and
			// Absolute are listed, so only these two get labels.
			var dic = new Dictionary<object, LabelProvider>
			{
				{ Agilent.SA.Measurements.OccupiedBW.BoundaryFrequencyType.Offset, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Offset} },
				{ Agilent.SA.Measurements.OccupiedBW.BoundaryFrequencyType.Absolute, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Absolute} }
			};
			var boundFreqVal = new EnumParamValue(Data, "Boundary Frequency", dic)
			{
				LabelFunc = SoftpanelResources.Methods.BoundaryFrequency
			};
			AddValue(boundFreqVal);
		}
	}
}
