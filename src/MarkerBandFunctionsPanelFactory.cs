/*
 * Builds the contents of the marker band-function panel. Each Register method adds a creator to
 * ParamValueCreators. A creator takes a zero-based marker index and returns a view value bound to
 * a data dictionary parameter: either one element of a per-marker array or a scalar shared by all
 * markers. InstantiateViewModel supplies the MarkerBandFunctionViewModel. The Get methods find
 * created values in ViewParameterList by the names the creators assign, so those names must stay
 * in step. GetMarkerAction wraps an immediate-action callback so it receives a one-based marker
 * number and runs as an undo/redo transaction when that service exists.
 */
namespace Xsa.Presentation
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Agilent.SA.Application;
	using Agilent.SA.Application.ResourceCatalog;
	using Agilent.SA.GPSA;
	using Agilent.SA.InstInterfaces;
	using Keysight.SA.Data;
	using Keysight.XFramework.Presentation;
	using Keysight.XFramework.Common;

	public class MarkerBandFunctionsPanelFactory : MarkerPanelFactoryBase
	{
		public MarkerBandFunctionsPanelFactory(IDataDictionary dataDictionary) : base(dataDictionary)
		{
		}

		protected override ViewModelBase InstantiateViewModel(int markerNumber, IViewModel parent, ServiceContext serviceContext)
		{
			// Gives the view model a child locator named MarkerFunction, created from the parent's
			// locator.
			return new MarkerBandFunctionViewModel(DataDictionary, markerNumber, parent, parent.ViewLocator.CreateChild("MarkerFunction"), serviceContext);
		}

		/// <summary>
		/// The array is looked up each time the creator runs, and indexed by the zero-based marker.
		/// A null customLabelFunc falls back to the default MarkerFunction label.
		/// </summary>
		public void RegisterBandFunctionKey(string keyOfDataObject, List<object> markerModeEntries, Func<string> customLabelFunc = null)
		{
			Func<int, ParamValue> del = (int markerNumber) =>
			{
				IEnumParameter ip = DataDictionary.SafeGet<IEnumParameterArray>(keyOfDataObject)[markerNumber];
				EnumParamValue pv = new EnumParamValue(ip, markerModeEntries, "MarkerFunctionEnum");
                pv.LabelFunc = customLabelFunc ?? SoftpanelResources.Methods.MarkerFunction;
				return pv;
			};
			ParamValueCreators.Add(del);
		}

		public void RegisterMeasureAtMarkerKey(string keyOfObj)
		{
			// Either early return leaves no measure-at-marker values registered.
			// GetMAMViewParameter then returns null.
			if (!DataDictionary.Contains("MeasureAtMarker"))
				return;

			if (!MAMarker.CheckMaMAvailable(false))
			{
				return;
			}
			
			// this will keep it from throwing the message, it's handled inside the MAM plugin
			DataDictionary["SuppressMAMmsg"] = true;

			// Returns null for a marker when the MeasureAtMarker action is absent at creation
			// time. The window parameter is still fetched either way.
			Func<int, IViewValue> del = (int markerNumber) =>
			{
				IBooleanParameter mamActive;
				var mamImm = DataDictionary.SafeGet<ImmediateAction>("MeasureAtMarker");
				var mamWindow = DataDictionary.SafeGet<IBooleanParameter>(keyOfObj);
				ActionValue actionValue = null;
				if (mamImm != null)
				{
					actionValue = new ActionValue("MeasureAtMarker");
					actionValue.Action = () =>
					{
						// Does nothing while the window parameter is disabled. Otherwise it turns
						// the window on, sets MAMActive when that entry exists, and only then
						// invokes the callback with no arguments.
						if (mamWindow.Enabled)
						{
							if (!mamWindow.Value)
							{
								mamWindow.Value = true;
							}
							if (DataDictionary.Contains("MAMActive"))
							{
								mamActive = DataDictionary.SafeGet<IBooleanParameter>("MAMActive");
								mamActive.Value = true;
							}
							if (mamImm.CallbackDelegate != null)
							{
								mamImm.CallbackDelegate.DynamicInvoke();
							}
						}
					};
                    actionValue.LabelFunc = SoftpanelResources.Methods.MeasureAtMarker;
					// Ties the read-only state to mamWindow.Enabled and passes mamWindow to the
					// modifier alongside the rule. This matches the Enabled check in the action
					// above.
					actionValue.Modifier = new ValueModifier<ActionValue>((av) => av.IsReadOnly = !mamWindow.Enabled, mamWindow);
				}
				return actionValue;
			};
			ParamValueCreators.Add(del);

			Func<int, IViewValue> boolDel = (int markerNumber) =>
			{
				// Bound by key to a single boolean, not a per-marker array, so every marker's
				// panel shows the same window setting.
				var pv = new BooleanParamValue(DataDictionary, keyOfObj, null, BoolLabelType.OnOffTermination);
				pv.InitLabelType = BoolLabelType.OnOff;
                pv.LabelFunc = SoftpanelResources.Methods.MeasAtMarkerWindow;
				return pv;
			};
			ParamValueCreators.Add(boolDel);
		}

		/// <summary>
		/// Has two modes. With isArray false, one shared immediate action is called with no
		/// arguments, and only when the key exists. With isArray true, each marker gets an action
		/// through GetMarkerAction; for example, marker index 2 passes 3.
		/// </summary>
		public void RegisterMarkerZoomKey(string keyOfObj, bool isArray = false)
		{
			if (!isArray)
			{
				if (!DataDictionary.Contains(keyOfObj))
					return;

				// Sets the same SuppressMAMmsg flag as the measure-at-marker registration.
				DataDictionary["SuppressMAMmsg"] = true;

				Func<int, IViewValue> del = (markerNumber) =>
				{
					var markerZoomImm = DataDictionary.SafeGet<ImmediateAction>(keyOfObj);
					ActionValue actionValue = null;
					if (markerZoomImm != null)
					{
						actionValue = new ActionValue("MarkerZoom");
						actionValue.Action = () =>
						{
							if (markerZoomImm.CallbackDelegate != null)
							{
								markerZoomImm.CallbackDelegate.DynamicInvoke();
							}
						};
                        actionValue.LabelFunc = SoftpanelResources.Methods.MarkerZoom;
					}
					return actionValue;
				};
				ParamValueCreators.Add(del);
				return;
			}

			Func<int, IViewValue> del2 = (markerNumber) =>
			{
				// The value carries the one-based marker number as its index, for example 1 for
				// marker index 0.
				ActionValue actionValue = new ActionValue("MarkerZoom", new[] { markerNumber + 1 });
				actionValue.Action = GetMarkerAction(keyOfObj, SoftpanelResources.Methods.MarkerZoom, markerNumber + 1);
				actionValue.LabelFunc = SoftpanelResources.Methods.MarkerZoom;
				return actionValue;
			};
			ParamValueCreators.Add(del2);
		}

		public void RegisterMarkerZoomoutKey(string keyOfObj, bool isArray = false, string keyOfMarkerZoomNum = null)
		{
			if (!isArray)
			{
				if (!DataDictionary.Contains(keyOfObj))
					return;

				DataDictionary["SuppressMAMmsg"] = true;

				Func<int, IViewValue> del = (markerNumber) =>
				{
					var markerZoomOutImm = DataDictionary.SafeGet<ImmediateAction>(keyOfObj);
					ActionValue actionValue = null;
					if (markerZoomOutImm != null)
					{
						actionValue = new ActionValue("MarkerZoomOut");
						actionValue.Action = () =>
						{
							if (markerZoomOutImm.CallbackDelegate != null)
							{
								markerZoomOutImm.CallbackDelegate.DynamicInvoke();
							}
						};
                        actionValue.LabelFunc = SoftpanelResources.Methods.MarkerZoomOut;
					}
					return actionValue;
				};
				ParamValueCreators.Add(del);
				return;
			}
			
			// Fetched once at registration and only in array mode, so keyOfMarkerZoomNum must be
			// supplied whenever isArray is true.
			IIntParameter markerZoomNum = DataDictionary.SafeGet<IIntParameter>(keyOfMarkerZoomNum);

			Func<int, IViewValue> del2 = (markerNumber) =>
			{
				ActionValue actionValue = new ActionValue("MarkerZoomOut", new[] { markerNumber + 1 });
				actionValue.Action = GetMarkerAction(keyOfObj, SoftpanelResources.Methods.MarkerZoomOut, markerNumber + 1);
				actionValue.LabelFunc = SoftpanelResources.Methods.MarkerZoomOut;
				// Makes zoom out read-only while the zoom count parameter is 0, with that
				// parameter passed to the modifier.
				actionValue.Modifier = new ValueModifier<ActionValue>((av) => av.IsReadOnly = (markerZoomNum.Value == 0), markerZoomNum);
				return actionValue;
			};
			ParamValueCreators.Add(del2);
		}

		/// <summary>
		/// Has no scalar mode: it always builds per-marker actions and always reads the zoom count
		/// parameter.
		/// </summary>
		public void RegisterMarkerZoomOffKey(string keyOfObj, string keyOfMarkerZoomNum)
		{
			IIntParameter markerZoomNum = DataDictionary.SafeGet<IIntParameter>(keyOfMarkerZoomNum);
			
			Func<int, IViewValue> del = (markerNumber) =>
			{
				ActionValue actionValue = new ActionValue("MarkerZoomOff", new[] { markerNumber + 1 });
				actionValue.Action = GetMarkerAction(keyOfObj, SoftpanelResources.Methods.MarkerZoomOutFull, markerNumber + 1);
				actionValue.LabelFunc = SoftpanelResources.Methods.MarkerZoomOutFull;
				actionValue.Modifier = new ValueModifier<ActionValue>((av) => av.IsReadOnly = (markerZoomNum.Value == 0), markerZoomNum);
				return actionValue;
			};
			ParamValueCreators.Add(del);
		}

		/// <summary>
		/// The undo manager and the immediate action are looked up when the action runs, not at
		/// registration. A missing action or null callback makes it a no-op. labelFunc is evaluated
		/// once for the item text and is also passed along as a function.
		/// </summary>
		protected Action GetMarkerAction(string immediateActionKey, Func<string> labelFunc, int markerNum)
		{
			Action b = () =>
			{
				IUndoRedoManager undoRedo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
				ImmediateAction ia = DataDictionary.SafeGet<ImmediateAction>(immediateActionKey);
				if (ia != null && ia.CallbackDelegate != null)
				{
					Action doAction = () =>
						{
							List<object> args = new List<object>();
							args.Add(markerNum);
							// The single-element array becomes the argument list, so the callback
							// receives one parameter: the one-based marker number.
							ia.CallbackDelegate.DynamicInvoke(args.ToArray());
						};

					if (undoRedo != null)
					{
                        IApplicationContainer appCont = InstrumentServiceProvider.GetService<IApplicationContainer>();
                        var curApp = appCont.CurrentApplication as Agilent.SA.Application.IApplication;
                        // doAction is given both to the undo item and as the change itself.
                        // Without an undo manager, the else branch runs it directly.
                        undoRedo.TransactChange(new ActionUndoRedoItem(curApp.CurrentMeasurement, labelFunc(), labelFunc, doAction), doAction);
                    }
					else
					{
						doAction();
					}
				}
			};
			return b;
		}

		public ActionValue GetMAMViewParameter(int markerNumber)
		{
			// Uses FirstOrDefault and an as-cast, so it returns null when no MeasureAtMarker value
			// was created. This happens when registration returned early or the immediate action
			// was absent.
			return ViewParameterList[markerNumber].FirstOrDefault(av => av.Name == "MeasureAtMarker") as ActionValue;
		}

		public void RegisterRmsNoiseUnitKey(string keyOfDataObject, List<object> rmsNoiseUnitEntries)
		{
			Func<int, ParamValue> del = (int markerNumber) =>
			{
				IEnumParameter ip = DataDictionary.SafeGet<IEnumParameterArray>(keyOfDataObject)[markerNumber];
				EnumParamValue pv = new EnumParamValue(ip, rmsNoiseUnitEntries, "RmsNoiseUnitEnum");
				pv.LabelFunc = SoftpanelResources.Methods.IntegratedRmsNoiseUnit;
				return pv;
			};
			ParamValueCreators.Add(del);
		}

		public void RegisterBandSpanKey(string keyOfDataObject, Func<string> customLabelFunc = null, Units units = null, ValueConverter valueConverter = null)
		{
			// Read once at registration. When the entry is not an IBooleanParameter, each creator
			// skips the zero-span unit setup.
			IBooleanParameter zeroSpanOn = DataDictionary["ZeroSpanBoolean"] as IBooleanParameter;
			Func<int, ParamValue> del = (int markerNumber) =>
			{
				NumericParamValue pv = new NumericParamValue(DataDictionary.SafeGet<IDoubleParameterArray>(keyOfDataObject)[markerNumber], "MarkerBandSpan")
				{
					Converter = valueConverter
				};
				pv.LabelFunc = customLabelFunc ?? SoftpanelResources.Methods.BandSpan;
				// Defaults to frequency units when none are given. The zero-span setup below runs
				// afterwards on the same value.
				pv.Units = units ?? Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
				//The message should be "This information is available when Zero Span is off"
				pv.DisabledMessageFunc = () => ApplicationResourceHelper.GetMessage(Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.CommonMessages_ThisInfoRequiresZeroSpanToBeOff);
				if (null != zeroSpanOn)
				{
					MarkerUIDependencyUtilities.SetupUnitsForZeroSpan(zeroSpanOn, pv);
				}
				return pv;
			};
			ParamValueCreators.Add(del);
		}

		public void RegisterBandLeftKey(string keyOfDataObject, Func<string> labelFunc = null, Units units = null, ValueConverter valueConverter = null)
		{
			IBooleanParameter zeroSpanOn = DataDictionary["ZeroSpanBoolean"] as IBooleanParameter;
			Func<int, ParamValue> del = (int markerNumber) =>
			{
				NumericParamValue pv = new NumericParamValue(DataDictionary.SafeGet<IDoubleParameterArray>(keyOfDataObject)[markerNumber], "MarkerBandLeft")
				{
					Converter = valueConverter
				};
				pv.LabelFunc = labelFunc ?? SoftpanelResources.Methods.BandLeft;
				pv.Units = units ?? Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
				//The message should be "This information is available when Zero Span is off"
				pv.DisabledMessageFunc = () => ApplicationResourceHelper.GetMessage(Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.CommonMessages_ThisInfoRequiresZeroSpanToBeOff);
				if (null != zeroSpanOn)
				{
					MarkerUIDependencyUtilities.SetupUnitsForZeroSpan(zeroSpanOn, pv);
				}
				return pv;
			};
			ParamValueCreators.Add(del);
		}

		public void RegisterBandRightKey(string keyOfDataObject, Func<string> customLabelFunc = null, Units units = null, ValueConverter valueConverter = null)
		{
			IBooleanParameter zeroSpanOn = DataDictionary["ZeroSpanBoolean"] as IBooleanParameter;
			Func<int, ParamValue> del = (int markerNumber) =>
			{
				NumericParamValue pv = new NumericParamValue(DataDictionary.SafeGet<IDoubleParameterArray>(keyOfDataObject)[markerNumber], "MarkerBandRight")
				{
					Converter = valueConverter
				};
				pv.LabelFunc = customLabelFunc ?? SoftpanelResources.Methods.BandRight;
				pv.Units = units ?? Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
				//The message should be "This information is available when Zero Span is off"
				pv.DisabledMessageFunc = () => ApplicationResourceHelper.GetMessage(Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.CommonMessages_ThisInfoRequiresZeroSpanToBeOff);
				if (null != zeroSpanOn)
				{
					MarkerUIDependencyUtilities.SetupUnitsForZeroSpan(zeroSpanOn, pv);
				}
				return pv;
			};
			ParamValueCreators.Add(del);
		}

		public void RegisterBandSpanAutoKey(string keyOfDataObject, Func<string> customLabelFunc = null)
		{
			Func<int, ParamValue> del = (int markerNumber) =>
			{
				// Uses the same default label as the band span value, but is found by its own
				// name, MarkerBandSpanAuto.
				BooleanParamValue pv = new BooleanParamValue(DataDictionary.SafeGet<IBooleanParameterArray>(keyOfDataObject)[markerNumber], "MarkerBandSpanAuto", BoolLabelType.OnOffTermination);
				pv.InitLabelType = BoolLabelType.Off;
				pv.LabelFunc = customLabelFunc ?? SoftpanelResources.Methods.BandSpan;
				return pv;
			};
			ParamValueCreators.Add(del);
		}

		public void RegisterNDbPointsKey(string keyOfNDbPointsDataObject, string keyOfNDbPointsOnOffDataObject)
		{
			Func<int, ParamValue> ndbDel = (int markerNumber) =>
			{
				// Both creators bind scalar parameters and ignore markerNumber, so all markers
				// share one N dB value and one on/off switch.
				NumericParamValue pv = new NumericParamValue(DataDictionary.SafeGet<IDoubleParameter>(keyOfNDbPointsDataObject), "MarkerNDbPoints");
				pv.LabelFunc = SoftpanelResources.Methods.NDbPoints;
				pv.Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
				return pv;
			};

			Func<int, ParamValue> ndbOnOffDel = (int markerNumber) =>
			{
				BooleanParamValue pv = new BooleanParamValue(DataDictionary.SafeGet<IBooleanParameter>(keyOfNDbPointsOnOffDataObject), "MakreNDbPointsOnOff", BoolLabelType.OnOff);
				return pv;
			};

			ParamValueCreators.Add(ndbDel);
			ParamValueCreators.Add(ndbOnOffDel);
		}

		public EnumParamValue GetBandFunctionViewParameter(int markerNumber)
		{
			// First throws when no value has this name, and the cast throws on a type mismatch.
			// Unlike GetMAMViewParameter, these getters expect their key to have been registered.
			return (EnumParamValue) ViewParameterList[markerNumber].First(vp => vp.Name == "MarkerFunctionEnum");
		}

		public BooleanParamValue GetBandSpanAutoViewParameter(int markerNumber)
		{
			return (BooleanParamValue) ViewParameterList[markerNumber].First(vp => vp.Name == "MarkerBandSpanAuto");
		}

		public NumericParamValue GetBandSpanViewParameter(int markerNumber)
		{
			return (NumericParamValue) ViewParameterList[markerNumber].First(vp => vp.Name == "MarkerBandSpan");
		}

		public NumericParamValue GetBandRightViewParameter(int markerNumber)
		{
			return (NumericParamValue) ViewParameterList[markerNumber].First(vp => vp.Name == "MarkerBandRight");
		}

		public NumericParamValue GetBandLeftViewParameter(int markerNumber)
		{
			return (NumericParamValue) ViewParameterList[markerNumber].First(vp => vp.Name == "MarkerBandLeft");
		}

		public EnumParamValue GetRmsNoiseUnitViewParameter(int markerNumber)
		{
			return (EnumParamValue) ViewParameterList[markerNumber].First(vp => vp.Name == "RmsNoiseUnitEnum");
		}
	}
}
