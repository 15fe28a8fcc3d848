/*
 * Builds the panel view data for the code domain power measurement: Initialize runs the base setup
 * and then creates the amplitude, frequency, measurement setup, sweep, trigger, input/output,
 * measurement bar and display view data in turn. Each builder shown here fills a fresh ValuesInfo
 * and then passes it to a view data constructor. In that ValuesInfo, KeyMap pairs property keys
 * with display names, EnumTypeLists gives the choices for enum-valued keys, MiscItems carries
 * extra settings and ExcludeKeys drops keys. The measurement setup panel is different: several
 * view data objects share one ValuesInfo and are merged into a single result.
 */
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Measurements.WcdmaEnums;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Xsa.Presentation.Utils;
using YRefPosition = Agilent.SA.Types.YRefPosition;

namespace Xsa.Presentation.Cdp
{
    internal class CdpViewData : MeasurementViewDataEx
    {
        public CdpViewData(
            IMeasurementEx meas,
            ValuesInfo info,
            ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            // Base initialization runs before the panel builders. Each builder in this class
            // assigns one panel property, such as Amplitude, Frequency or MeasSetup.
            base.Initialize();

            AddAmplitudeViewData();
            AddFrequencyViewData();
            AddMeasSetupViewData();
            AddSweepViewData();
            AddTriggerViewData();
            AddInputOutputViewData(true);
            this.AddMeasBarViewData();
            AddDisplayViewData();
        }

        private void AddDisplayViewData()
        {
            this.Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        private void AddAmplitudeViewData()
        {
            var info = new ValuesInfo();
            // Each display name joins two DisplayNameStrings parts: a Y scale label followed by
            // the MagErrorInSymbol part.
            info.KeyMap.Add("ReferenceLevel", DisplayNameStrings.YScaleRef + DisplayNameStrings.MagErrorInSymbol);
            info.KeyMap.Add("ScalePerDivision", DisplayNameStrings.YScaleDiv + DisplayNameStrings.MagErrorInSymbol);
            info.KeyMap.Add("YRefPosition", DisplayNameStrings.YScaleRefPos + DisplayNameStrings.MagErrorInSymbol);
            info.KeyMap.Add("YAutoScaling", DisplayNameStrings.YScaleAuto + DisplayNameStrings.MagErrorInSymbol);
            //// Bbiq
            info.KeyMap.Add("Range", "BBIQ Range Auto");
            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            // The default amplitude key map is added after the explicit Y scale and BBIQ entries
            // above, and it draws on the measurement's data dictionary.
            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);
            var yAxisUnitList = AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries();
            // EnumTypeLists keys the allowed values by property name, and the Y axis unit choices
            // come from the antenna amplitude unit helper.
            info.EnumTypeLists.Add("YAxisUnit", yAxisUnitList);

            var yRefPositionList = ConstructYRefPositionEntries();
            info.EnumTypeLists.Add("YRefPosition", yRefPositionList);

            // Mechanical attenuation step offers two choices, Manual then Auto, in that order.
            var mechAttenstepList = new List<object>
            {
                MechAttenStep.Manual,
                MechAttenStep.Auto
            };

            info.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenstepList);

            // The Amplitude panel is created only after info is fully populated, because the
            // constructor receives info as its configuration.
            this.Amplitude = new AmplitudeViewData(this.Measurement, info, this.ServiceContext);
        }

        /// <summary>
        /// Builds a new list of the three Y reference positions on each call, so a caller can
        /// change its list without affecting any other list.
        /// </summary>
        private static List<object> ConstructYRefPositionEntries()
        {
            var yAxisPosList = new List<object>(new object[]
            {
                YRefPosition.Posistion0,
                YRefPosition.Posistion5,
                YRefPosition.Posistion10,
            });

            return yAxisPosList;
        }

