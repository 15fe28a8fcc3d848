/*
 * Assembles the Harmonics measurement's view data. Initialize creates one view-data object for
 * each settings area and assigns it to a base property such as Frequency, Amplitude, Trigger or
 * MeasBar. Each is configured through its own ValuesInfo: KeyMap pairs keys with other names,
 * VisibleState hides items, and EnumTypeLists or MiscItems supply choices. Initialize also builds
 * a ten-row range table. Its first column numbers the harmonics, and the other columns read
 * per-harmonic parameters from Data by key name. RangeDataTable exposes that table once Initialize
 * has run.
 */
namespace Xsa.Presentation.Harmonics
{
    using System;
    using System.Collections.Generic;

    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Graph;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Types;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Model.Common;
    using Keysight.XFramework.Presentation;

    public class HarmonicsViewData : MeasurementViewDataEx
    {
        /// <summary>
        /// Created in Initialize and returned by RangeDataTable; null until Initialize runs.
        /// </summary>
        private LocalDataTable _rangeDataTable;

        #region Constructors, Initialize

        public HarmonicsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddTriggerviewData();
            AddMeasSetupViewData();
            AddInputOutputViewData(true);
            AddSweepViewData();
            AddDisplayViewData();
            // These two values sit directly on this view data, next to the table they relate to:
            // the range-table on/off switch, and an immediate action under the key
            // m_autoFillRangeTable, labelled AutoFill.
            AddOnOffValue("RangeTableState", SoftpanelResources.Methods.RangeTable);
            AddImmediateActionValue("m_autoFillRangeTable", SoftpanelResources.Methods.AutoFill);
            _rangeDataTable = new LocalDataTable("RangeDataTable")
            {
                RowCountFunction = () => 10,
                UpdateResultSource = () => { },
            };

            // Row indexes are zero-based, so the label is shifted by one: row 0 shows "1" and row
            // 9 shows "10".
            _rangeDataTable.AddColumn(new TableResultColumn("Harmonic")
                {
                  LabelFunction = SoftpanelResources.Methods.Harmonic,
                  GetFunction = (int i) => (i + 1).ToString(),
                }
            );

            // The remaining six columns bind, through ParameterKeyName, to the Data parameter with
            // the same key. They are added in pairs, so each on/off switch comes just before the
            // numeric column it goes with.
            _rangeDataTable.AddColumn(new TableOnOffViewParameterArrayColumn("RangeActive", Data)
            {
                LabelFunction = SoftpanelResources.Methods.MeasureTone,
                ParameterKeyName = "RangeActive",
            }
            );

            // Frequency columns use frequency unit terminations with an Hz suffix. The dwell-time
            // column below uses time units with an s suffix.
            _rangeDataTable.AddColumn(new TableNumericViewParameterArrayColumn("ToneFrequency", Data)
            {
                Units = UnitTerminations.FrequencyUnits,
                FormatString = "{0:A13}Hz",
                LabelFunction = SoftpanelResources.Methods.Frequency,
                ParameterKeyName = "ToneFrequency",
            }
            );

            _rangeDataTable.AddColumn(new TableOnOffViewParameterArrayColumn("ToneRBWAuto", Data)
            {
                LabelFunction = SoftpanelResources.Methods.RbwAuto,
                ParameterKeyName = "ToneRBWAuto",
            });

            _rangeDataTable.AddColumn(new TableNumericViewParameterArrayColumn("ToneRBW", Data)
            {
                Units = UnitTerminations.FrequencyUnits,
                FormatString = "{0:A13}Hz",
                LabelFunction = SoftpanelResources.Methods.RBW,
                ParameterKeyName = "ToneRBW",
            }
            );

            _rangeDataTable.AddColumn(new TableOnOffViewParameterArrayColumn("ToneDwellTimeAuto", Data)
            {
                LabelFunction = SoftpanelResources.Methods.DwellTimeAuto,
                ParameterKeyName = "ToneDwellTimeAuto",
            });

            _rangeDataTable.AddColumn(new TableNumericViewParameterArrayColumn("ToneDwellTime", Data)
            {
                Units = UnitTerminations.TimeUnits,
                FormatString = "{0:A6}s",
                LabelFunction = SoftpanelResources.Methods.DwellTime,
                ParameterKeyName = "ToneDwellTime",
            }
            );

            // The table is registered only after all its columns exist, and the meas bar view data
            // is built last.
            AddValue(_rangeDataTable);
            AddMeasBarViewData();
        }
        #endregion Constructors, Initialize

        public LocalDataTable RangeDataTable
        {
            get { return _rangeDataTable;}
        }

