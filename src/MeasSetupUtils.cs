/*
 * Static helpers that build view-layer values for common measurement setup controls from an
 * IDataDictionary: enum choices with label dictionaries, numeric entries, on/off switches and
 * actions. The action builders return null when their ImmediateAction is not found. The Add
 * methods insert directly into a given ViewData and skip silently when the parameter is absent or
 * of another type. Where visibility is set, it is computed once when the value is built, from
 * licensing, IF path helpers, ValuesInfo or parameter state. The preset and auto-couple actions go
 * through the undo/redo service when it is present and disk access is licensed.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.TxSpur;
using Keysight.XFramework;
namespace Xsa.Presentation
{
    public static class MeasSetupUtils
    {
		#region AverageStateFactory AverageType
		public static EnumParamValue GetAverageStateFactoryAverageTypeValue(IDataDictionary data, ValuesInfo valuesInfo = null)
		{
			// Maps the AverageStateFactory enum members to labels. It is handed to
			// GetAverageTypeValue inside a new ValuesInfo, so that method uses it in place of its
			// own default AverageType labels.
			Dictionary<object, LabelProvider> dict = new Dictionary<object, LabelProvider>
			{
				{ AverageStateFactory.AverageType.LogPowerAvg, new LabelProvider { LabelFunc = SoftpanelResources.Methods.LogPwrAvg } },
				{ AverageStateFactory.AverageType.PowerRMS, new LabelProvider { LabelFunc = SoftpanelResources.Methods.PowerRMS } },
				{ AverageStateFactory.AverageType.Voltage, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Voltage } }
			};

			ValuesInfo info = new ValuesInfo();
			info.EnumTypeDictionary.Add("Average Type", dict);
			info.EnumTypes.Add("Average Type", typeof(AverageStateFactory.AverageType));

			return GetAverageTypeValue(data, info);
		}

		public static EnumParamValue GetAverageTypeValue(IDataDictionary data, ValuesInfo valuesInfo = null)
		{
			Dictionary<object, LabelProvider> dict = new Dictionary<object, LabelProvider>
			{
				{ AverageType.LogPowerVideo, new LabelProvider { LabelFunc = SoftpanelResources.Methods.LogPwrVideo } },
				{ AverageType.PowerRMS, new LabelProvider { LabelFunc = SoftpanelResources.Methods.PowerRMS } },
				{ AverageType.Voltage, new LabelProvider { LabelFunc = SoftpanelResources.Methods.Voltage } }
			};

			// Determine what dictionary to use. If one was specified in the valuesInfo, use that,
			// if not create our own using the dictionary above and register it. It will be used later.
			Dictionary<object, LabelProvider> avgTypeDict = dict; // Start with the default dictionary
			// Both branches below leave dictToUse holding a non-null "Average Type" entry, so the
			// lookup when the value is built cannot miss.
			IDictionary<string, Dictionary<object, LabelProvider>> dictToUse = new Dictionary<string, Dictionary<object, LabelProvider>>();
			// A ValuesInfo whose EnumTypeDictionary lacks "Average Type" falls back to the default
			// dictionary.
			if (valuesInfo != null && valuesInfo.EnumTypeDictionary != null && valuesInfo.EnumTypeDictionary.ContainsKey("Average Type") && valuesInfo.EnumTypeDictionary["Average Type"] != null)
			{
				dictToUse = valuesInfo.EnumTypeDictionary;
			}
			else
			{
				dictToUse.Add("Average Type", avgTypeDict);
			}

			EnumParamValue avg = new EnumParamValue(data, "Average Type", dictToUse["Average Type"]);
			avg.LabelFunc = SoftpanelResources.Methods.AverageTypeLong;

			return avg;
		}
		#endregion

		public static ActionValue GetAutoCoupleValue(IDataDictionary data)
		{
			// A null result means data has no auto-couple action, and the method then returns null
			// so callers can skip the control.
			var autoCoupleImmediateAction = data.SafeGet<ImmediateAction>("Do Auto Couple Immediate Action");
			if (autoCoupleImmediateAction != null)
			{
				var autoCouple = new ActionValue("Do Auto Couple Immediate Action")
				{
					Action = () =>
					{
						// The undo/redo service is resolved each time the action runs, not when
						// the value is built.
						var undoRedoManager = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IUndoRedoManager>();
						Action autoCopleAction = () =>
						{
							if (autoCoupleImmediateAction.CallbackDelegate != null)
							{
								// The callback is called late-bound through DynamicInvoke with the
								// single argument CoupleType.ResolutionBandwidth. A missing
								// callback makes the action do nothing.
								autoCoupleImmediateAction.CallbackDelegate.DynamicInvoke(CoupleType.ResolutionBandwidth);
							}
						};

						if (undoRedoManager != null)
						{
							// When the service exists and disk access is licensed, the delegate is
							// passed to TransactChange along with a SaveRecallUndoRedoItem built
							// around the same delegate. Otherwise it is called directly.
							if (LicenseUtil.IsDiskAccessAllowed)
							{
								undoRedoManager.TransactChange(new SaveRecallUndoRedoItem(SoftpanelResources.AutoCouple, SoftpanelResources.Methods.AutoCouple, autoCopleAction), autoCopleAction);
							}
							else
							{
								autoCopleAction();
							}
						}
						else
						{
							autoCopleAction();
						}
					},
					LabelFunc = SoftpanelResources.Methods.AutoCouple,
					Undoable = false
				};
				return autoCouple;
			}
			else
			{
				return null;
			}
		}

		public static ActionValue GetPresetValue(IDataDictionary data, string key = "Measurement Preset Immediate Action")
		{
			// The as-cast yields null when the entry under key is not an ImmediateAction, and the
			// method then returns null. The key parameter lets callers bind a preset action stored
			// under another name.
			var presetImmediateAction = data[key] as ImmediateAction;
			if (presetImmediateAction != null)
			{
				var preset = new ActionValue(key)
				{
					Action = () =>
					{
						var undoRedoManager = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IUndoRedoManager>();
						Action actPresetAction = () =>
						{
							if (presetImmediateAction.CallbackDelegate != null)
							{
								// Unlike auto couple, the preset callback is invoked with no
								// arguments.
								presetImmediateAction.CallbackDelegate.DynamicInvoke();
							}
						};

						if (undoRedoManager != null)
						{
							if (LicenseUtil.IsDiskAccessAllowed)
							{
								undoRedoManager.TransactChange(
									new SaveRecallUndoRedoItem(
										SoftpanelResources.MeasPreset,
										SoftpanelResources.Methods.MeasPreset,
										actPresetAction),
									actPresetAction);
							}
							else
							{
								actPresetAction();
							}
						}
						else
						{
							actPresetAction();
						}
					},
					LabelFunc = SoftpanelResources.Methods.MeasPreset,
					Undoable = false
				};
				return preset;
			}
			else
			{
				return null;
			}
		}

        #region HW AVG
        public static NumericParamValue GetHwAverageValue(IDataDictionary data, ValuesInfo valuesInfo = null)
        {
            // Visibility is read from IFPathStateHelpers once, here. The disabled message is a
            // lambda, so the resource text is looked up each time DisabledMessageFunc is called.
            var hwAvgVal = new NumericParamValue(data, "HwAveraging", ValueUtils.KeyMap(valuesInfo)) { LabelFunc = SoftpanelResources.Methods.TimeAvgNum, IsVisible = IFPathStateHelpers.IsHWVectorAverageAvailable, DisabledMessageFunc = () => { return Agilent.SA.Application.ApplicationResourceHelper.GetMessage(Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.SetImmediateHwAvgMsg); } };
            return hwAvgVal;
        }
        #endregion

		#region IF Gain

		public static EnumParamValue GetIFGainValue(IDataDictionary data)
		{
			return CreateIFGainValue(data, SoftpanelResources.Methods.LowGain, SoftpanelResources.Methods.HighGain);
		}

		private static EnumParamValue CreateIFGainValue(IDataDictionary data, Func<string> lowGainLabel, Func<string> highGainLabel)
		{
			// The choices are keyed by bool: false maps to the low-gain label and true to the
			// high-gain label.
			var dict = new Dictionary<object, LabelProvider>
			{
				{ false, new LabelProvider(lowGainLabel, null) },
				{ true, new LabelProvider(highGainLabel, null) },
			};
			var ifGain = new EnumParamValue(data, "IFGain", dict);

			ifGain.LabelFunc = SoftpanelResources.Methods.IfGain;
			ifGain.IsVisible = IoUtils.IFGainIsAvailable;
			return ifGain;
		}

		public static NumericParamValue GetIfGainOffsetValue(IDataDictionary data, ValuesInfo info = null)
		{
			var ifGainOffset = new NumericParamValue(data, "IFGainOffset") { LabelFunc = SoftpanelResources.Methods.IFGainOffset, Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.DbTermination) };
			// Shown only when IF gain is available and the 40 MHz or wideband path is available
			// for this data. DisabledMessageFunc supplies the narrowband conflict text.
			ifGainOffset.IsVisible = IoUtils.IFGainIsAvailable && IFPathStateHelpers.Is40MHzPathOrWBPathAvailable(data);
			ifGainOffset.DisabledMessageFunc = IFPathStateHelpers.SettingConflict_FeatureNotAvailInNarrowBand;
	        return ifGainOffset;
		}
		#endregion

		#region Noise Corrections
		public static EnumParamValue GetNoiseFloorExtensionValue(IDataDictionary data, ValuesInfo info = null)
		{
			bool NoiseFloorExtensionLicensed = LicenseUtil.IsFeatureLicensed("NoiseFloorExtension");
			// Convert.ToBoolean accepts the stored object, so either a bool or a "True"/"False"
			// string works. When the flag is true, the GUI enum parameter is bound directly;
			// otherwise an On/Off value is built on "NoiseCorrections".
			if (info != null && info.VisibleState.ContainsKey("NoiseCorrectionsGui") && Convert.ToBoolean(info.VisibleState["NoiseCorrectionsGui"]))
			{
				var noiseCorrectionsGui = data.SafeGet<Keysight.SA.Data.IEnumParameter>("NoiseCorrectionsGui");
				return new EnumParamValue(noiseCorrectionsGui, null, "NoiseCorrections" ) { LabelFunc = SoftpanelResources.Methods.NoiseFloorExtension, IsVisible = ValueUtils.IsKeyVisible( "NoiseCorrections", info) && NoiseFloorExtensionLicensed };
			}
			else
			{
				var dict = new Dictionary<object, LabelProvider>
				{
					{ OnOffValue.On , new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonOn } },
					{ OnOffValue.Off, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonOff } }
				};
				var data1 = new EnumParamValue(data, "NoiseCorrections", dict, ValueUtils.KeyMap(info));
				data1.LabelFunc = SoftpanelResources.Methods.NoiseFloorExtension;
				// Both branches hide the control unless the key is visible in info and the
				// NoiseFloorExtension feature is licensed.
				data1.IsVisible = ValueUtils.IsKeyVisible( "NoiseCorrections", info) && NoiseFloorExtensionLicensed;
				return data1;
			} 
		}
		#endregion

		#region Radio Device
		public static void AddRadioDeviceEnumParamValue(IDataDictionary data, ViewData viewData, ValuesInfo info, Func<string> labelFunc, Func<string> labelFuncNotes)
		{
			// Only a parameter typed as IEnumParameter<RadioDevice> passes the as-cast; otherwise
			// nothing is added.
			var radioDeviceParam = data["Radio Device"] as IEnumParameter<RadioDevice>;

			if (radioDeviceParam != null)
			{
				viewData.AddEnumValue("Radio Device", typeof(RadioDevice), labelFunc, labelFuncNotes, info);
			}
		}
		#endregion

		#region HSDPA/HSPA+

		public static void AddHsdpaAndPlusValues(IDataDictionary data, ViewData viewData)
		{
			// The two switches are checked separately, so either can be added without the other.
			var hsdpaParam = data["Hsdpa Enable"] as IBooleanParameter;
			if (hsdpaParam != null)
			{
				viewData.AddOnOffValue("Hsdpa Enable", SoftpanelResources.Methods.HspaEnable);
			}

			var hspaPlusParam = data["Hspa Plus Enable"] as IBooleanParameter;
			if (hspaPlusParam != null)
			{
				viewData.AddOnOffValue("Hspa Plus Enable", SoftpanelResources.Methods.HspaPlusEnable);
			}
		}

		#endregion

		#region WBDIFDuplex
		/// <summary>
		/// Adds a boolean OnOffValue control that allows users to switch between wide IF duplex mode
		/// and overlapped IF duplex mode.
		/// </summary>
		public static void AddWBDIFDuplexValue(IDataDictionary data, ViewData viewData)
		{
			var wbdifDuplexParam = data["UseWBDIFDuplex"] as IBooleanParameter;
			if (wbdifDuplexParam != null)
			{
				viewData.AddOnOffValue("UseWBDIFDuplex", SoftpanelResources.Methods.IFDuplex);
				var wideDuplexButton = viewData["UseWBDIFDuplex"] as BooleanParamValue;
				if (wideDuplexButton != null)
				{
					// Visibility copies the parameter's Enabled state once, when the control is
					// built. The as-cast above skips this step if the key holds a different value
					// type.
					wideDuplexButton.IsVisible = wbdifDuplexParam.Enabled;
				}
			}
		}
		#endregion
	}
}
