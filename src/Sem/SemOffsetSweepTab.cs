/*
 * Builds the offset and inner-offset sweep tabs of the SEM configuration dialog. An abstract base
 * supplies CreateDataTable, which lays out a per-offset table whose columns bind to array
 * parameters named by a SemKeyNames set, and AddOffsetDetector, which adds the detector choice and
 * its on/off state. Each concrete tab runs the shared tab setup and adds its own
 * frequency-definition values and the detector values. It then registers one table for the BTS
 * radio device index and one for the MS index. The same table layout serves BTS and MS and both
 * outer and inner offsets; only the key set and the table name change.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Sem
{
    using System;
    using System.Linq;

	using Keysight.SA.Data;
	using Agilent.SA.Dsp;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

	using ModelBooleanMetadata = Keysight.XFramework.Model.Common.BooleanMetadata;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.Sem;
    using Agilent.SA.MAC.Sem;

    internal abstract class SemOffsetSweepTabViewModelBase : SemConfigurationTabViewModelBase
    {
        #region Constructors

        public SemOffsetSweepTabViewModelBase(
                            IViewDataEx viewData,
                            ValuesInfo valuesInfo,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, valuesInfo, parent, viewLocator, serviceContext)
        {
        }

        /// <summary>
        /// The returned table has one row per offset, with columns in this order: index, enabled,
        /// start and stop frequency, sweep time auto and value, sweep type auto and value, and
        /// offset side. tableName names the descriptor; keys supplies the parameter name each array
        /// column binds to.
        /// </summary>
        protected LocalDataTable CreateDataTable(string tableName, SemKeyNames keys)
        {
            var descriptor = new LocalDataTable(tableName)
            {
                RowCountFunction = () =>
                {
                    var meas = (SemMeasurement)Measurement;
                    int count = meas.NUM_OF_OFFSETS;
                    return count;
                }
            };

            var freqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            var timeUnits = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);

            // The index column shows a name converted from the row index rather than a parameter
            // value.
            descriptor.AddColumn(new TableResultColumn(SemOffsetTableColumnKeys.Index)
            {
                GetFunction = i => ConversionUtils.ConvertIndexNumberToColumnName(i)
            });

            TableBand band;

            // The start and stop columns are built here but added only after the FreqRange band
            // and the Enabled column. The descriptor receives columns in AddColumn call order, not
            // in the order they were constructed.
            var colStartFreq = new TableNumericViewParameterArrayColumn(SemOffsetTableColumnKeys.StartFreq, Data)
            {
                LabelFunction = SoftpanelResources.Methods.StartFreq,
                Units = freqUnits,
                FormatString = "{0:A5}Hz",
                ParameterKeyName = keys.OffsetStartFrequency,
            };

            var colStopFreq = new TableNumericViewParameterArrayColumn(SemOffsetTableColumnKeys.StopFreq, Data)
            {
                LabelFunction = SoftpanelResources.Methods.StopFreq,
                Units = freqUnits,
                FormatString = "{0:A5}Hz",
                ParameterKeyName = keys.OffsetStopFrequency,
            };

            // The band variable is reused for all three bands; each band is added just before its
            // own group of columns.
            band = new TableBand(SemOffsetTableColumnKeys.FreqRange) { LabelFunction = SoftpanelResources.Methods.FrequencyRange };
            descriptor.AddBand(band);
            descriptor.AddColumn(new TableOnOffViewParameterArrayColumn(SemOffsetTableColumnKeys.Enabled, Data)
            {
                    LabelFunction = SoftpanelResources.Methods.Enabled,
                    ParameterKeyName = keys.OffsetState,
            });

            descriptor.AddColumn(colStartFreq);
            descriptor.AddColumn(colStopFreq);

            // Sweep time and sweep type each pair an Auto on/off column with a value column, and
            // the Auto column is added first in both cases.
            var colSweepTimeValue = new TableNumericViewParameterArrayColumn(SemOffsetTableColumnKeys.SweepTimeValue, Data)
            {
                LabelFunction = SoftpanelResources.Methods.Value,
                Units = timeUnits,
                FormatString = "{0:A3}s",
                ParameterKeyName = keys.OffsetSweepTime,
            };

            band = new TableBand(SemOffsetTableColumnKeys.SweepTime) { LabelFunction = SoftpanelResources.Methods.SweepTime };
            descriptor.AddBand(band);
            descriptor.AddColumn(new TableOnOffViewParameterArrayColumn(SemOffsetTableColumnKeys.SweepTimeCoupling, Data)
                {
                    LabelFunction = SoftpanelResources.Methods.Auto,
                    ParameterKeyName = keys.OffsetSweepTimeAuto,
                });

            descriptor.AddColumn(colSweepTimeValue);

            // EnumType sets the choices this column offers to SemSweepType; the offset side column
            // below does the same with OffsetSide.
            var colSweepType = new TableEnumViewParameterArrayColumn(SemOffsetTableColumnKeys.SweepTypeValue, Data)
                { 
                    LabelFunction = SoftpanelResources.Methods.Value,
                    ParameterKeyName = keys.OffsetSweepType,
                    EnumType = typeof(SemSweepType),
                };
            band = new TableBand(SemOffsetTableColumnKeys.SweepType) { LabelFunction = SoftpanelResources.Methods.SweepType };
            descriptor.AddBand(band);
            descriptor.AddColumn(new TableOnOffViewParameterArrayColumn(SemOffsetTableColumnKeys.SweepTypeCoupling, Data)
            {
                LabelFunction = SoftpanelResources.Methods.Auto,
                ParameterKeyName = keys.OffsetSweepTypeAuto,
            });

            descriptor.AddColumn(colSweepType);

            var colOffsetSide = new TableEnumViewParameterArrayColumn(SemOffsetTableColumnKeys.OffsetSide, Data)
            {
                LabelFunction = SoftpanelResources.Methods.OffsetSide,
                ParameterKeyName = keys.OffsetSide,
                EnumType = typeof(OffsetSide),
            };

            descriptor.AddColumn(colOffsetSide);

            return descriptor;
        }

        /// <summary>
        /// Casts the entry that AddOffsetDetector adds under this key, so it only works after that
        /// method has run on this instance.
        /// </summary>
        public BooleanParamValue OffsetDetectorState
        {
            get { return (BooleanParamValue)Values["OffsetDetectorState"] ; }
        }

        protected void AddOffsetDetector()
        {
            // The detector choices come from the shared setup view data helper, called with false.
            var entries = SemMeasSetupViewData.GenerateDetectorEnumEntries(false);
            var offsetDetectorDesc = new EnumParamValue(
                Data.SafeGet<IEnumParameter>("OffsetDetector"), entries, null)
            {
                LabelFunc = SoftpanelResources.Methods.OffsetDetector
            };
        
            AddValue(offsetDetectorDesc);

            // The on/off state is added right after the detector choice and is read back through
            // OffsetDetectorState.
            AddValue(new BooleanParamValue(
                Data, "OffsetDetectorState", BoolLabelType.OnOff));
        }

        #endregion

    }

    [View(typeof(Views.SemOffsetSweepTabView))]
    internal class SemOffsetSweepTabViewModel : SemOffsetSweepTabViewModelBase
    {
        #region Per-instance data

        /// <summary>
        /// Passed on to the offset frequency definition value during Initialize. The constructor
        /// assigns it before calling Initialize, since Initialize reads it.
        /// </summary>
        private bool _rfbwOffsetFreqTypeSupported;
        #endregion Per-instance data

        #region Constructors

        public SemOffsetSweepTabViewModel(
            IViewDataEx viewData,
            ValuesInfo valuesInfo,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext, bool rfbwOffsetFreqTypeSupported)
            : base(viewData, valuesInfo, parent, viewLocator, serviceContext)
        {
            _rfbwOffsetFreqTypeSupported = rfbwOffsetFreqTypeSupported;

            // The base constructor has already run but skipped its own Initialize because the
            // runtime type differed, so setup happens here exactly once.
            if (GetType() == typeof(SemOffsetSweepTabViewModel))
            {
                Initialize(valuesInfo);
            }
        }

        #endregion Constructors

        #region Initialization

        /// <summary>
        /// Hides the base method of the same signature. base.Initialize binds the radio device
        /// index and adds the trace child before this tab adds its values and tables.
        /// </summary>
        protected void Initialize(ValuesInfo valuesInfo)
        {
            base.Initialize(valuesInfo);

            Name.GetFunction = SoftpanelResources.Methods.SemOffsetSweep;

            AddValue(SemMeasSetupViewData.GetOffsetFrequencyDefineParamValue(valuesInfo, Data, _rfbwOffsetFreqTypeSupported));

            AddOffsetDetector();

            // Two tables are registered under the BTS and MS radio device indexes, each bound to
            // that device's own key set.
            AddLocalDataTable(RadioDeviceBtsIndex, CreateDataTable("SemOffsetSweepBts", SemKeyNames.NamesForBts));
            AddLocalDataTable(RadioDeviceMsIndex, CreateDataTable("SemOffsetSweepMs", SemKeyNames.NamesForMs));
        }
        #endregion
    }

    [View(typeof(Views.SemOffsetSweepTabView))]
    internal class SemInnerOffsetSweepTabViewModel : SemOffsetSweepTabViewModelBase
    {
        #region Constructors

        public SemInnerOffsetSweepTabViewModel(
            IViewDataEx viewData,
            ValuesInfo valuesInfo,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, valuesInfo, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SemInnerOffsetSweepTabViewModel))
            {
                Initialize(valuesInfo);
            }
        }

        #endregion Constructors

        #region Initialization

        /// <summary>
        /// Follows the same sequence as the outer offset tab, but adds the inner-offset frequency
        /// definition, cumulative mask state and cumulative mask stop frequency values, and uses
        /// the inner-offset key sets for both tables.
        /// </summary>
        protected void Initialize(ValuesInfo valuesInfo)
        {
            base.Initialize(valuesInfo);

            Name.GetFunction = SoftpanelResources.Methods.SemInnerOffsetSweep;
            AddValue(SemMeasSetupViewData.GetInnerOffsetFrequencyDefineParamValue(valuesInfo, Data));
            AddValue(SemMeasSetupViewData.GetInnerOffsetCumulateMaskStateParamValue(Data));
            AddValue(SemMeasSetupViewData.GetInnerOffsetCumulateMaskStopFreqParamValue(Data));

            AddOffsetDetector();

            AddLocalDataTable(RadioDeviceBtsIndex, CreateDataTable("SemInnerOffsetSweepBts", SemKeyNames.NamesForBtsInnerOffset));
            AddLocalDataTable(RadioDeviceMsIndex, CreateDataTable("SemOInnerffsetSweepMs", SemKeyNames.NamesForMsInnerOffset));
        }
        #endregion
    }

}
