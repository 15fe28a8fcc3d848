using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.SA.InstConfInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections;
using System.Collections.Generic;
using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;


namespace Xsa.Presentation
{
	internal class InputOutputUtil
	{
		public static BooleanParamValue GetSigId(IDataDictionary data)
		{
			IBooleanParameter parameter = data["SigID"] as IBooleanParameter;
			BooleanParamValue booleanParamValue = new BooleanParamValue(parameter, null, BoolLabelType.None);
			booleanParamValue.InitLabelType = BoolLabelType.Off_On;
			booleanParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.SignalID);
			return booleanParamValue;
		}

		public static EnumParamValue GetImpedance(IDataDictionary data)
		{
			IEnumParameter parameter = data["InputZCorrection"] as IEnumParameter;
			EnumParamValue enumParamValue = new EnumParamValue(parameter, null, null);
			enumParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.InputZCorrection1);
			return enumParamValue;
		}

		public static EnumParamValue GetRfInputPort(IDataDictionary data)
		{
			IEnumParameter parameter = data["RF Input Port"] as IEnumParameter;
			EnumParamValue enumParamValue = new EnumParamValue(parameter, null, null);
			enumParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.RfInputPort);
			return enumParamValue;
		}

		/// <summary>
		/// Builds the RF port choices from the platform database. RFInput1 is always offered; the
		/// others only when the hardware reports them.
		/// </summary>
		public static EnumParamValue GetRfInputPorts(IDataDictionary data)
		{
			Hashtable platFormDatabase = data.SafeGet<Hashtable>("PlatformDatabase");
			// Input 2 is offered if either its 75 ohm or its mmWave variant exists. Each flag is
			// cast straight from the table, so a missing key or a non-bool value throws.
			bool flag = (bool)platFormDatabase["RFInput2_75ohm_Available"] || (bool)platFormDatabase["RFInput2mmWaveAvailable"];
			bool flag2 = (bool)platFormDatabase["RFIOHDAvailable"];
			bool flag3 = (bool)platFormDatabase["RFIOFDAvailable"];
			Dictionary<object, LabelProvider> options = new Dictionary<object, LabelProvider>
			{
				{
					RfInputPort.RFInput1,
					new LabelProvider
					{
						LabelFunc = () => (RfInputPort.RFInput1).GetGuiName((RfInputPort.RFInput1).ToString())
					}
				}
			};
			if (flag)
			{
				options.Add(RfInputPort.RFInput2, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.RFInput2).GetGuiName((RfInputPort.RFInput2).ToString())
				});
			}
			// The full-duplex port is added before the half-duplex one, which sets their order in
			// the option list.
			if (flag3)
			{
				options.Add(RfInputPort.RFIOFD, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.RFIOFD).GetGuiName((RfInputPort.RFIOFD).ToString())
				});
			}
			if (flag2)
			{
				options.Add(RfInputPort.RFIOHD, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.RFIOHD).GetGuiName((RfInputPort.RFIOHD).ToString())
				});
			}
			EnumParamValue enumParamValue = new EnumParamValue(data, "RF Input Port", options);
			enumParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.RfInputPort);
			return enumParamValue;
		}

		/// <summary>
		/// Unlike GetRfInputPorts, RFInput1 is not offered here. The list starts empty and
		/// RFIOScopeWave is always appended last, so it is never empty.
		/// </summary>
		public static EnumParamValue GetIfRfInputPorts(IDataDictionary data)
		{
			Hashtable platFormDatabase = data.SafeGet<Hashtable>("PlatformDatabase");
			// Flags 1 to 3 are read but never used to add options; they still throw if their keys
			// are missing.
			bool flag = (bool)platFormDatabase["RFInput2_75ohm_Available"] || (bool)platFormDatabase["RFInput2mmWaveAvailable"];
			bool flag2 = (bool)platFormDatabase["RFIOHDAvailable"];
			bool flag3 = (bool)platFormDatabase["RFIOFDAvailable"];
			bool flag4 = (bool)platFormDatabase["IFInputOutputAvailable"];
			bool flag5 = (bool)platFormDatabase["RFInputHeadA1Available"];
			bool flag6 = (bool)platFormDatabase["RFInputHeadA2Available"];
			bool flag7 = (bool)platFormDatabase["RFInputHeadA3Available"];
			bool flag8 = (bool)platFormDatabase["RFInputHeadB1Available"];
			bool flag9 = (bool)platFormDatabase["RFInputHeadB2Available"];
			bool flag10 = (bool)platFormDatabase["RFInputHeadB3Available"];
			Dictionary<object, LabelProvider> options = new Dictionary<object, LabelProvider>();
			// One IF availability flag adds both IF inputs together.
			if (flag4)
			{
				options.Add(RfInputPort.IFInput1, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.IFInput1).GetGuiName((RfInputPort.IFInput1).ToString())
				});
				options.Add(RfInputPort.IFInput2, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.IFInput2).GetGuiName((RfInputPort.IFInput2).ToString())
				});
			}
			if (flag5)
			{
				options.Add(RfInputPort.A1, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.A1).GetGuiName((RfInputPort.A1).ToString())
				});
			}
			if (flag6)
			{
				options.Add(RfInputPort.A2, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.A2).GetGuiName((RfInputPort.A2).ToString())
				});
			}
			if (flag7)
			{
				options.Add(RfInputPort.A3, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.A3).GetGuiName((RfInputPort.A3).ToString())
				});
			}
			if (flag8)
			{
				options.Add(RfInputPort.B1, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.B1).GetGuiName((RfInputPort.B1).ToString())
				});
			}
			if (flag9)
			{
				options.Add(RfInputPort.B2, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.B2).GetGuiName((RfInputPort.B2).ToString())
				});
			}
			if (flag10)
			{
				options.Add(RfInputPort.B3, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.B3).GetGuiName((RfInputPort.B3).ToString())
				});
			}
			options.Add(RfInputPort.RFIOScopeWave, new LabelProvider
			{
				LabelFunc = () => (RfInputPort.RFIOScopeWave).GetGuiName((RfInputPort.RFIOScopeWave).ToString())
			});
			EnumParamValue enumParamValue = new EnumParamValue(data, "RF Input Port", options);
			enumParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.RfInputPort);
			return enumParamValue;
		}

		/// <summary>
		/// Offers only the two IF inputs, with no hardware check.
		/// </summary>
		public static EnumParamValue GetIfInputPorts(IDataDictionary data)
		{
			Dictionary<object, LabelProvider> options = new Dictionary<object, LabelProvider>
			{
				{
					RfInputPort.IFInput1,
					new LabelProvider
					{
						LabelFunc = () => (RfInputPort.IFInput1).GetGuiName((RfInputPort.IFInput1).ToString())
					}
				},
				{
					RfInputPort.IFInput2,
					new LabelProvider
					{
						LabelFunc = () => (RfInputPort.IFInput2).GetGuiName((RfInputPort.IFInput2).ToString())
					}
				}
			};
			EnumParamValue enumParamValue = new EnumParamValue(data, "RF Input Port", options);
			enumParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.RfInputPort);
			return enumParamValue;
		}

		public static EnumParamValue GetInputCoupling(IDataDictionary data)
		{
			// Returns null when the data has no "Input Coupling" enum parameter, so callers must
			// check the result.
			EnumParamValue enumParamValue = null;
			IEnumParameter parameter = data["Input Coupling"] as IEnumParameter;
			if (parameter != null)
			{
				EnumParamValue enumParamValue2 = new EnumParamValue(parameter, null, null);
				enumParamValue2.LabelFunc = new Func<string>(SoftpanelResources.Methods.RFCoupling);
				enumParamValue2.LabelNoteFunc = new Func<string>(SoftpanelResources.Methods.RFCouplingNote);
				// Visibility is fixed when the value is built and has no modifier, so it does not
				// follow later changes.
				enumParamValue2.IsVisible = IsInputCouplingVisible(data);
				enumParamValue = enumParamValue2;
			}
			return enumParamValue;
		}

		/// <summary>
		/// RFIn is always first. The other inputs are added in a fixed order, each only if
		/// licensed.
		/// </summary>
		public static EnumParamValue GetSignalInputEnumParamValue(IDataDictionary data)
		{
			List<object> list = new List<object>();
			list.Add(SignalInput.RFIn);
			if (IoUtils.ExtMixerIsLicensed)
			{
				list.Add(SignalInput.ExternalMixer);
			}
			if (IoUtils.BbiqIsLicensed)
			{
				list.Add(SignalInput.BbIQ);
			}
			if (IoUtils.AudioInputIsLicensed)
			{
				list.Add(SignalInput.Audio);
			}
			EnumParamValue enumParamValue = new EnumParamValue(data, "Input Port", list);
			enumParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.SelectInput);
			return enumParamValue;
		}

		/// <summary>
		/// Visible only when the external mixer is selected, reports ready, and the band is Q, Q2
		/// or Q3. Any other band hides the path.
		/// </summary>
		public static bool IsMixerPathVisible(IDataDictionary data)
		{
			IEnumParameter param = data.SafeGet<IEnumParameter>("Input Port");
			IBooleanParameter param2 = data.SafeGet<IBooleanParameter>("External Mixer Ready");
			IEnumParameter param3 = data.SafeGet<IEnumParameter>("ExtMixBand");
			return param.Value.Equals(SignalInput.ExternalMixer) && param2.Value && (param3.Value.Equals(ExtMixSelection.Q) || param3.Value.Equals(ExtMixSelection.Q2) || param3.Value.Equals(ExtMixSelection.Q3));
		}

		/// <summary>
		/// Same test as IsMixerPathVisible, plus the IF path must be User, since the user IF
		/// frequency applies only then.
		/// </summary>
		public static bool IsMixerIFFreqVisible(IDataDictionary data)
		{
			IEnumParameter param = data.SafeGet<IEnumParameter>("Input Port");
			IBooleanParameter param2 = data.SafeGet<IBooleanParameter>("External Mixer Ready");
			IEnumParameter param3 = data.SafeGet<IEnumParameter>("ExtMixBand");
			IEnumParameter param4 = data.SafeGet<IEnumParameter>("ExternalMixerIFPath");
			return param.Value.Equals(SignalInput.ExternalMixer) && param2.Value && (param3.Value.Equals(ExtMixSelection.Q) || param3.Value.Equals(ExtMixSelection.Q2) || param3.Value.Equals(ExtMixSelection.Q3)) && param4.Value.Equals(MixerIFPath.User);
		}

		public static bool IsInputCouplingVisible(IDataDictionary data)
		{
			Hashtable platFormDatabase = data.SafeGet<Hashtable>("PlatformDatabase");
			bool flag = (bool)platFormDatabase["RFInputDCCoupling"];
			bool flag2 = (bool)platFormDatabase["RFInputACCoupling"];
			// Coupling is shown only when both DC and AC are supported; with just one there is
			// nothing to choose.
			return flag & flag2;
		}

		public static bool IsRfInputVisible(IDataDictionary data)
		{
			Hashtable platFormDatabase = data.SafeGet<Hashtable>("PlatformDatabase");
			bool result = (bool)platFormDatabase["RFIOAvailable"];
			bool result2 = (bool)platFormDatabase["RFInput2_75ohm_Available"] || (bool)platFormDatabase["RFInput2mmWaveAvailable"];
			bool result3 = (bool)platFormDatabase["HighPowerRFIOAvailable"];
			// SafeGet is used only for the preselector flag, so that key may be missing. The other
			// three keys are cast directly and must be present.
			bool result4 = platFormDatabase.SafeGet<bool>("RF Preselector Avail");
			return result | result2 | result3 | result4;
		}

		public static bool IsRfCalibratorVisible(IDataDictionary data)
		{
			// The calibrator is hidden only for the M9392A and M9391A families. Every other family
			// shows it.
			return LicenseUtil.InstrumentProductFamily != ProductFamilyEnum.M9392A && LicenseUtil.InstrumentProductFamily != ProductFamilyEnum.M9391A;
		}

		public static EnumParamValue GetMixerIFPath(IDataDictionary data)
		{
			IEnumParameter param = data.SafeGet<IEnumParameter>("Input Port");
			IBooleanParameter param2 = data.SafeGet<IBooleanParameter>("External Mixer Ready");
			IEnumParameter param3 = data.SafeGet<IEnumParameter>("ExtMixBand");
			IEnumParameter param4 = data.SafeGet<IEnumParameter>("ExtMixUSBModel");
			EnumParamValue enumParamValue = new EnumParamValue(data, "ExternalMixerIFPath");
			enumParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.MixerPath);
			enumParamValue.IsVisible = IsMixerPathVisible(data);
			IBooleanParameter param5 = param2;
			IEnumParameter param6 = param3;
			IEnumParameter param7 = param4;
			// Recomputes visibility whenever any listed parameter changes. The USB model is in the
			// list even though the visibility test does not read it.
			enumParamValue.Modifier = new ValueModifier<ParamValue>(delegate(ParamValue pv)
			{
				((ValueMetadataBase)pv).IsVisible = IsMixerPathVisible(data);
			}, new object[4] { param5, param6, param7, param });
			return enumParamValue;
		}

		public static NumericParamValue GetUserIFFreq(IDataDictionary data)
		{
			IEnumParameter param = data.SafeGet<IEnumParameter>("Input Port");
			IBooleanParameter param2 = data.SafeGet<IBooleanParameter>("External Mixer Ready");
			IEnumParameter param3 = data.SafeGet<IEnumParameter>("ExtMixBand");
			IEnumParameter param4 = data.SafeGet<IEnumParameter>("ExtMixUSBModel");
			IEnumParameter param5 = data.SafeGet<IEnumParameter>("ExternalMixerIFPath");
			NumericParamValue numericParamValue = new NumericParamValue(data, "ExternalMixerUserIFFreq");
			numericParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.UserIFFreq);
			numericParamValue.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
			numericParamValue.IsVisible = IsMixerIFFreqVisible(data);
			IBooleanParameter param6 = param2;
			IEnumParameter param7 = param3;
			IEnumParameter param8 = param4;
			IEnumParameter param9 = param5;
			// Five parameters trigger the recheck, including the IF path that decides whether the
			// frequency is shown.
			numericParamValue.Modifier = new ValueModifier<ParamValue>(delegate(ParamValue pv)
			{
				((ValueMetadataBase)pv).IsVisible = IsMixerIFFreqVisible(data);
			}, new object[5] { param6, param7, param8, param9, param });
			return numericParamValue;
		}
	}
}
