/*
 * Builds parameter value objects for the input and output settings from a data dictionary keyed by
 * parameter name, and decides which of them are visible. Port option lists come from boolean flags
 * in the "PlatformDatabase" hashtable, and the signal input list comes from license checks.
 * Visibility tests read their parameters from the dictionary each time they run. The mixer IF path
 * and user IF frequency values use those tests twice: once when built, and again in a modifier
 * delegate that is given the parameters it depends on.
 */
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
		/// <summary>
		/// The label type starts as None in the constructor and is then set to Off_On through
		/// InitLabelType; the label text is supplied as a method delegate, not a fixed string.
		/// </summary>
		public static BooleanParamValue GetSigId(IDataDictionary data)
		{
			IBooleanParameter parameter = data["SigID"] as IBooleanParameter;
			BooleanParamValue booleanParamValue = new BooleanParamValue(parameter, null, BoolLabelType.None);
			booleanParamValue.InitLabelType = BoolLabelType.Off_On;
			booleanParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.SignalID);
			return booleanParamValue;
		}

		/// <summary>
		/// The `as` cast yields null when "InputZCorrection" is missing or not an enum parameter;
		/// no option dictionary is passed, as both extra arguments are null.
		/// </summary>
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
		/// RF Input 1 is always offered; RF Input 2, RFIO FD and RFIO HD are added in that order
		/// when their flags are true. Example: 75-ohm input 2 absent, mmWave input 2 present, FD
		/// false and HD true gives RFInput1, RFInput2, RFIOHD.
		/// </summary>
		public static EnumParamValue GetRfInputPorts(IDataDictionary data)
		{
			Hashtable platFormDatabase = data.SafeGet<Hashtable>("PlatformDatabase");
			// Each flag is unboxed by a cast, so a missing key throws, because a Hashtable returns
			// null for a missing key. The || reads the mmWave key only when the 75-ohm flag is
			// false.
			bool rfInput2Available = (bool)platFormDatabase["RFInput2_75ohm_Available"] || (bool)platFormDatabase["RFInput2mmWaveAvailable"];
			bool rfioHdAvailable = (bool)platFormDatabase["RFIOHDAvailable"];
			bool rfioFdAvailable = (bool)platFormDatabase["RFIOFDAvailable"];
			// Each option maps an RfInputPort value to a label provider whose text comes from
			// GetGuiName on that same value.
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
			if (rfInput2Available)
			{
				options.Add(RfInputPort.RFInput2, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.RFInput2).GetGuiName((RfInputPort.RFInput2).ToString())
				});
			}
			if (rfioFdAvailable)
			{
				options.Add(RfInputPort.RFIOFD, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.RFIOFD).GetGuiName((RfInputPort.RFIOFD).ToString())
				});
			}
			if (rfioHdAvailable)
			{
				options.Add(RfInputPort.RFIOHD, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.RFIOHD).GetGuiName((RfInputPort.RFIOHD).ToString())
				});
			}
			// The port builders all bind to "RF Input Port" and differ only in the options they
			// pass.
			EnumParamValue enumParamValue = new EnumParamValue(data, "RF Input Port", options);
			enumParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.RfInputPort);
			return enumParamValue;
		}

		/// <summary>
		/// Starts empty, adds both IF inputs when available, then each head from A1 to A3 and B1 to
		/// B3 whose flag is true, and ends with RFIOScopeWave. Example: IF available and only heads
		/// A1 and B2 present gives IFInput1, IFInput2, A1, B2, RFIOScopeWave.
		/// </summary>
		public static EnumParamValue GetIfRfInputPorts(IDataDictionary data)
		{
			Hashtable platFormDatabase = data.SafeGet<Hashtable>("PlatformDatabase");
			// The RF input 2 and RFIO flags are read but never used to add options; they still throw if their keys
			// are missing.
			bool rfInput2Available = (bool)platFormDatabase["RFInput2_75ohm_Available"] || (bool)platFormDatabase["RFInput2mmWaveAvailable"];
			bool rfioHdAvailable = (bool)platFormDatabase["RFIOHDAvailable"];
			bool rfioFdAvailable = (bool)platFormDatabase["RFIOFDAvailable"];
			// All flags are read before any option is added, so one missing key throws before the
			// dictionary is filled.
			bool ifInputOutputAvailable = (bool)platFormDatabase["IFInputOutputAvailable"];
			bool headA1Available = (bool)platFormDatabase["RFInputHeadA1Available"];
			bool headA2Available = (bool)platFormDatabase["RFInputHeadA2Available"];
			bool headA3Available = (bool)platFormDatabase["RFInputHeadA3Available"];
			bool headB1Available = (bool)platFormDatabase["RFInputHeadB1Available"];
			bool headB2Available = (bool)platFormDatabase["RFInputHeadB2Available"];
			bool headB3Available = (bool)platFormDatabase["RFInputHeadB3Available"];
			Dictionary<object, LabelProvider> options = new Dictionary<object, LabelProvider>();
			// One IF availability rfInput2Available adds both IF inputs together.
			if (ifInputOutputAvailable)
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
			if (headA1Available)
			{
				options.Add(RfInputPort.A1, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.A1).GetGuiName((RfInputPort.A1).ToString())
				});
			}
			if (headA2Available)
			{
				options.Add(RfInputPort.A2, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.A2).GetGuiName((RfInputPort.A2).ToString())
				});
			}
			if (headA3Available)
			{
				options.Add(RfInputPort.A3, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.A3).GetGuiName((RfInputPort.A3).ToString())
				});
			}
			if (headB1Available)
			{
				options.Add(RfInputPort.B1, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.B1).GetGuiName((RfInputPort.B1).ToString())
				});
			}
			if (headB2Available)
			{
				options.Add(RfInputPort.B2, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.B2).GetGuiName((RfInputPort.B2).ToString())
				});
			}
			if (headB3Available)
			{
				options.Add(RfInputPort.B3, new LabelProvider
				{
					LabelFunc = () => (RfInputPort.B3).GetGuiName((RfInputPort.B3).ToString())
				});
			}
			// Added with no flag check, so with every flag false it is the only option.
			options.Add(RfInputPort.RFIOScopeWave, new LabelProvider
			{
				LabelFunc = () => (RfInputPort.RFIOScopeWave).GetGuiName((RfInputPort.RFIOScopeWave).ToString())
			});
			EnumParamValue enumParamValue = new EnumParamValue(data, "RF Input Port", options);
			enumParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.RfInputPort);
			return enumParamValue;
		}

		/// <summary>
		/// Always offers exactly IFInput1 and IFInput2, with no platform lookup.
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

		/// <summary>
		/// Returns null when "Input Coupling" is missing or not an enum parameter, so callers must
		/// check the result. Visibility is set once from the platform coupling flags and has no
		/// modifier to update it later.
		/// </summary>
		public static EnumParamValue GetInputCoupling(IDataDictionary data)
		{
			EnumParamValue enumParamValue = null;
			IEnumParameter parameter = data["Input Coupling"] as IEnumParameter;
			if (parameter != null)
			{
				EnumParamValue inputCoupling = new EnumParamValue(parameter, null, null);
				inputCoupling.LabelFunc = new Func<string>(SoftpanelResources.Methods.RFCoupling);
				inputCoupling.LabelNoteFunc = new Func<string>(SoftpanelResources.Methods.RFCouplingNote);
				inputCoupling.IsVisible = IsInputCouplingVisible(data);
				enumParamValue = inputCoupling;
			}
			return enumParamValue;
		}

		/// <summary>
		/// RF input is always first; external mixer, baseband IQ and audio follow in that order,
		/// each only when licensed. Unlike the port builders, this passes a plain list of values
		/// without per-option labels.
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
		/// True only when the input is the external mixer, the mixer reports ready and the band is
		/// Q, Q2 or Q3. Example: a ready mixer on band Q2 gives true, and the same mixer on any
		/// other band gives false. The &amp;&amp; chain stops at the first false test.
		/// </summary>
		public static bool IsMixerPathVisible(IDataDictionary data)
		{
			IEnumParameter inputPort = data.SafeGet<IEnumParameter>("Input Port");
			IBooleanParameter mixerReady = data.SafeGet<IBooleanParameter>("External Mixer Ready");
			IEnumParameter mixerBand = data.SafeGet<IEnumParameter>("ExtMixBand");
			return inputPort.Value.Equals(SignalInput.ExternalMixer) && mixerReady.Value && (mixerBand.Value.Equals(ExtMixSelection.Q) || mixerBand.Value.Equals(ExtMixSelection.Q2) || mixerBand.Value.Equals(ExtMixSelection.Q3));
		}

		/// <summary>
		/// Adds one test to IsMixerPathVisible: the IF path must be User. So the user IF frequency
		/// can be visible only when the mixer path conditions also hold.
		/// </summary>
		public static bool IsMixerIFFreqVisible(IDataDictionary data)
		{
			IEnumParameter inputPort = data.SafeGet<IEnumParameter>("Input Port");
			IBooleanParameter mixerReady = data.SafeGet<IBooleanParameter>("External Mixer Ready");
			IEnumParameter mixerBand = data.SafeGet<IEnumParameter>("ExtMixBand");
			IEnumParameter ifPath = data.SafeGet<IEnumParameter>("ExternalMixerIFPath");
			return inputPort.Value.Equals(SignalInput.ExternalMixer) && mixerReady.Value && (mixerBand.Value.Equals(ExtMixSelection.Q) || mixerBand.Value.Equals(ExtMixSelection.Q2) || mixerBand.Value.Equals(ExtMixSelection.Q3)) && ifPath.Value.Equals(MixerIFPath.User);
		}

		/// <summary>
		/// The non-short-circuit &amp; reads both keys every time. The result is true only when the
		/// platform supports both DC and AC coupling.
		/// </summary>
		public static bool IsInputCouplingVisible(IDataDictionary data)
		{
			Hashtable platFormDatabase = data.SafeGet<Hashtable>("PlatformDatabase");
			bool dcCouplingAvailable = (bool)platFormDatabase["RFInputDCCoupling"];
			bool acCouplingAvailable = (bool)platFormDatabase["RFInputACCoupling"];
			return dcCouplingAvailable & acCouplingAvailable;
		}

		/// <summary>
		/// Visible when any of the four flags is true. The preselector flag is read through SafeGet
		/// instead of a cast. | reads every flag, though the || inside still skips the mmWave key
		/// when the 75-ohm flag is true.
		/// </summary>
		public static bool IsRfInputVisible(IDataDictionary data)
		{
			Hashtable platFormDatabase = data.SafeGet<Hashtable>("PlatformDatabase");
			bool rfioAvailable = (bool)platFormDatabase["RFIOAvailable"];
			bool rfInput2Available = (bool)platFormDatabase["RFInput2_75ohm_Available"] || (bool)platFormDatabase["RFInput2mmWaveAvailable"];
			bool highPowerRfioAvailable = (bool)platFormDatabase["HighPowerRFIOAvailable"];
			bool preselectorAvailable = platFormDatabase.SafeGet<bool>("RF Preselector Avail");
			return rfioAvailable | rfInput2Available | highPowerRfioAvailable | preselectorAvailable;
		}

		/// <summary>
		/// Visible unless the instrument's product family is one of the two excluded here.
		/// </summary>
		public static bool IsRfCalibratorVisible(IDataDictionary data)
		{
			return LicenseUtil.InstrumentProductFamily != ProductFamilyEnum.M9392A && LicenseUtil.InstrumentProductFamily != ProductFamilyEnum.M9391A;
		}

		/// <summary>
		/// Visibility is set once now, and the modifier delegate applies IsMixerPathVisible again.
		/// The modifier is given the ready flag, band, USB model and input port parameters as its
		/// dependencies.
		/// </summary>
		public static EnumParamValue GetMixerIFPath(IDataDictionary data)
		{
			IEnumParameter inputPort = data.SafeGet<IEnumParameter>("Input Port");
			IBooleanParameter mixerReady = data.SafeGet<IBooleanParameter>("External Mixer Ready");
			IEnumParameter mixerBand = data.SafeGet<IEnumParameter>("ExtMixBand");
			IEnumParameter usbModel = data.SafeGet<IEnumParameter>("ExtMixUSBModel");
			EnumParamValue enumParamValue = new EnumParamValue(data, "ExternalMixerIFPath");
			enumParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.MixerPath);
			enumParamValue.IsVisible = IsMixerPathVisible(data);
			IBooleanParameter mixerReadyDependency = mixerReady;
			IEnumParameter mixerBandDependency = mixerBand;
			IEnumParameter usbModelDependency = usbModel;
			// The delegate captures data, not the parameters, so each run looks the parameters up
			// again.
			enumParamValue.Modifier = new ValueModifier<ParamValue>(delegate(ParamValue pv)
			{
				((ValueMetadataBase)pv).IsVisible = IsMixerPathVisible(data);
			}, new object[4] { mixerReadyDependency, mixerBandDependency, usbModelDependency, inputPort });
			return enumParamValue;
		}

		/// <summary>
		/// Follows the GetMixerIFPath pattern, but also lists the IF path parameter as a
		/// dependency, because IsMixerIFFreqVisible tests it.
		/// </summary>
		public static NumericParamValue GetUserIFFreq(IDataDictionary data)
		{
			IEnumParameter inputPort = data.SafeGet<IEnumParameter>("Input Port");
			IBooleanParameter mixerReady = data.SafeGet<IBooleanParameter>("External Mixer Ready");
			IEnumParameter mixerBand = data.SafeGet<IEnumParameter>("ExtMixBand");
			IEnumParameter usbModel = data.SafeGet<IEnumParameter>("ExtMixUSBModel");
			IEnumParameter ifPath = data.SafeGet<IEnumParameter>("ExternalMixerIFPath");
			NumericParamValue numericParamValue = new NumericParamValue(data, "ExternalMixerUserIFFreq");
			numericParamValue.LabelFunc = new Func<string>(SoftpanelResources.Methods.UserIFFreq);
			// The units accept frequency terminations and are parsed without semantics.
			numericParamValue.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
			numericParamValue.IsVisible = IsMixerIFFreqVisible(data);
			IBooleanParameter mixerReadyDependency = mixerReady;
			IEnumParameter mixerBandDependency = mixerBand;
			IEnumParameter usbModelDependency = usbModel;
			IEnumParameter ifPathDependency = ifPath;
			numericParamValue.Modifier = new ValueModifier<ParamValue>(delegate(ParamValue pv)
			{
				((ValueMetadataBase)pv).IsVisible = IsMixerIFFreqVisible(data);
			}, new object[5] { mixerReadyDependency, mixerBandDependency, usbModelDependency, ifPathDependency, inputPort });
			return numericParamValue;
		}
	}
}
