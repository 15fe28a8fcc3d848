/*
 * Builds the noise source view values. These cover the source preference, ENR auto-load, source
 * state and settling time, then the ENR mode, spot ENR, spot hot temperature and the
 * cold-temperature settings. Most cold-temperature values are made read-only or editable through
 * modifiers that read the SNS T cold mode parameter. The constructor caches four parameters in
 * fields before adding values, because the modifier lambdas read those fields. Last, it builds a
 * separate NfigEnrViewData with the same measurement, info and context, which the EnrViewData
 * property exposes.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure
{
    internal class NfigNoiseSourceViewData : ViewData
    {
        private Keysight.SA.Data.IEnumParameter _tColdMode;
        private Keysight.SA.Data.IBooleanParameter _snsAttached;
        private Keysight.SA.Data.IEnumParameter _nsPreference;
        private Keysight.SA.Data.IBooleanParameter _snsTColdMode;
        /// <summary>
        /// A separate view data object that holds the ENR tables. It is not added as a value of
        /// this view.
        /// </summary>
        private NfigEnrViewData _enrViewData;

        public NfigEnrViewData EnrViewData
        {
            get { return _enrViewData;}
        }

        public NfigNoiseSourceViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            _tColdMode = Data.SafeGet<Keysight.SA.Data.IEnumParameter>(NameStrings.TColdMode);
            _snsAttached = Data.SafeGet<Keysight.SA.Data.IBooleanParameter>("SNS Attached");
            _nsPreference = Data.SafeGet<Keysight.SA.Data.IEnumParameter>(NameStrings.NoiseSourcePreference);
            _snsTColdMode = Data.SafeGet<Keysight.SA.Data.IBooleanParameter>(NameStrings.SNSTColdMode);

            AddNoiseSourceValues();
            AddEnrValues();

            // Built after this view's own values. It fetches its own parameters from the same
            // measurement.
            _enrViewData = new NfigEnrViewData(meas, info, serviceContext);
            
        }

        private void AddNoiseSourceValues()
        {
            AddValue(new EnumParamValue(Data, NameStrings.NoiseSourcePreference) { LabelFunc = SoftpanelResources.Methods.NoiseSourcePreference });

            AddValue(new EnumParamValue(Data, NameStrings.AutoLoadENR) { LabelFunc = SoftpanelResources.Methods.AutoLoadENR });

            AddValue(new EnumParamValue(Data, NameStrings.NoiseSourceState) { LabelFunc = SoftpanelResources.Methods.NoiseSourceState });

            AddValue(new NumericParamValue(Data, NameStrings.NoiseSourceSettlingTime) { LabelFunc = SoftpanelResources.Methods.NoiseSourceSettlingTime, Units = UnitTerminations.TimeUnits  });
            
        }

        private void AddEnrValues()
        {
            AddValue(new EnumParamValue(Data, NameStrings.ENRMode) { LabelFunc = SoftpanelResources.Methods.ENRMode });

			// On/off labels are used for the flag that makes calibration use the measurement ENR
			// table data.
			AddValue(new BooleanParamValue(Data, NameStrings.UseCommonENRTable) { LabelFunc = SoftpanelResources.Methods.UseMeasTableDataforCal, InitLabelType = BoolLabelType.OnOff });

            AddValue(new EnumParamValue(Data, NameStrings.SpotENRMode) { LabelFunc = SoftpanelResources.Methods.SpotMode });
            
            AddValue(new NumericParamValue(Data, NameStrings.SpotENR) { LabelFunc = SoftpanelResources.Methods.SpotENR, Units = UnitTerminations.DbUnits });

            AddValue(new NumericParamValue(Data, NameStrings.SpotTHot) { LabelFunc = SoftpanelResources.Methods.SpotTHot, Units = UnitTerminations.TemperatureUnits });

            AddTColdMode();

            // The SNS T cold value depends only on whether the SNS T cold mode parameter is
            // enabled. Whether that mode is on or off does not matter here.
            var nsTColdValue = new NumericParamValue(Data, NameStrings.SNSTColdValue) 
            { LabelFunc = SoftpanelResources.Methods.SnsTCold, 
              Units = UnitTerminations.TemperatureUnits,
              Modifier = new ValueModifier<ParamValue>((ParamValue pv) => { pv.IsReadOnly = !(_snsTColdMode.Enabled); }, new object[] { _snsTColdMode })
            };

            AddValue(nsTColdValue);

            // Uses the same label as the SNS T cold value above, with on/off labels.
            AddValue(new BooleanParamValue(Data, NameStrings.SNSTColdMode) { LabelFunc = SoftpanelResources.Methods.SnsTCold, InitLabelType = BoolLabelType.OnOff });

            // The user T cold is read-only only while the SNS T cold mode is both enabled and on.
            // For example, if it is enabled but off, the field stays editable.
            var nfUserTCold = new NumericParamValue(Data, NameStrings.TCold) 
            { LabelFunc = SoftpanelResources.Methods.UserTCold, 
              Units = UnitTerminations.TemperatureUnits,
              Modifier = new ValueModifier<ParamValue>((ParamValue pv) => { pv.IsReadOnly = _snsTColdMode.Enabled && _snsTColdMode.Value; }, new object[] { _snsTColdMode })
            };

            AddValue(nfUserTCold);

            AddValue(new ActionValue("UpdateTColdFromSns") { LabelFunc = SoftpanelResources.Methods.UserTColdfromSns, Action = OnUpdateTColdFromSns,
                Modifier = new ValueModifier<ActionValue>((ActionValue av) => {
                    // All four conditions must hold: SNS attached, SNS T cold mode off, preference
                    // set to NoiseSource, and T cold mode set to User. For example, if T cold mode
                    // is Default, isvalid is false and the action is read-only.
                    bool isvalid = _snsAttached.Value && 
                        !_snsTColdMode.Value && 
                        (NoiseFigureEnums.NFNoiseSourceType)_nsPreference.Value == 
                        NoiseFigureEnums.NFNoiseSourceType.NoiseSource && 
                        (NoiseFigureEnums.TColdMode)_tColdMode.Value == NoiseFigureEnums.TColdMode.User;
                    av.IsReadOnly = !isvalid;
                }, new object[] { _tColdMode, _snsAttached, _snsTColdMode }) 
            });
        }

        private void AddTColdMode()
        {
            // Gives labels to the User and Default T cold modes for the enum value below.
            Dictionary<object, LabelProvider> dict = new Dictionary<object, LabelProvider>() { 
				{ NoiseFigureEnums.TColdMode.User, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.User } },
				{ NoiseFigureEnums.TColdMode.Default, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.DefaultTCold } }
			};

            // Follows the same read-only rule as the user T cold value, so both lock together
            // while SNS T cold mode is enabled and on.
            AddValue(new EnumParamValue(Data, NameStrings.TColdMode, dict) 
            { LabelFunc = SoftpanelResources.Methods.TColdMode,
              Modifier = new ValueModifier<ParamValue>((ParamValue pv) => { pv.IsReadOnly = (_snsTColdMode.Enabled && _snsTColdMode.Value); }, new object[] { _snsTColdMode })  
            });
        }

        /// <summary>
        /// Copies no temperature itself. It only sets the UserTColdFromSNS boolean parameter to
        /// true.
        /// </summary>
        private void OnUpdateTColdFromSns()
        {
            Keysight.SA.Data.IBooleanParameter UserTCold = Data.SafeGet<Keysight.SA.Data.IBooleanParameter>(NameStrings.UserTColdFromSNS);

            UserTCold.Value = true;
        }
    }
}