        private void AddMeasSetupViewData()
        {
            // One ValuesInfo, left empty, is shared by the setup view data and all four merged
            // view data, so all five are built from the same configuration.
            var info = new ValuesInfo();
            var measSetup = new CdpMeasSetupViewData(this.Measurement, info, this.ServiceContext);
            // Merges run in the order shown, folding the global, standard, advanced and sync
            // settings into the setup view data before it is published as MeasSetup.
            measSetup.Merge(new GlobalViewData(this.Measurement, info, this.ServiceContext));
            measSetup.Merge(new MeasStandardViewData(this.Measurement,info, this.ServiceContext));
            measSetup.Merge(new MeasSetupAdvancedViewData(Measurement, info, ServiceContext));
            measSetup.Merge(new CdpSyncViewData(this.Measurement, info, this.ServiceContext));

            this.MeasSetup = measSetup;
        }

        /// <summary>
        /// Overrides the base sweep panel. The X scale keys get names ending in the EvmInSymbol
        /// part, the code span keys get their own names, and the X scale values get unit-bearing
        /// converters.
        /// </summary>
        protected override void AddSweepViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // Restart and Pause are entered with a null display name rather than being left out.
            info.KeyMap.Add("Restart", null);
            info.KeyMap.Add("Pause", null);

            info.KeyMap.Add("XScaleRef", DisplayNameStrings.XScaleRef + DisplayNameStrings.EvmInSymbol);
            info.KeyMap.Add("XScalePerDiv", DisplayNameStrings.XScaleDiv + DisplayNameStrings.EvmInSymbol);
            info.KeyMap.Add("XScaleRefPos", DisplayNameStrings.XScaleRefPos + DisplayNameStrings.EvmInSymbol);
            info.KeyMap.Add("XScaleAuto", DisplayNameStrings.XScaleAuto + DisplayNameStrings.EvmInSymbol);
            // The MiscItems entries for the two X scale keys each carry the symbol unit as a
            // one-element string array.
            info.MiscItems.Add("XScaleRef", new string[] { Agilent.SA.Application.ResourceCatalog.SoftpanelResources.SymbolUnit });
            info.MiscItems.Add("XScalePerDiv", new string[] { Agilent.SA.Application.ResourceCatalog.SoftpanelResources.SymbolUnit });

            info.KeyMap.Add("StartCodeNumber", DisplayNameStrings.CodeSpan + DisplayNameStrings.StartCodeNumber);
            info.KeyMap.Add("StopCodeNumber", DisplayNameStrings.CodeSpan + DisplayNameStrings.StopCodeNumber);
            info.KeyMap.Add("Expand", DisplayNameStrings.CodeSpan + DisplayNameStrings.Expand);

            // Converters are attached after construction because they go on the created Values
            // entries. The cast needs XScaleRef and XScalePerDiv to be NumericParamValue, and any
            // other type throws InvalidCastException. The reference shows zero decimals and the
            // per-division value one, so 12.34 is shown as 12 and 12.3 with the symbol unit.
            this.Sweep = new SweepViewData(this.Measurement, info, this.ServiceContext);

            ((NumericParamValue)this.Sweep.Values["XScaleRef"]).Converter = new SingleUnitConverter(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.SymbolUnit, "{0:F0}");
            ((NumericParamValue)this.Sweep.Values["XScalePerDiv"]).Converter = new SingleUnitConverter(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.SymbolUnit, "{0:F1}");
        }

        private void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            // Only the center frequency key is renamed for the frequency panel.
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");

            this.Frequency = new FrequencyViewData(this.Measurement, info, this.ServiceContext);
        }

        private void AddMeasBarViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.KeyMap.Add("IfGainState", "IfPathSelectable");
            // PassFailVisible is supplied as a delegate that always returns false.
            info.MiscItems.Add("PassFailVisible", ((System.Func<bool>)(() => { return false; })));
            info.KeyMap.Add("Pause", null);
            // NfeAnnotation is excluded from the measurement bar.
            info.ExcludeKeys.Add("NfeAnnotation");
            //// Bbiq
            info.KeyMap.Add("Range", "BBIQ Range Auto");
            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            // SetUsingExtGainBtsMs must run before the MeasBarViewData constructor, so anything it
            // adds to info is there when the bar is built.
            MeasBarViewData.SetUsingExtGainBtsMs(this, info);
                
            this.MeasBar = new MeasBarViewData(this.Measurement, info, this.ServiceContext);
        }
    }
}
