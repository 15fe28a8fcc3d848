/*
 * Builds the SEM Limits and Inner Offset Limits configuration tabs, each showing one editable row
 * per offset with a frequency range, absolute and relative limit start, stop and coupling, and a
 * fail mask choice. The shared base builds the whole table from a SemKeyNames set, so one layout
 * is bound to different parameters just by passing different keys. Each concrete tab runs the base
 * initialization, sets its title and registers two tables, one for SignalDirection.Bts and one for
 * SignalDirection.Ms. Constructors run Initialize only when the runtime type is exactly that
 * class, so initialization happens once for the most derived type.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.MAC.Sem;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Sem;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    #region LimitTab

    /// <summary>
    /// Holds the band and column names and the table-building logic shared by both limit tabs; a
    /// subclass supplies only a table name and a key set.
    /// </summary>
    internal abstract class SemLimitTabViewModelBase : SemConfigurationTabViewModelBase
    {
        /// <summary>
        /// Names for the table's bands and columns; each Sub name labels the band that sits over
        /// the column of the matching name, for example StartFreqSub over StartFreq.
        /// </summary>
        public const string Index = "Index";
        public const string FrequencyRange = "FrequencyRange";
        public const string StartFreq = "StartFreq";
        public const string StartFreqSub = "StartFreqSub";
        public const string StopFreq = "StopFreq";
        public const string StopFreqSub = "StopFreqSub";
        public const string AbsLimit = "AbsLimit";
        public const string AbsLimitStart = "AbsLimitStart";
        public const string AbsLimitStartSub = "AbsLimitStartSub";
        public const string AbsLimitStop = "AbsLimitStop";
        public const string AbsLimitStopSub = "AbsLimitStopSub";
        public const string AbsLimitCoupling = "AbsLimitCoupling";
        public const string AbsLimitCouplingSub = "AbsLimitCouplingSub";
        public const string RelLimit = "RelLimit";
        public const string RelLimitStart = "RelLimitStart";
        public const string RelLimitStartSub = "RelLimitStartSub";
        public const string RelLimitStop = "RelLimitStop";
        public const string RelLimitStopSub = "RelLimitStopSub";
        public const string RelLimitCoupling = "RelLimitCoupling";
        public const string RelLimitCouplingSub = "RelLimitCouplingSub";
        public const string FailMaskBand = "FailMaskBand";
        public const string FailMaskColumn = "FailMaskColumn";
        public SemLimitTabViewModelBase(IViewDataEx viewData, ValuesInfo valuesInfo,
                                    IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, valuesInfo, parent, viewLocator, serviceContext)
        {
        }

        /// <summary>
        /// Returns a new, unregistered table whose columns read and write the per-offset parameters
        /// named in keys. It requires Measurement to be a SemMeasurement, because the row count is
        /// read through that cast.
        /// </summary>
        protected LocalDataTable CreateDataTable(string tableName, SemKeyNames keys)
        {
            // The row count is a delegate rather than a stored number, so the table follows
            // NUM_OF_OFFSETS as it is whenever the count is asked for; UpdateResultSource is given
            // a delegate that does nothing.
            LocalDataTable table = new LocalDataTable(tableName)
            {
                RowCountFunction = () => ((SemMeasurement)Measurement).NUM_OF_OFFSETS,
                UpdateResultSource = () => { return; },
            };

            // When ValuesInfo carries an AbsolutePowerUnits entry, the absolute limit columns use
            // that unit and set IsAutoAmplitudeUnit to false. Otherwise they use units parsed from
            // the amplitude terminations and set IsAutoAmplitudeUnit to true, so this one flag
            // drives both choices together.
            bool hasSem = (ViewData.ValuesInfo != null) && (ViewData.ValuesInfo.Units.ContainsKey("AbsolutePowerUnits"));
            // Frequency and relative limit units are parsed from fixed termination sets and do not
            // depend on ValuesInfo.
            Units hzUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            Units dBmUnits = hasSem ? ViewData.ValuesInfo.Units["AbsolutePowerUnits"] : Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations);
            Units dBUnits = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);

            // DataTable: Row Index
            table.AddColumn(new TableResultColumn(Index)
            {
                GetFunction = i => ConversionUtils.ConvertIndexNumberToColumnName(i),
            });

            // DataTable: Frequency group separator
            table
                .AddBand(new TableBand(FrequencyRange)
                {
                    LabelFunction = () => SoftpanelResources.Methods.FrequencyRange(),
                });

            // DataTable: Start frequency
            table
                .AddBand(new TableBand(StartFreqSub)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Start(),
                })
            .AddColumn(new TableNumericViewParameterArrayColumn(StartFreq, Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.Start(),
                Units = hzUnits,
                FormatString = "{0:A5}Hz",
                ParameterKeyName = keys.OffsetStartFrequency,
            });

            // DataTable: Stop frequency
            table
                .AddBand(new TableBand(StopFreqSub)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Stop(),
                })
            .AddColumn(new TableNumericViewParameterArrayColumn(StopFreq, Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.Stop(),
                Units = hzUnits,
                FormatString = "{0:A5}Hz",
                ParameterKeyName = keys.OffsetStopFrequency,
            });

            // DataTable: AbsLimit
            table
                .AddBand(new TableBand(AbsLimit)
                {
                    LabelFunction = () => SoftpanelResources.Methods.AbsLimit(),
                })
                .AddBand(new TableBand(AbsLimitStartSub)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Start(),
                })
                .AddColumn(new TableNumericViewParameterArrayColumn(AbsLimitStart, Data)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Start(),
                    Units = dBmUnits,
                    FormatString = "{0:F2}dBm",
                    ParameterKeyName = keys.OffsetLimitAbsStart,
                    IsAutoAmplitudeUnit = !hasSem,
                })
                .AddBand(new TableBand(AbsLimitStopSub)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Stop(),
                })
                .AddColumn(new TableNumericViewParameterArrayColumn(AbsLimitStop, Data)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Stop(),
                    Units = dBmUnits,
                    FormatString = "{0:F2}dBm",
                    ParameterKeyName = keys.OffsetLimitAbsStop,
                    IsAutoAmplitudeUnit = !hasSem,
                })
                .AddBand(new TableBand(AbsLimitCouplingSub)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Coupling(),
                })
                .AddColumn(new TableOnOffViewParameterArrayColumn(AbsLimitCoupling, Data)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Coupling(),
                    ParameterKeyName = keys.OffsetLimitAbsStopAuto,
                });

            // DataTable: RelLimit
            table
                .AddBand(new TableBand(RelLimit)
                {
                    LabelFunction = () => SoftpanelResources.Methods.RelLimit,
                })
                .AddBand(new TableBand(RelLimitStartSub)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Start(),
                })
                .AddColumn(new TableNumericViewParameterArrayColumn(RelLimitStart, Data)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Start(),
                    Units = dBUnits,
                    FormatString = "{0:F2}dB",
                    ParameterKeyName = keys.OffsetLimitRelStart,
                })
                .AddBand(new TableBand(RelLimitStopSub)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Stop(),
                })
                .AddColumn(new TableNumericViewParameterArrayColumn(RelLimitStop, Data)
                {
                    LabelFunction =  () => SoftpanelResources.Methods.Stop(),
                    Units = dBUnits,
                    FormatString = "{0:F2}dB",
                    ParameterKeyName = keys.OffsetLimitRelStop,
                })
                .AddBand(new TableBand(RelLimitCouplingSub)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Coupling(),
                })
                .AddColumn(new TableOnOffViewParameterArrayColumn(RelLimitCoupling, Data)
                {
                    LabelFunction =  () => SoftpanelResources.Methods.Coupling(),
                    ParameterKeyName = keys.OffsetLimitRelStopAuto,
                });


            // DataTable: Fail Mask
            table
                .AddBand(new TableBand(FailMaskBand)
                {
                    LabelFunction = () => SoftpanelResources.Methods.FailMask(),
                })
                .AddColumn(new TableEnumViewParameterArrayColumn(FailMaskColumn, Data)
                {
                    LabelFunction = () => SoftpanelResources.Methods.FailMask(),
                    ParameterKeyName = keys.OffsetLimitFailMask,
                    EnumLabels = new Dictionary<object, LabelProvider>
                    {
                        { FailMask.AbsAndRel, new LabelProvider{ LabelFunc = () => SoftpanelResources.Methods.AbsAndRel() } },
                        { FailMask.AbsOrRel, new LabelProvider{ LabelFunc = () => SoftpanelResources.Methods.AbsOrRel() } },
                        { FailMask.Absolute, new LabelProvider{ LabelFunc = () => SoftpanelResources.Methods.Absolute() } },
                        { FailMask.Relative, new LabelProvider{ LabelFunc = () => SoftpanelResources.Methods.Relative() } },
                    }
                });

            // The fail mask column above maps each of the four FailMask values to its own label.
            // Callers register the returned table with AddLocalDataTable under a signal direction.
            return table;
        }        
    }

    /// <summary>
    /// Limits tab for the main offsets, shown through SemLimitTabView, with one table per signal
    /// direction bound to the standard BTS and MS key sets.
    /// </summary>
    [View(typeof(SemLimitTabView))]
    internal class SemLimitTabViewModel : SemLimitTabViewModelBase
    {
        public SemLimitTabViewModel(IViewDataEx viewData, ValuesInfo valuesInfo,
                                    IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, valuesInfo, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this class is the exact runtime type. A subclass can then
            // set its own state first and call Initialize itself, and the tables are not added
            // twice.
            if (GetType() == typeof(SemLimitTabViewModel))
            {
                Initialize(valuesInfo);
            }
        }

        /// <summary>
        /// Calls base.Initialize first, so the base setup is in place before the title is set and
        /// the tables are added.
        /// </summary>
        protected void Initialize(ValuesInfo valuesInfo)
        {
            base.Initialize(valuesInfo);

            // The title is read through a delegate, so it gives the resource text in effect at the
            // moment it is read.
            Name.GetFunction = () => SoftpanelResources.Methods.Limits();

            // Each direction gets its own table name and key set, while both tables share the
            // column layout built by CreateDataTable.
            AddLocalDataTable(SignalDirection.Bts, CreateDataTable("SemLimitDataBts", SemKeyNames.NamesForBts));
            AddLocalDataTable(SignalDirection.Ms, CreateDataTable("SemLimitDataMs", SemKeyNames.NamesForMs));
        }
    }

    /// <summary>
    /// Uses the same view and column layout as the Limits tab, but is bound to the inner offset key
    /// sets and carries the inner offset limits title.
    /// </summary>
    [View(typeof(SemLimitTabView))]
    internal class SemInnerOffsetLimitTabViewModel : SemLimitTabViewModelBase
    {
        public SemInnerOffsetLimitTabViewModel(IViewDataEx viewData, ValuesInfo valuesInfo,
                                            IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, valuesInfo, parent, viewLocator, serviceContext)
        {
            // As in the Limits tab, this exact-type check keeps a subclass from triggering the
            // table registration twice.
            if (GetType() == typeof(SemInnerOffsetLimitTabViewModel))
            {
                Initialize(valuesInfo);
            }
        }

        protected void Initialize(ValuesInfo valuesInfo)
        {
            base.Initialize(valuesInfo);

            Name.GetFunction = () => SoftpanelResources.Methods.InnerOffsetLimitsTitle();

            // The table names differ from the Limits tab's, so both tabs can hold BTS and MS
            // tables side by side.
            AddLocalDataTable(SignalDirection.Bts, CreateDataTable("SemInnerOffsetLimitDataBts", SemKeyNames.NamesForBtsInnerOffset));
            AddLocalDataTable(SignalDirection.Ms, CreateDataTable("SemInnerOffsetLimitDataMs", SemKeyNames.NamesForMsInnerOffset));
        }
    }
    #endregion
}
