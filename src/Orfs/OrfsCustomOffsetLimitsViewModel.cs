/*
 * Builds the custom offset and limit table that is shared by the modulation and switching dialog
 * pages. CreateDataTable produces a fixed-size table with an index column and six editable
 * columns. Each editable column is bound to an array parameter in Data, and the isModulation flag
 * chooses the CustomMod… or CustomTrans… array for every column. The column keys come from
 * OrfsOffsetTableColumnKeys, and the two derived view models call CreateDataTable with their own
 * table names.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    /// <summary>
    /// Column identifiers passed to each column constructor in CreateDataTable; each key names one
    /// column of the table.
    /// </summary>
    public static class OrfsOffsetTableColumnKeys
    {
        public static string Index = "Index";
        public static string Enabled = "Enabled";
        public static string OffsetFreq = "OffsetFreq";
        public static string ResBW = "ResBW";
        public static string RelLimit = "RelLimit";
        public static string AbsLimit = "AbsLimit";
        public static string ApplyLevel = "ApplyLevel";
    }

    internal class OrfsCustomOffsetLimitsViewModel : DialogTablePageViewModel
    {
        #region CTOR
        public OrfsCustomOffsetLimitsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : 
            base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check leaves initialization to the most-derived constructor; each
            // derived page calls its own Initialize after this constructor returns.
            if (GetType() == typeof(OrfsCustomOffsetLimitsViewModel))
            {
                Initialize();
            }
        }
        #endregion CTOR

        /// <summary>
        /// isModulation selects between two parallel parameter families: for example, with true the
        /// OffsetFreq column binds CustomModFreqArray, and with false it binds
        /// CustomTransFreqArray.
        /// </summary>
        protected LocalDataTable CreateDataTable(string tableName, bool isModulation)
        {
            var freqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            var dbUnits = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
            var table = new LocalDataTable(tableName)
            {
                RowCountFunction = () => { return 15; },
                UpdateResultSource = () => { },
            };

            table.AddColumn(new TableResultColumn(OrfsOffsetTableColumnKeys.Index)
            {
                GetFunction = (i) => { return i.ConvertIndexNumberToColumnName(); },
            });

            table.AddColumn(new TableOnOffViewParameterArrayColumn(OrfsOffsetTableColumnKeys.Enabled, Data)
            {
                LabelFunction = SoftpanelResources.Methods.Enabled,
                ParameterKeyName = isModulation ? "CustomModStateArray" : "CustomTransStateArray"
            });

            // Both the modulation and the switching scalar parameters are fetched whatever the
            // flag, but only one of them is used. That parameter's FormatString sets how the array
            // column displays frequencies, so the table matches the scalar setting.
            var modFreq = Data.SafeGet<IFrequencyParameter>("CustomModOffsetFreq");
            var transFreq = Data.SafeGet<IFrequencyParameter>("CustomTransOffsetFreq");

            table.AddColumn(new TableNumericViewParameterArrayColumn(OrfsOffsetTableColumnKeys.OffsetFreq, Data)
            {
                LabelFunction = SoftpanelResources.Methods.OffsetFrequency,
                Units = freqUnits,
                FormatString = isModulation ? modFreq.FormatString : transFreq.FormatString,
                ParameterKeyName = isModulation ? "CustomModFreqArray" : "CustomTransFreqArray"
            });

            var modResBW = Data.SafeGet<IFrequencyParameter>("CustomModResBw");
            var transResBW = Data.SafeGet<IFrequencyParameter>("CustomTransResBw");

            table.AddColumn(new TableNumericViewParameterArrayColumn(OrfsOffsetTableColumnKeys.ResBW, Data)
            {
                LabelFunction = SoftpanelResources.Methods.ResBw,
                Units = freqUnits,
                FormatString = isModulation ? modResBW.FormatString : transResBW.FormatString,
                ParameterKeyName = isModulation ? "CustomModResBWArray" : "CustomTransResBWArray"
            });

            // The relative and absolute limit columns use a fixed two-decimal dB format instead of
            // taking one from a parameter.
            table.AddColumn(new TableNumericViewParameterArrayColumn(OrfsOffsetTableColumnKeys.RelLimit, Data)
            {
                LabelFunction = SoftpanelResources.Methods.RelLimitLevelDeltaOffsetTitle,
                Units = dbUnits,
                FormatString = "{0:F2}dB",
                ParameterKeyName = isModulation ? "CustomModRelLimArray" : "CustomTransRelLimArray"
            });

            table.AddColumn(new TableNumericViewParameterArrayColumn(OrfsOffsetTableColumnKeys.AbsLimit, Data)
            {
                LabelFunction = SoftpanelResources.Methods.AbsLimitLevelDeltaOffsetTitle,
                Units = dbUnits,
                FormatString = "{0:F2}dB",
                ParameterKeyName = isModulation ? "CustomModAbsLimArray" : "CustomTransAbsLimArray"
            });

            var applyLevelColumn = new TableEnumViewParameterArrayColumn(OrfsOffsetTableColumnKeys.ApplyLevel, Data)
            {
                LabelFunction = SoftpanelResources.Methods.ApplyLevelDeltaOffsetTitle,
                ParameterKeyName = isModulation ? "CustomModApplyArray" : "CustomTransApplyArray",
            };

            // Each enum value maps to its own resource label, so the apply-level cells show text
            // instead of the raw enum value.
            applyLevelColumn.EnumLabels = new Dictionary<object, LabelProvider>
            {
                {OrfsMeasurement.ApplyLevelOffset.Relative, new LabelProvider{LabelFunc=SoftpanelResources.Methods.Relative}},
                {OrfsMeasurement.ApplyLevelOffset.Both, new LabelProvider{LabelFunc=SoftpanelResources.Methods.Both}},
                {OrfsMeasurement.ApplyLevelOffset.Absolute, new LabelProvider{LabelFunc=SoftpanelResources.Methods.Absolute}},
            };

            table.AddColumn(applyLevelColumn);

            return table;
        }
    }
}