        /// <summary>
        /// Replaces the base sweep setup with a ValuesInfo that keeps DwellTime and DwellTimeAuto
        /// under their own names, and assigns the result to Sweep.
        /// </summary>
        protected override void AddSweepViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("DwellTime", "DwellTime");
            info.KeyMap.Add("DwellTimeAuto", "DwellTimeAuto");
            Sweep = new SweepViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// The Settings and Global children are built on measSetUp.ValuesInfo, so they share one
        /// info object with their parent instead of each getting a new one.
        /// </summary>
        private void AddMeasSetupViewData()
        {
            var info = new ValuesInfo();
            var measSetUp = new MeasSetupViewData(Measurement, info, ServiceContext);
            MeasSetup = measSetUp;
            measSetUp.AddChild("Settings",new HarmonicsMeasSetupSettingsViewData(Measurement, measSetUp.ValuesInfo, ServiceContext));
            measSetUp.AddChild("Global", new GlobalViewData(Measurement, measSetUp.ValuesInfo, ServiceContext));
        }

        private void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        private void AddMeasBarViewData()
        {
            var info = new ValuesInfo();
            // CenterFrequency is mapped to the Fundamental key and given the Fundamental label, so
            // the meas bar shows the center frequency as the fundamental.
            info.KeyMap.Add("CenterFrequency", "Fundamental");
            info.LabelFuncs.Add("CenterFrequency", SoftpanelResources.Methods.Fundamental);
            info.KeyMap.Add("MechanicalAtten", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");

            var measBarViewData = new MeasBarViewData(Measurement, info, ServiceContext);
            MeasBar = measBarViewData;
        }

        #region HarmonicsViewData parameter population

        private void AddTriggerviewData()
        {
            var info = new ValuesInfo();
            // The helper receives the same info object, so the trigger sources it adds, from the
            // list that includes video, land in the info used below.
            AddTriggerSourcesAndCheckBbiq(info, TriggerViewData.TriggerSourceListWithVideo);
            info.MiscItems.Add("PeriodicSyncSrc", PeriodicSyncViewData.DefaultPeriodicSyncSrcList((Data)));
            info.MiscItems.Add("PeriodicRfBurstItems", PeriodicSyncViewData.GenerateDefaultPeriodicRfBurstItems(true));
            // The gate source and gate settings are hidden for this measurement.
            info.VisibleState.Add("GateSource", false);
            info.VisibleState.Add("GateSettings", false);
            var triggerViewData=new TriggerViewData(Measurement, info, ServiceContext, true);
            // Built from the same info, so it sees the PeriodicSyncSrc and PeriodicRfBurstItems
            // entries added above.
            triggerViewData.PeriodicSyncViewData = new PeriodicSyncViewData(Measurement, info, ServiceContext);
            Trigger = triggerViewData;
        }

        private void AddBwViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            info.MiscItems.Add("UseSenseManual", true);
            var bwViewData = new BandwidthViewData(Measurement, info, ServiceContext);
            BandWidth = bwViewData;
        }

        private void AddFrequencyViewData()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("FreqStep", "FrequencyStep");
            // disable span from multiple channel builder
            info.VisibleState.Add("Span", false);
            // The center-frequency step and its state are hidden as well.
            info.VisibleState.Add("Center Frequency Step", false);
            info.VisibleState.Add("Center Frequency Step State", false);

            var freqViewData = new FrequencyViewData(Measurement, info, ServiceContext);
            Frequency = freqViewData;
        }

        private void AddAmplitudeViewData()
        {
            var ampInfo = new ValuesInfo();
            ampInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            ampInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            ampInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            ampInfo.KeyMap.Add("YRefPosition", "YReferencePosition");

            // The default amplitude key mappings are added after the explicit ones above, drawing
            // on the measurement's data dictionary.
            Xsa.Presentation.Utils.AmplitudePanelUtils.AddDefaultKeyMap(ampInfo, Measurement.DataDictionary, true);

            List<object> yAxisUnitList = Xsa.Presentation.Utils.AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries();

            ampInfo.EnumTypeLists.Add("YAxisUnit", yAxisUnitList);

            List<object> yRefPositionList = Xsa.Presentation.Utils.AmplitudePanelUtils.ConstructYRefPositionEntries();
            ampInfo.EnumTypeLists.Add("YRefPosition", yRefPositionList);

            // The mechanical attenuator step list offers two entries, AttCouplingRatio and
            // AttStatusOneByteCode.
            List<object> mechItems = new List<object>();

            mechItems.Add(MechAttenStep.AttCouplingRatio);
            mechItems.Add(MechAttenStep.AttStatusOneByteCode);
            ampInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechItems);

            var bwViewData = new AmplitudeViewData(Measurement, ampInfo, ServiceContext);
            Amplitude = bwViewData;            
        }

        #endregion
        
    }
}
