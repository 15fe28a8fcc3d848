/*
 * Configures an amplitude-versus-time envelope view for a Bluetooth ACP measurement on top of the
 * in-band emissions envelope view model. A static builder creates the table that maps view slots
 * to data keys, label functions and enum choice lists, and it is passed to the base constructor.
 * The constructor then sets the result name and initializes only when the runtime type is exactly
 * this class. Marker handling reads only the first graph's marker table, formats Y in dBm and X as
 * time, and rebinds the X-marker input to the selected marker's parameter.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothAcp
{
	public class BluetoothAcpEnvelopeViewModel : InBandEmissionsEnvelopeViewModel
	{
		public BluetoothAcpEnvelopeViewModel(IViewDataEx viewData,
			IViewModel parent,
			Locator locator,
			ServiceContext serviceContext) : base(viewData, ConfigValuesInfo(),
			parent, locator, serviceContext)
		{
			ResultName = "RfEnvelope";

			// The exact-type check keeps a derived class's construction from running Initialize
			// here; it runs only when this class itself is built.
			if (this.GetType() == typeof(BluetoothAcpEnvelopeViewModel))
				Initialize(ValuesInfo);
		}

		/// <summary>
		/// Reconfigure Marker information
		/// </summary>
		protected override void InitializeMarkerAdapter()
		{
			// Trace 0 maps to table 0 and every other trace maps to -1, so markers on other traces
			// are not read from the Graph0 table.
			MarkerAdapter.TraceNumberConverter = (int n) => (n == 0) ? 0 : -1;  // Always use Graph0 marker table
			var yScaleConverter = new SingleUnitConverter("dBm", "{0:f2}");
			MarkerY.GetFunction = () =>
			{
				// Protect from asking for a trace that does not exist
				int selectedMarker = MarkerAdapter.GetSelectedNumber() - 1;
				// An inactive marker yields an empty readout instead of a value from a trace that
				// may not exist.
				if (!MarkerAdapter.GetState(selectedMarker))
					return String.Empty;

				return yScaleConverter.ConvertToString(MarkerAdapter.GetGraphY(selectedMarker), ValueConverterCulture.None);
			};

			var xScaleConverter = new TimeConverter(TimeScaling.Base6);  // need microsecond units because current floating scheme does not use "m" or "k" mult terminations
			InputMarkerX.Converter = xScaleConverter;
			InputMarkerX.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);

			// Ties ModifyAction to the selected marker, marker mode, display enable and trace
			// number data items.
			InputMarkerX.Modifier = new ValueModifier<ParamValue>(ModifyAction,
				Data[MarkerAdapter.Keys.SelectedMarker],
				Data[MarkerAdapter.Keys.Mode],
				Data["DisplayEnable"],
				Data[MarkerAdapter.Keys.TraceNumber]);

			MarkerX.GetFunction = () =>
			{
				// Protect from asking for a trace that does not exist
				int selectedMarker = MarkerAdapter.GetSelectedNumber() - 1;
				if (!MarkerAdapter.GetState(selectedMarker))
					return String.Empty;

				return xScaleConverter.ConvertToString(MarkerAdapter.GetGraphX(selectedMarker), ValueConverterCulture.None);
			};
		}

		/// <summary>
		/// Does nothing while the display is disabled. Otherwise it rebinds the input to the X
		/// element at the selected marker's index and shows it only for an active marker on trace
		/// 0. It then notifies and labels it delta time or time from the marker mode.
		/// </summary>
		private void ModifyAction(ParamValue pv)
		{
			if (!Data.SafeGet<IBooleanParameter>("DisplayEnable").Value)
				return;

			int selectedMarker = MarkerAdapter.GetSelectedNumber() - 1;
			pv.SafeSwapParam(Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.X)[selectedMarker]);
			pv.IsVisible = MarkerAdapter.GetState(selectedMarker) && (MarkerAdapter.GetTraceNumber(selectedMarker) == 0); // Always use Graph0 marker table
			pv.NotifyChange();
			pv.LabelFunc = (Xsa.Presentation.Graph.MarkerInfo.IsDelta(MarkerAdapter.GetMode(selectedMarker)))
							? new Func<string>(SoftpanelResources.Methods.MarkerDeltaTime)
							: SoftpanelResources.Methods.MarkerTime;
		}

		/// <summary>
		/// Every slot key added here must be unique, since each KeyMap, LabelFuncs and EnumTypes
		/// entry is added once per key.
		/// </summary>
		private static ValuesInfo ConfigValuesInfo()
		{
			var valsInfo = new ValuesInfo();
			// X-Axis
			valsInfo.KeyMap.Add("XScaleRef", "XReferenceValue");
			valsInfo.KeyMap.Add("XScalePerDiv", "XScalePerDivision");
			valsInfo.KeyMap.Add("XScaleRefPos", "XRefPosition_RfEnv");

			// X left side
			valsInfo.KeyMap.Add("XLeftRow2Value", "Resolution Band Width");
			// The RBW label pairs with the Resolution Band Width key mapped just above it.
			valsInfo.LabelFuncs.Add("XLeftRow2Value", new Func<string>(SoftpanelResources.Methods.RBW));

			// X left side pop up
			valsInfo.KeyMap.Add("XLeftPopup1", "XReferenceValue");
			valsInfo.KeyMap.Add("XLeftPopup2", "Resolution Band Width");
			valsInfo.LabelFuncs.Add("XLeftPopup2", new Func<string>(SoftpanelResources.Methods.RBW));

			// X middle
			valsInfo.KeyMap.Add("XCenterRow1Value", "XScalePerDivision");
			valsInfo.KeyMap.Add("XCenterPopup1", "XScalePerDivision");

			// X right side
			valsInfo.KeyMap.Add("XRightRow2_1Value", "DisplayTime");
			valsInfo.LabelFuncs.Add("XRightRow2_1Value", new Func<string>(SoftpanelResources.Methods.AcqTime));
			valsInfo.KeyMap.Add("XRightRow2_2Value", "EnvelopePoints");

			// X right side pop up
			valsInfo.KeyMap.Add("XRightPopup1", "XScalePerDivision");
			valsInfo.KeyMap.Add("XRightPopup2", "BTModeAcqTime");
			// end X-Axis

			// Y-Axis
			valsInfo.KeyMap.Add("ReferenceLevel", "ReferenceLevel_RF");
			valsInfo.KeyMap.Add("ScalePerDivision", "ScalePerDivision_RF");
			valsInfo.KeyMap.Add("YRefPosition", "YRefPosition_RF");
			valsInfo.KeyMap.Add("YAutoScaling", "YAutoScale_RF");
			valsInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
			
			valsInfo.KeyMap.Add("InputZ", "Impedance");
			// end Y-Axis

			List<object> list = new List<object> { YRefPosition.Bottom, YRefPosition.Center, YRefPosition.Top };
			valsInfo.EnumTypes.Add("YRefPosition", typeof(YRefPosition));
			valsInfo.EnumTypeLists.Add("YRefPosition", list);

			// Only dBm is offered as the Y-axis unit, which matches the dBm marker readout.
			List<object> yAxisUnitList = new List<object> { AntennaAmplitudeUnit.dBm };
			valsInfo.EnumTypes.Add("YAxisUnit", typeof(AntennaAmplitudeUnit));
			valsInfo.EnumTypeLists.Add("YAxisUnit", yAxisUnitList);

			// Left, Center and Right are mapped to positions 0, 1 and 2 and stored in MiscItems
			// under XREFPOS_MAP_KEY.
			var xRefPosMap = new Dictionary<int, int>
			{
				{ (Int32)XRefPosition.Left, 0 },
				{ (Int32)XRefPosition.Center, 1},
				{ (Int32)XRefPosition.Right, 2}
			};
			valsInfo.MiscItems[XREFPOS_MAP_KEY] = xRefPosMap;

			valsInfo.KeyMap.Add("MeasMethod", "MeasMethod");
			return valsInfo;
		}

		/// <summary>
		/// Supplies the envelope trace from the "RfEnvelopeTrace" data item in place of the base
		/// choice.
		/// </summary>
		protected override SAListParameter<float> GetEnvelopeTrace()
		{
			return Data.SafeGet<SAListParameter<float>>("RfEnvelopeTrace");
		}

		/// <summary>
		/// Supplies the time step between envelope samples from the "SampleInterval" data item.
		/// </summary>
		protected override IDoubleParameter GetSampleInterval()
		{
			return Data.SafeGet<IDoubleParameter>("SampleInterval");
		}
	}
}
