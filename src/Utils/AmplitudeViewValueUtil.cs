/*
 * Builds the view-value objects that amplitude panels bind to for attenuation and IQ range
 * settings. Each factory looks parameters up in an IDataDictionary by string key, builds a
 * BooleanParamValue, NumericParamValue, EnumParamValue or ComputedValue with a label and units,
 * and attaches a ValueModifier. The modifier's lambda recomputes visibility or read-only state
 * from parameters captured in the closure. A DisabledMessageFunc picks its message lazily, so the
 * text reflects state at the moment it is shown. The IQ range factories return null when their key
 * map or required parameters are missing. The label helpers supply the enum choices for the IQ
 * range values.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application.ResourceCatalog.files.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using System;
using System.Collections.Generic;
using System.Text;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Utils
{
	#region AmplitudeViewValueUtil

	/// <summary>
	/// Stateless factory class: every member is static, and each call captures its own parameters
	/// in closures rather than sharing fields.
	/// </summary>
	internal static class AmplitudeViewValueUtil
	{
		/// <summary>
		/// Shows Auto/Man labels initially over an On/Off boolean, and hides the control whenever
		/// the electrical attenuator is on.
		/// </summary>
		public static BooleanParamValue GetMechAttenAutoManParamValue( IDataDictionary data, ValuesInfo info )
		{
			// SafeGet is used here, but the lambda below dereferences the result without a null
			// check, so "Electrical Atten State" must be present in the dictionary.
			IBooleanParameter elecAttenState = data.SafeGet<IBooleanParameter>( "Electrical Atten State" );

			BooleanParamValue mechAttenAuto = new BooleanParamValue( data, "MechanicalAttenAuto", info.KeyMap, BoolLabelType.OnOff_1_0 ) { InitLabelType = BoolLabelType.AutoMan };
			// The trailing argument names the parameter the visibility rule depends on. For
			// example, with the electrical attenuator on, IsVisible becomes false.
			mechAttenAuto.Modifier = new ValueModifier<ParamValue>( pv => pv.IsVisible = !elecAttenState.Value, elecAttenState );

			return mechAttenAuto;
		}

		/// <summary>
		/// Both branches build the same dB-unit value with the same BBIQ modifier and disabled
		/// message. They differ only in the default label, and an entry in info.LabelFuncs under
		/// uiName replaces that label in either branch.
		/// </summary>
		public static NumericParamValue GetMechAttenParamValue( IDataDictionary data, ValuesInfo info, string uiName )
		{
			// The indexer with an as-cast gives null when the entry is not a
			// SupportedInputParameter; the null is passed on to GenerateBbiqActiveModifier.
			var supportedInput = data["SupportedInputs"] as SupportedInputParameter;
			var inputPort = data.SafeGet<IEnumParameter>( "Input Port" );

		    // The platform database decides the default label. Single-attenuator hardware uses
		    // SingleAttenuation, and other hardware uses MechanicalAttenuation.
		    var hasSingleAtten = HardwareAvailabilityUtils.IsSingleAtten( HardwareAvailabilityUtils.GetPlatformDatabase( data ) );

		    NumericParamValue val;
		    if ( hasSingleAtten )
		    {
		        Func<string> LabelFunc = SoftpanelResources.Methods.SingleAttenuation;
		        // Override example: if LabelFuncs holds a function for uiName "MechAtten", that
		        // function is used instead of SingleAttenuation.
		        if ( info.LabelFuncs.ContainsKey( uiName ) )
		        {
		            LabelFunc = info.LabelFuncs[uiName];
		        }
		        // hideName is true, so the parameter name is not shown beside the value. When
		        // disabled, the message is the BBIQ "not available" text formatted with the word
		        // for attenuation.
		        val = new NumericParamValue( data, uiName, info.KeyMap, hideName:true )
		        {
                    LabelFunc = LabelFunc,
		            Units = UnitTerminations.DbUnits,
		            Modifier = AmplitudePanelUtils.GenerateBbiqActiveModifier( supportedInput, inputPort ),
		            DisabledMessageFunc = () => string.Format( SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.Attenuation )
		        };
            }
		    else
		    {
                Func<string> LabelFunc = SoftpanelResources.Methods.MechanicalAttenuation;
                // Same override lookup as the single-attenuator branch, applied to the mechanical
                // default.
                if ( info.LabelFuncs.ContainsKey( uiName ) )
                {
                    LabelFunc = info.LabelFuncs[uiName];
                }
		        val = new NumericParamValue( data, uiName, info.KeyMap, hideName: true )
		        {
		            LabelFunc = LabelFunc,
		            Units = UnitTerminations.DbUnits,
		            Modifier = AmplitudePanelUtils.GenerateBbiqActiveModifier( supportedInput, inputPort ),
		            DisabledMessageFunc = () => string.Format( SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.Attenuation )
		        };
            }
			return val;
		}

		/// <summary>
		/// Gets the Electrical Attenuator On/Off Parameter
		/// </summary>
		/// <param name="data"></param>
		/// <param name="info"></param>
		/// <param name="electricalAttenState"></param>
		/// <param name="mappedParameter"></param>
		/// <returns></returns>
		public static BooleanParamValue GetElecAttenState( IDataDictionary data, ValuesInfo info, IParameter electricalAttenState, MappedParameter mappedParameter )
		{
			var supportedInput = data.SafeGet<SupportedInputParameter>( "SupportedInputs" );
			var inputPort = data.SafeGet<IEnumParameter>( "Input Port" );

			// Message chain, evaluated on each call. If BBIQ is active, the BBIQ "not available"
			// text is shown. Otherwise, if an InternalPreamp is mapped and on, the preamp message
			// is shown. Otherwise, if electricalAttenState is not Enabled, the wide-power-range
			// message is shown; in every remaining case the message is "resource not fitted".
			// ItemExists is checked before the cast, so GetParameter runs only for a mapped
			// preamp.
			var val = new BooleanParamValue( data, "ElectricalAttenState", info.KeyMap, BoolLabelType.OnOff_1_0 ) { InitLabelType = BoolLabelType.Enabled_0_1,
				DisabledMessageFunc = () => !HardwareAvailabilityUtils.BbiqActive( supportedInput, inputPort ) ? mappedParameter.ItemExists( "InternalPreamp" ) && ((IBooleanParameter)mappedParameter.GetParameter( "InternalPreamp" )).Value ? ApplicationResourceHelper.GetMessage( CommonResources.AttenuationDisabledWhenPreampOn ) : !((electricalAttenState).Enabled) ? ApplicationResourceHelper.GetMessage( CommonResources.AttenuationFixedAtSettingForWidePowerRange ) : ApplicationResourceHelper.GetMessage( CommonResources.ResourceNotFitted )
					: String.Format(SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.Attenuation) };

			// No Modifier is attached here, so this value's visibility and read-only state are not
			// driven by the BBIQ modifier that the other attenuator values use.
			return val;
		}

		/// <summary>
		/// Gets the Electrical Attenuator level parameter
		/// </summary>
		/// <param name="data"></param>
		/// <param name="info"></param>
		/// <param name="electricalAttenState"></param>
		/// <param name="mappedParameter"></param>
		/// <returns></returns>
		public static NumericParamValue GetElecAttenViewValue( IDataDictionary data, ValuesInfo info, IParameter electricalAttenState, MappedParameter mappedParameter )
		{
			var supportedInput = data.SafeGet<SupportedInputParameter>( "SupportedInputs" );
			var inputPort = data.SafeGet<IEnumParameter>( "Input Port" );
			// Uses the same message chain as GetElecAttenState. The positional true matches the
			// hideName argument that GetMechAttenParamValue passes by name.
			var picObj = new NumericParamValue( data, "ElectricalAtten", info.KeyMap, true ) { LabelFunc = SoftpanelResources.Methods.ElectricalAttenuation, Units = UnitTerminations.DbUnits,
				DisabledMessageFunc = () => !HardwareAvailabilityUtils.BbiqActive( supportedInput, inputPort ) ? mappedParameter.ItemExists( "InternalPreamp" ) && ((IBooleanParameter)mappedParameter.GetParameter( "InternalPreamp" )).Value ? ApplicationResourceHelper.GetMessage( CommonResources.AttenuationDisabledWhenPreampOn ) : !((electricalAttenState).Enabled) ? ApplicationResourceHelper.GetMessage( CommonResources.AttenuationFixedAtSettingForWidePowerRange ) : ApplicationResourceHelper.GetMessage( CommonResources.ResourceNotFitted )
					: String.Format(SoftpanelResources.NotAvailableInBBIQMessage, SoftpanelResources.Attenuation)};
            return picObj;
		}

		/// <summary>
		/// Gets Attenuation Setting parameter
		/// </summary>
		/// <param name="data"></param>
		/// <param name="info"></param>
		/// <param name="mappedParameter"></param>
		/// <returns></returns>
		public static EnumParamValue GetAdjustAttenType( IDataDictionary data, ValuesInfo info, MappedParameter mappedParameter )
		{
			var supportedInput = data.SafeGet<SupportedInputParameter>( "SupportedInputs" );
			var inputPort = data.SafeGet<IEnumParameter>( "Input Port" );

			// The order of this list is the order the two attenuation-setting choices are offered
			// in.
			var options = new List<object> {AdjustAttenType.MinimumMixerLevel, AdjustAttenType.GainCompression};

			// The message chain is shorter than the electrical attenuator one. With BBIQ inactive
			// and the preamp off or unmapped, the result is always the wide-power-range message,
			// because there is no "not fitted" case.
			EnumParamValue enumParamValueId = new EnumParamValue(data, "AdjustAttenType", options, info.KeyMap)
			{
				LabelFunc = SoftpanelResources.Methods.AdjustAttenType,
                Modifier = AmplitudePanelUtils.GenerateBbiqActiveModifier( supportedInput, inputPort ),
				DisabledMessageFunc = () => !HardwareAvailabilityUtils.BbiqActive(supportedInput, inputPort) ? mappedParameter.ItemExists("InternalPreamp") && ((IBooleanParameter)mappedParameter.GetParameter("InternalPreamp")).Value ? ApplicationResourceHelper.GetMessage(CommonResources.AttenuationDisabledWhenPreampOn) : ApplicationResourceHelper.GetMessage(CommonResources.AttenuationFixedAtSettingForWidePowerRange)
					: string.Format(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.NotAvailableInBBIQMessage, Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Attenuation)
			};

			return enumParamValueId;
		}

		#region IQ Range params
		/// <summary>
		/// Create EnumParamValue for IRange
		/// </summary>
		/// <param name="data"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		public static EnumParamValue AddIRange( IDataDictionary data, ValuesInfo info )
		{
			// Null is the "not available" result; callers must accept a null return from every IQ
			// range factory.
			EnumParamValue enumParamValueId = null;
			// Checked before constructing MappedParameter, so an empty map never reaches it.
			if ( info.KeyMap == null || info.KeyMap.Count == 0 )
			{
				return enumParamValueId;
			}
			var mp = new MappedParameter( data, info.KeyMap );

			// Each lookup uses an as-cast, so a missing or wrongly typed entry becomes null and is
			// caught by the guard below.
			var rangeAutoSupportedData = data["BBIQ Range Auto Supported"] as IBooleanParameter;
			var rangeAutoShadowData = data["BBIQ Range Auto Shadow"] as IOnOffParameter;
			var supportedInput = data["SupportedInputs"] as SupportedInputParameter;
			var inputPort = data.SafeGet<IEnumParameter>( "Input Port" );
			// Taken from a static property rather than the dictionary.
			var referenceImpedanceData = BBIQGainRangeDBmParameter.BbiqReferenceZ;
			// Any missing dependency yields null instead of a value with a broken read-only rule.
			if ( rangeAutoSupportedData == null || rangeAutoShadowData == null || supportedInput == null || inputPort == null || referenceImpedanceData == null )
			{
				return enumParamValueId;
			}
			// The value is built only when the key map maps "IRange"; otherwise the result stays
			// null.
			if ( mp.ItemExists( "IRange" ) )
			{
				var enumLabels = GetIQRangePanelEnumLabels();
				var iRangeParamValue = new EnumParamValue( data, "IRange", enumLabels, info.KeyMap );
				iRangeParamValue.LabelFunc = SoftpanelResources.Methods.IRange;
				// Read-only follows IsIQRangeReadOnly. The reference impedance is listed with the
				// watched parameters, but it does not enter the rule itself.
				iRangeParamValue.Modifier = new ValueModifier<ParamValue>( pv => pv.IsReadOnly = IsIQRangeReadOnly( rangeAutoSupportedData, rangeAutoShadowData, supportedInput, inputPort ), rangeAutoSupportedData, rangeAutoShadowData, supportedInput, inputPort, referenceImpedanceData );
				iRangeParamValue.DisabledMessageFunc = SoftpanelResources.Methods.NotAvailableUnlessBBIQMessage;

				enumParamValueId = iRangeParamValue;
			}
			
			return enumParamValueId;
		}

		/// <summary>
		/// Create EnumParamValue for QRange
		/// </summary>
		/// <param name="data"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		public static EnumParamValue AddQRange( IDataDictionary data, ValuesInfo info )
		{
			EnumParamValue enumParamValueId = null;
			if ( info.KeyMap == null || info.KeyMap.Count == 0 )
			{
				return enumParamValueId;
			}
			var mp = new MappedParameter( data, info.KeyMap );

			var rangeAutoSupportedData = data["BBIQ Range Auto Supported"] as IBooleanParameter;
			var rangeAutoShadowData = data["BBIQ Range Auto Shadow"] as IOnOffParameter;
			var supportedInput = data["SupportedInputs"] as SupportedInputParameter;
			var inputPort = data.SafeGet<IEnumParameter>( "Input Port" );
			var referenceImpedanceData = BBIQGainRangeDBmParameter.BbiqReferenceZ;
			if ( rangeAutoSupportedData == null || rangeAutoShadowData == null || supportedInput == null || inputPort == null || referenceImpedanceData == null )
			{
				return enumParamValueId;
			}
			// Both keys are required, because the read-only rule below reads QSameAsI.
			if ( mp.ItemExists( "QRange" ) && mp.ItemExists( "QSameAsI" ) )
			{
				// As-cast: if the mapped QSameAsI is not an IOnOffParameter, this is null and the
				// modifier lambda would fail when it runs.
				var qSameAsIParamValue = mp.GetParameter( "QSameAsI" ) as IOnOffParameter;
				var enumLabels = GetIQRangePanelEnumLabels();

				var qRangeParamValue = new EnumParamValue( data, "QRange", enumLabels, info.KeyMap );
				qRangeParamValue.LabelFunc = SoftpanelResources.Methods.QRange;
				// Q is also locked while QSameAsI is On. Example: BBIQ active and auto supported
				// makes IsIQRangeReadOnly false, but QSameAsI On still makes Q read-only.
				qRangeParamValue.Modifier = new ValueModifier<ParamValue>( pv =>
						pv.IsReadOnly = IsIQRangeReadOnly( rangeAutoSupportedData, rangeAutoShadowData, supportedInput, inputPort )
							  || qSameAsIParamValue.Value == OnOffValue.On,
							  rangeAutoSupportedData, rangeAutoShadowData, supportedInput, inputPort, qSameAsIParamValue, referenceImpedanceData );
				// With BBIQ active, the lock can only come from the range rule or Q-same-as-I, so
				// the "locked" message is formatted with the Q range name. Otherwise the BBIQ-only
				// message is shown.
				qRangeParamValue.DisabledMessageFunc = () => HardwareAvailabilityUtils.BbiqActive( supportedInput, inputPort ) ? string.Format( ApplicationResourceHelper.GetMessage( CommonResources.ParameterLockedBecauseFromSettingCannotBeApplied ), SoftpanelResources.QRange ) : SoftpanelResources.NotAvailableUnlessBBIQMessage;

				enumParamValueId = qRangeParamValue;
			}
			
			return enumParamValueId;
		}

		/// <summary>
		/// Create EnumParamValue for IQRange (on, off binary setting)
		/// </summary>
		/// <param name="data"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		public static EnumParamValue AddIQRange( IDataDictionary data, ValuesInfo info )
		{
			EnumParamValue enumParamValueId = null;
			if ( info.KeyMap == null || info.KeyMap.Count == 0 )
			{
				return enumParamValueId;
			}
			var mp = new MappedParameter( data, info.KeyMap );

			var rangeAutoSupportedData = data["BBIQ Range Auto Supported"] as IBooleanParameter;
			var rangeAutoShadowData = data["BBIQ Range Auto Shadow"] as IOnOffParameter;
			var supportedInput = data["SupportedInputs"] as SupportedInputParameter;
			var inputPort = data.SafeGet<IEnumParameter>( "Input Port" );
			// Unlike the other IQ range factories, this one does not require the auto shadow or
			// the reference impedance.
			if ( rangeAutoSupportedData == null || supportedInput == null || inputPort == null )
			{
				return enumParamValueId;
			}
			if ( mp.ItemExists( "Range" ) )
			{
				// Off comes first, so the choices are offered in Off/On order.
				var options = new List<object> { OnOffValue.Off, OnOffValue.On };
				var rangeParamValue = new EnumParamValue( data, "Range", options, info.KeyMap );
				rangeParamValue.LabelFunc = SoftpanelResources.Methods.Range;
				// This initial read-only state uses the two-condition rule of IsIQRangeReadOnly,
				// but the modifier below switches to IsRangeReadOnly, which ignores the auto
				// shadow. After the first re-evaluation only auto-supported and BBIQ-active
				// decide. The shadow is not null-checked in this method, so when it is missing
				// the initial state uses IsRangeReadOnly as well.
				rangeParamValue.IsReadOnly = rangeAutoShadowData != null ? IsIQRangeReadOnly( rangeAutoSupportedData, rangeAutoShadowData, supportedInput, inputPort ) : IsRangeReadOnly( rangeAutoSupportedData, supportedInput, inputPort );
				rangeParamValue.Modifier = new ValueModifier<ParamValue>( pv =>
						pv.IsReadOnly = IsRangeReadOnly( rangeAutoSupportedData, supportedInput, inputPort ),
							  rangeAutoSupportedData, supportedInput, inputPort );
				// With BBIQ active, the generic "value disabled" message is shown, since the lock
				// then comes from range auto being unsupported.
				rangeParamValue.DisabledMessageFunc = () => HardwareAvailabilityUtils.BbiqActive( supportedInput, inputPort ) ? ApplicationResourceHelper.GetMessage( CommonResources.CommonValueDisabled ) : SoftpanelResources.NotAvailableUnlessBBIQMessage;

				enumParamValueId = rangeParamValue;
			}
			return enumParamValueId;
		}

		/// <summary>
		/// Create EnumParamValue for QSameAsI (on, off binary setting)
		/// </summary>
		/// <param name="data"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		public static EnumParamValue AddQSameAsI( IDataDictionary data, ValuesInfo info )
		{
			EnumParamValue enumParamValueId = null;
			if ( info.KeyMap == null || info.KeyMap.Count == 0 )
			{
				return enumParamValueId;
			}
			var mp = new MappedParameter( data, info.KeyMap );

			var rangeAutoSupportedData = data["BBIQ Range Auto Supported"] as IBooleanParameter;
			var rangeAutoShadowData = data["BBIQ Range Auto Shadow"] as IOnOffParameter;
			var supportedInput = data["SupportedInputs"] as SupportedInputParameter;
			var inputPort = data.SafeGet<IEnumParameter>( "Input Port" );
			var referenceImpedanceData = BBIQGainRangeDBmParameter.BbiqReferenceZ;
			// Same guard as IRange and QRange, so all five dependencies must be present.
			if ( rangeAutoSupportedData == null || rangeAutoShadowData == null || supportedInput == null || inputPort == null || referenceImpedanceData == null )
			{
				return enumParamValueId;
			}

			if ( mp.ItemExists( "QSameAsI" ) )
			{
				var options = new List<object> { OnOffValue.Off, OnOffValue.On };
				var qSameAsIParamValue = new EnumParamValue( data, "QSameAsI", options, info.KeyMap );
				qSameAsIParamValue.LabelFunc = SoftpanelResources.Methods.QSameAsI;
				// Read-only is set up front with the same rule the modifier uses, so the initial
				// state and the later re-evaluations agree.
				qSameAsIParamValue.IsReadOnly =
						IsIQRangeReadOnly( rangeAutoSupportedData, rangeAutoShadowData, supportedInput, inputPort );
				qSameAsIParamValue.Modifier = new ValueModifier<ParamValue>( pv =>
						pv.IsReadOnly = IsIQRangeReadOnly( rangeAutoSupportedData, rangeAutoShadowData, supportedInput, inputPort ),
							  rangeAutoSupportedData, rangeAutoShadowData, supportedInput, inputPort );
				// The message is constant and does not depend on why the value is disabled.
				qSameAsIParamValue.DisabledMessageFunc = () => SoftpanelResources.NotAvailableUnlessBBIQMessage;

				enumParamValueId = qSameAsIParamValue;
			}

			return enumParamValueId;
		}
		#endregion


		/// <summary>
		/// Get the IQ Range Enum labels for IQ Range Measurement Control Bar panel
		/// </summary>
		/// <returns></returns>
		public static IEnumerable<KeyValuePair<object, LabelProvider>> GetIQRangeMeasBarEnumLabels()
		{
			// SortedList orders keys with the default comparer. The boxed BbiqGainRange keys
			// therefore sort by their enum values, and adding a key of another type would throw.
			// The labels use the short display names.
			var sortedDictionary = new SortedList<object, LabelProvider>
								{
									{ BbiqGainRange.Bbiq0dB, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BbiqRange0dBShort } },
									{ BbiqGainRange.Bbiq6dB, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BbiqRange6dBShort } },
									{ BbiqGainRange.Bbiq12dB, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BbiqRange12dBShort } },
									{ BbiqGainRange.Bbiq18dB, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.BbiqRange18dBShort } }
								};
			return sortedDictionary;
		}

		/// <summary>
		/// Get the IQ Range Enum labels for IQ Range Measurement Control Bar panel
		/// </summary>
		/// <returns></returns>
		public static Dictionary<object, LabelProvider> GetIQRangePanelEnumLabels()
		{
			// Despite the variable name, this is a plain Dictionary. Each entry pairs a two-line
			// full label, built by the helper methods below, with the plain range name as the
			// short label.
			var sortedDictionary = new Dictionary<object, LabelProvider>
								{
									{ BbiqGainRange.Bbiq0dB, new LabelProvider { LabelFunc= BbiqRange0dBLabel, ShortLabelFunc = () => EnumDisplayNames.BbiqRange0dB } },
									{ BbiqGainRange.Bbiq6dB, new LabelProvider { LabelFunc= BbiqRange6dBLabel, ShortLabelFunc = () => EnumDisplayNames.BbiqRange6dB } },
									{ BbiqGainRange.Bbiq12dB, new LabelProvider { LabelFunc= BbiqRange12dBLabel, ShortLabelFunc = () => EnumDisplayNames.BbiqRange12dB } },
									{ BbiqGainRange.Bbiq18dB, new LabelProvider { LabelFunc= BbiqRange18dBLabel, ShortLabelFunc = () => EnumDisplayNames.BbiqRange18dB } }
								};
			return sortedDictionary;
		}


		/// <summary>
		/// Get NumericParamValue for second input attenuator for 90 GHz 
		/// option SA-1075
		/// </summary>
		/// <param name="Data"></param>
		/// <param name="secondInputAtten"></param>
		/// <param name="inputPort"></param>
		/// <param name="rfInputPort"></param>
		/// <returns></returns>
		public static NumericParamValue GetSecondInputAtten( IDataDictionary Data, IRelativeAmplitudeParameter secondInputAtten, IEnumParameter inputPort, IEnumParameter rfInputPort )
		{
			// Built directly from the parameter with a null key map, unlike the dictionary-based
			// factories. The initial IsVisible and the modifier both use IoUtils.RF2Selected, and
			// the modifier re-checks it when either input-port parameter changes.
			NumericParamValue secATNPV = new NumericParamValue( secondInputAtten, null, true )
			{
				LabelFunc = SoftpanelResources.Methods.FullRangeAtten,
				Units = UnitTerminations.DbUnits,
				IsVisible = IoUtils.RF2Selected,
				Modifier = new ValueModifier<ParamValue>( pv => pv.IsVisible = IoUtils.RF2Selected, rfInputPort, inputPort )
			};
			return secATNPV;
		}

		/// <summary>
		/// Get formatted string for the attenuator summary
		/// </summary>
		/// <param name="Data"></param>
		/// <param name="secondInputAtten"></param>
		/// <param name="totalAttenTo50"></param>
		/// <param name="inputPort"></param>
		/// <param name="rfInputPort"></param>
		/// <returns></returns>
		public static ComputedValue<string> GetAttenSummary( IDataDictionary Data, IRelativeAmplitudeParameter secondInputAtten, IRelativeAmplitudeParameter totalAttenTo50, IEnumParameter inputPort, IEnumParameter rfInputPort )
		{
			// The listed keys are the values the summary text depends on. Visibility follows the
			// same RF2 rule as GetSecondInputAtten.
			ComputedValue<string> attenSummary = new ComputedValue<string>( Data, "AttenuatorSummary", true, "SecondInputAtten", "TotalAttenTo50", "RF Input Port" )
			{
				IsVisible = IoUtils.RF2Selected,
				Modifier = new ValueModifier<ComputedValue<string>>( pv => pv.IsVisible = IoUtils.RF2Selected, rfInputPort, inputPort ),
				GetFunction = new Func<string>( () =>
				{
					// Example: with formatted values "10 dB" and "6 dB", the text is the summary
					// heading, a blank line, the "to 50" heading, " 50 GHz: 10 dB", a blank line,
					// the "above 50" heading, and " 50 GHz:  6 dB". The second value line carries
					// an extra leading space.
					StringBuilder sb = new StringBuilder();
					sb.AppendLine( SoftpanelResources.AttenuatorSummary );
					sb.AppendLine();

					sb.AppendLine( SoftpanelResources.TotalAttenTo50 );
					sb.Append( " 50 GHz: " );
					sb.AppendLine( totalAttenTo50.FormattedValue );
					sb.AppendLine();

					sb.AppendLine( SoftpanelResources.TotalAttenAbove50 );
					sb.Append( " 50 GHz: " );
					sb.AppendLine( " "+ secondInputAtten.FormattedValue );
					
					return sb.ToString();
				} ),
			};
			return attenSummary;
		}


		/// <summary>
		/// checks to see if IQ range can be modified 
		/// </summary>
		/// <param name="rangeAutoSupportedData"></param>
		/// <param name="supportedInput"></param>
		/// <param name="inputPort"></param>
		/// <returns></returns>
		static private bool IsRangeReadOnly( IBooleanParameter rangeAutoSupportedData,  SupportedInputParameter supportedInput, IEnumParameter inputPort )
		{
			// Ignores the auto shadow entirely. Example: auto unsupported, shadow On and BBIQ
			// active give true here, but false from IsIQRangeReadOnly.
			return !(rangeAutoSupportedData.Value) || !HardwareAvailabilityUtils.BbiqActive( supportedInput, inputPort ) ;
		}

		/// <summary>
		/// IQ Range is read only if Range Auto (Supported and Shadow) is off
		/// and BBIQ is active (input is a BBIQ input and it has BBIQ hardware).
		/// </summary>
		/// <param name="rangeAutoSupportedData">If false, its a BBIQ with range auto turned off so IQ Range is read only</param>
		/// <param name="rangeAutoShadowData">If OnOffValue.Off, IQ range is read only</param>
		/// <param name="supportedInput"></param>
		/// <param name="inputPort"></param>
		/// <returns></returns>
		static private bool IsIQRangeReadOnly( IBooleanParameter rangeAutoSupportedData, IOnOffParameter rangeAutoShadowData, SupportedInputParameter supportedInput, IEnumParameter inputPort )
		{
			// Read-only when BBIQ is inactive, or when range auto is unsupported and the shadow's
			// current value is Off.
			return (!(rangeAutoSupportedData.Value) && rangeAutoShadowData.Value == OnOffValue.Off) || !HardwareAvailabilityUtils.BbiqActive( supportedInput, inputPort );
		}

		/// <summary>
		/// Produces a two-line label: the range name, a CRLF, then the dBm equivalent of that gain
		/// range from AmplitudePanelUtils. The next three helpers do the same for 6, 12 and 18 dB.
		/// </summary>
		private static string BbiqRange0dBLabel()
		{
			return EnumDisplayNames.BbiqRange0dB + "\r\n" + AmplitudePanelUtils.GetDBmEquivalent( BbiqGainRange.Bbiq0dB );
		}

		private static string BbiqRange6dBLabel()
		{
			return EnumDisplayNames.BbiqRange6dB + "\r\n" + AmplitudePanelUtils.GetDBmEquivalent( BbiqGainRange.Bbiq6dB );
		}

		private static string BbiqRange12dBLabel()
		{
			return EnumDisplayNames.BbiqRange12dB + "\r\n" + AmplitudePanelUtils.GetDBmEquivalent( BbiqGainRange.Bbiq12dB );
		}

		private static string BbiqRange18dBLabel()
		{
			return EnumDisplayNames.BbiqRange18dB + "\r\n" + AmplitudePanelUtils.GetDBmEquivalent( BbiqGainRange.Bbiq18dB );
		}

	}

	#endregion
}
