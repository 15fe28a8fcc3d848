using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Rho
{
    using Agilent.SA.Measurements;
    using Keysight.XFramework.Common;

    /// <summary>
    /// Links the RHO measurement's amplitude, frequency, setup, sweep, trigger, input/output,
    /// display and bar settings to the UI.
    /// </summary>
    internal class RhoViewData : MeasurementViewDataEx
    {
        #region Constructors
        /// <summary>
        /// Creates and initializes an instance of the <see cref="RhoViewData"/> class.
        /// </summary>
        /// <param name="meas">The specific measurement.</param>
        /// <param name="info">The keys that need to be mapped.</param>
        /// <param name="serviceContext">Provides facilities for managing threads and modifying the DD.</param>
        public RhoViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            // The base setup runs first, and the groups below are added after it.
            base.Initialize();

            AddAmplitudeViewData();
            AddFrequencyViewData();
            AddMeasSetupViewData();
            AddSweepViewData();
            AddTriggerViewData();
            AddInputOutputViewData(true);
            AddDisplayViewData();
            AddMeasBarViewData();
        }

        /// <summary>
        /// Creates the amplitude view data object with RHO specific keys.
        /// </summary>
        private void AddAmplitudeViewData()
        {
            // Maps the Y scale names to the magnitude keys and adds the baseband I/Q range keys.
            var info = new ValuesInfo();

            // Create the key map that relates a view model name to its corresponding DD key.
            info.KeyMap.Add("ReferenceLevel",
                            "YScaleRefMag");
            info.KeyMap.Add("ScalePerDivision",
                            "YScaleDivMag");
            info.KeyMap.Add("YRefPosition",
                            "YScaleRefPosMag");
            info.KeyMap.Add("YAutoScaling",
                            "YScaleAutoMag");

            info.KeyMap.Add("Range", "BBIQ Range Auto");
            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            // The default amplitude keys are added after the RHO specific ones.
            AmplitudePanelUtils.AddDefaultKeyMap(info, this.Measurement.DataDictionary, true);
            // Only these positions and attenuation steps are offered in the lists.
            var yRefPositionList = new List<object>()
            {
                WcdmaEnums.YRefPosition.Bottom,
                WcdmaEnums.YRefPosition.Center,
                WcdmaEnums.YRefPosition.Top
            };
            info.EnumTypeLists.Add("YRefPosition", yRefPositionList);
            var mechanicalAttenStepEnumList = new List<object>()
            {
                MechAttenStep.Recommended,
                MechAttenStep.Optimize
            };
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", mechanicalAttenStepEnumList);
            Amplitude = new AmplitudeViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// Add the measurement setup view object.
        /// </summary>
        private void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();
            // All merged view data share one info object, so their key maps are combined.
            var measSetup = new RhoMeasSetupViewData(Measurement, info, ServiceContext);
            measSetup.Merge(new GlobalViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new MeasStandardViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new MeasSetupAdvancedViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new RhoSyncViewData(Measurement, info, ServiceContext));
            MeasSetup = measSetup;
        }

        /// <summary>
        /// Adds the sweep view object specifically for RHO.
        /// </summary>
        protected override void AddSweepViewData()
        {
            var info = new ValuesInfo();

            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // A null key adds the entry without any data key behind it.
            info.KeyMap.Add("Restart", null);
            info.KeyMap.Add("Pause", null);

            // X scale settings use the EVM keys and show the chips unit.
            info.KeyMap.Add("XScaleRef", "XScaleRefEvm");
            info.KeyMap.Add("XScalePerDiv", "XScaleDivEvm");
            info.KeyMap.Add("XScaleRefPos", "XScaleRefPosEvm");
            info.KeyMap.Add("XScaleAuto", "XScaleAutoEvm");
            info.MiscItems.Add("XScaleRef", new[] { SoftpanelResources.ChipsUnit });
            info.MiscItems.Add("XScalePerDiv", new[] { SoftpanelResources.ChipsUnit });
            info.KeyMap.Add("StartCodeNumber", "Code Span Start Code Number");
            info.KeyMap.Add("StopCodeNumber", "Code Span Stop Code Number");
            info.KeyMap.Add("Expand", "Code Domain Expand");
            Sweep = new SweepViewData(Measurement, info, ServiceContext);
            ((NumericParamValue)Sweep.Values["XScaleRef"]).Converter =
                new SingleUnitConverter(SoftpanelResources.ChipsUnit, "{0:F0}");
            ((NumericParamValue)Sweep.Values["XScalePerDiv"]).Converter =
                new SingleUnitConverter(SoftpanelResources.ChipsUnit, "{0:F1}");
        }

        /// <summary>
        /// Creates the frequency view data object with RHO specific keys.
        /// </summary>
        private void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            // The frequency panel uses the UI centre frequency key, while the measurement bar uses
            // the plain one.
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            Frequency = new FrequencyViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// Creates the Display view data object that has an empty key map.
        /// </summary>
        private void AddDisplayViewData()
        {
            var info = new ValuesInfo();
            Display = new DisplayViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// Creates the measurement bar view data object.
        /// </summary>
        private void AddMeasBarViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.KeyMap.Add("CenterFrequency", "Center Frequency");

            // Pass/fail is always shown on the measurement bar.
            info.MiscItems.Add("PassFailVisible", (System.Func<bool>)(() => true));

            info.ExcludeKeys.Add("NfeAnnotation");

            // RangeMode (AmplitudeAutoRanging), IRange and QRange are not on MeasBar.  Keep the key.
            // QSameAsI is active whether the MeasBar is visible or not.  Keep the key.
            info.KeyMap.Add("Range", "BBIQ Range Auto");
            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            // Applied before the bar is built, so its settings are part of the info the bar is
            // created from.
            MeasBarViewData.SetUsingExtGainBtsMs(this, info);
            MeasBar = new MeasBarViewData(Measurement, info, ServiceContext);
        }
        #endregion
    }
}
