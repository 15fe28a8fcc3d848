/*
 * Builds the trace-detector display values for a measurement: AddParameters creates an on/off
 * boolean value for each of four keys, but only for keys present in the key map, so a measurement
 * lacking a key gets no value of that name.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Pvt
{
	internal class PvtTraceDetectorViewData : DisplayViewData
	{
		#region Constructors

		public PvtTraceDetectorViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{

		}
		#endregion

		#region AddParameters
		protected override void AddParameters()
		{
			IDictionary<string, string> info = ValuesInfo.KeyMap;

			if (info.ContainsKey("MaxHoldState"))
			{
				var max = new BooleanParamValue(Data, "MaxHoldState", info);
				// OnOff sets the value's boolean labels to the On/Off style; the same setting is
				// repeated for each of the four values.
				max.InitLabelType = BoolLabelType.OnOff;
				max.LabelFunc = SoftpanelResources.Methods.MaxHoldState;
				AddValue(max);
			}

			if (info.ContainsKey("MinHoldState"))
			{
				var min = new BooleanParamValue(Data, "MinHoldState", info);
				min.InitLabelType = BoolLabelType.OnOff;
				min.LabelFunc = SoftpanelResources.Methods.MinHoldState;
				AddValue(min);
			}

			if (info.ContainsKey("PVT_70usRMSTraceState"))
			{
				// The link type is fetched only inside this branch because the 70 µs RMS value is
				// the only one that depends on it.
				var linkType = Data.SafeGet<IEnumParameter>("DemodLTELinkType");
				var state70usRMS = new BooleanParamValue(Data, "PVT_70usRMSTraceState", info);
				state70usRMS.InitLabelType = BoolLabelType.OnOff;
				state70usRMS.LabelFunc = SoftpanelResources.Methods.Power70usRMSTraceState;
				// The modifier takes the link-type parameter as its input and sets the value
				// read-only whenever that link type is anything other than Tdd.
				state70usRMS.Modifier = new ValueModifier<ParamValue>(pv => pv.IsReadOnly = ((LteLinkType)linkType.Value != LteLinkType.Tdd), linkType);
				AddValue(state70usRMS);
			}

			if (info.ContainsKey("PVT_BurstTraceState"))
			{
				var stateBurst = new BooleanParamValue(Data, "PVT_BurstTraceState", info);
				stateBurst.InitLabelType = BoolLabelType.OnOff;
				stateBurst.LabelFunc = SoftpanelResources.Methods.BurstTraceState;
				AddValue(stateBurst);
			}
		}
		#endregion
	}
}
