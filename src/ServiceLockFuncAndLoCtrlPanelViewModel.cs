/*
 * Builds the lock functions and LO control settings panel from a caller-supplied key map naming
 * the data parameters for center frequency and span. Without both of those, Initialize adds no
 * values. Otherwise each optional lock parameter found in the data is wrapped, labelled and
 * registered. The band lock entries are read-only whenever the span crosses a range edge in
 * IsSingleBand, and a modifier tied to center frequency and span re-evaluates that state.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using System.Collections;
using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation
{
    /// <summary>
    /// View model for the Lock Functions and LO Control panel.
    /// </summary>
    [View(typeof(ServiceLockFuncAndLoCtrlPanelView))]

    internal class ServiceLockFuncAndLoCtrlPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Maps the logical names "CenterFrequency" and "Span" to the data parameter names to read;
        /// it is copied from the ValuesInfo at construction.
        /// </summary>
        private IDictionary<string, string> _keyMap;
        public ServiceLockFuncAndLoCtrlPanelViewModel(IMeasurementEx meas, ValuesInfo info, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) 
            : base (meas, parent, viewLocator,serviceContext)
        {
            _keyMap = info.KeyMap;

            // Initialize is called only after _keyMap is assigned, because Initialize reads it; it
            // runs here only for this exact type.
            if (GetType() == typeof(ServiceLockFuncAndLoCtrlPanelViewModel))
            {
                Initialize();
            }
        }
        
        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = () =>
                Agilent.SA.Application.ResourceCatalog.SoftpanelResources.LockAndLO;

            // A null or empty map ends initialization right after the name is set, leaving the
            // panel with no values.
            if (_keyMap == null || _keyMap.Count == 0)
            {
                return;
            }
            IFrequencyParameter centerFreq;
            IFrequencyParameter span;

            // Both keys must be in the map and both mapped parameters in Data; if either is
            // missing, the method returns before any lock value is added.
            if (_keyMap.ContainsKey("CenterFrequency") && Data.Contains(_keyMap["CenterFrequency"])
                && _keyMap.ContainsKey("Span") && Data.Contains(_keyMap["Span"]))
            {
                centerFreq = Data.SafeGet<IFrequencyParameter>(_keyMap["CenterFrequency"]);
                span = Data.SafeGet<IFrequencyParameter>(_keyMap["Span"]);
            }
            else
                return;

            if (Data.Contains("Bandlock"))
            {
                var bandlockValue = new NumericParamValue(Data, "Bandlock");
                bandlockValue.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RFBandLockWithNote;
                bandlockValue.Units = Units.NoUnits;
                // This line sets the read-only state up front. The modifier below is given
                // centerFreq and span and re-applies the same test from their current values.
                bandlockValue.IsReadOnly = !IsSingleBand(centerFreq.Value, span.Value);
                bandlockValue.Modifier = new ValueModifier<ParamValue>((pv) => pv.IsReadOnly = !IsSingleBand(centerFreq.Value, span.Value), centerFreq, span);
                AddValue(bandlockValue);
            }


            if (Data.Contains("LoBandlock"))
            {
                // Maps raw enum values to labels: -1 shows Off, and 0 to 3 show the numbered band
                // labels.
                var loBandLockLabels = new Dictionary<object, LabelProvider>
                    {
                        { -1, new LabelProvider { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Off }},
                        { 0, new LabelProvider { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Band0 }},
                        { 1, new LabelProvider { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Band1 }},
                        { 2, new LabelProvider { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Band2 }},
                        { 3, new LabelProvider { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Band3 }}
                    };

                var loBandLockValue = new EnumParamValue(Data, "LoBandlock", loBandLockLabels);
                loBandLockValue.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.LoBandLock;
                loBandLockValue.IsReadOnly = !IsSingleBand(centerFreq.Value, span.Value);
                loBandLockValue.Modifier = new ValueModifier<ParamValue>((pv) => pv.IsReadOnly = !IsSingleBand(centerFreq.Value, span.Value), centerFreq, span);
                AddValue(loBandLockValue);
            }

            if (Data.Contains("LowNoisePathLock"))
            {
                //Uses the microwave path state to determine if the LNP lock state parameter is accessible.
                bool isLockStateAccessible = Agilent.SA.Measurements.MicrowavePathStateUtility.GetLnpPathEnabled(Data);

                var lowNoisePathLockLabels = new Dictionary<object, LabelProvider>
                    {
                        { LowNoisePathLockEnum.NORM, new LabelProvider { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Normal }},
                        { LowNoisePathLockEnum.LOCK_ON, new LabelProvider { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.LockOn }},
                        { LowNoisePathLockEnum.LOCK_OFF, new LabelProvider { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.LockOff }},
                    };

                var lpnLockEnumValue = new EnumParamValue(Data, "LowNoisePathLock", lowNoisePathLockLabels);
                lpnLockEnumValue.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.LowNoisePath;
                // Computed once during initialization; unlike the band locks there is no modifier,
                // so the read-only state does not follow later path changes.
                lpnLockEnumValue.IsReadOnly = !isLockStateAccessible;

                AddValue(lpnLockEnumValue);
            }

            if (Data.Contains("TgBandLock"))
            {
                // The swept TG flag is read from the PlatformDatabase hashtable and unboxed to
                // bool. It controls visibility, while read-only state follows the same
                // single-range test as the other band locks.
                var platformDatabase = Data.SafeGet<Hashtable>("PlatformDatabase");
                bool isSweptTgLicenced = (bool)platformDatabase["SweptTgAvailable"];
                var tgBandlockValue = new NumericParamValue(Data, "TgBandLock");
                tgBandlockValue.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TGBandLockWithNote;
                tgBandlockValue.Units = Units.NoUnits;
                tgBandlockValue.IsVisible = isSweptTgLicenced;
                tgBandlockValue.IsReadOnly = !IsSingleBand(centerFreq.Value, span.Value);
                tgBandlockValue.Modifier = new ValueModifier<ParamValue>((pv) => pv.IsReadOnly = !IsSingleBand(centerFreq.Value, span.Value), centerFreq, span);
                AddValue(tgBandlockValue);
            }
            // This entry and the next one are plain numeric values with no units and no read-only
            // logic.
            if (Data.Contains("SecondLODac"))
            {
                var secondLODAc = new NumericParamValue(Data, "SecondLODac");
                secondLODAc.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SecondLOGainDac;
                secondLODAc.Units = Units.NoUnits;
                AddValue(secondLODAc);
            }

            if (Data.Contains("ExtLoTurnoff"))
            {
                var extLOTurnOff = new NumericParamValue(Data, "ExtLoTurnoff");
                extLOTurnOff.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ExtLOTurnOffWithNote;
                extLOTurnOff.Units = Units.NoUnits;
                AddValue(extLOTurnOff);
            }

            if (Data.Contains("ImageShiftMixingLock"))
            {
                // Built without a label dictionary, unlike the lock enums above.
                var mixingModeEnum = new EnumParamValue(Data, "ImageShiftMixingLock");
                mixingModeEnum.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MixingModes;

                AddValue(mixingModeEnum);
            }

        }

        public NumericParamValue BandLock
        {
            // Getters index Values by the parameter key; an entry exists only when Initialize got
            // past the key map checks and the matching Data check.
            get { return (NumericParamValue)Values["Bandlock"]; }
        }

        public EnumParamValue LoBandLock
        {
            get { return (EnumParamValue)Values["LoBandlock"]; }
        }

        public EnumParamValue LowNoisePathLock
        {
            get { return (EnumParamValue)Values["LowNoisePathLock"]; }
        }

        public NumericParamValue TGBandLock
        {
            get { return (NumericParamValue)Values["TgBandLock"]; }
        }

        public NumericParamValue SecondLODac
        {
            get { return (NumericParamValue)Values["SecondLODac"]; }
        }
        public NumericParamValue ExtLoTurnoff
        {
            get { return (NumericParamValue)Values["ExtLoTurnoff"]; }
        }

        /// <summary>
        /// Returns true when the span from cf - span/2 to cf + span/2 stays within one range: up to
        /// 3.5 GHz, (3.5, 8.4], (8.4, 13.6], (13.6, 17.1], (17.1, 27.7], or above 27.7 GHz. Lower
        /// edges are exclusive and upper edges inclusive. Example: cf 5 GHz with span 2 GHz gives 4
        /// to 6 GHz, which is true. Example: cf 3.4 GHz with span 0.4 GHz gives 3.2 to 3.6 GHz,
        /// which crosses 3.5 and is false.
        /// </summary>
        private static bool IsSingleBand(double cf, double span)
        {
            const double GHz = 1e9;

            double startFreq = cf - span/2;
            double stopFreq = cf + span/2;

            // The first range has no lower limit, so any stop at or below 3.5 GHz passes, whatever
            // the start.
            if (stopFreq <= 3.5 * GHz)
            {
                return true;
            }
            if (startFreq > 3.5 * GHz && stopFreq <= 8.4 * GHz)
            {
                return true;
            }
            if (startFreq > 8.4 * GHz && stopFreq <= 13.6 * GHz)
            {
                return true;
            }
            if (startFreq > 13.6 * GHz && stopFreq <= 17.1 * GHz)
            {
                return true;
            }
            if (startFreq > 17.1 * GHz && stopFreq <= 27.7 * GHz)
            {
                return true;
            }
            if (startFreq > 27.7 * GHz && stopFreq > 27.7 * GHz)
            {
                return true;
            }
            // Reached when start and stop fall in different ranges. Example: start at exactly 3.5
            // GHz and stop at 4 GHz fails the first test (stop too high) and the second (start not
            // above 3.5 GHz).
            return false;
        }
    }
}
