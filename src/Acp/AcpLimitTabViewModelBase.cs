/*
 * Shared base for the ACP limit tabs. CreateDataTable builds a six-row table whose columns read
 * and write per-offset parameter arrays in Data, using the parameter names carried by an
 * AcpKeyNames set. Derived classes call it once per mode, then call AddLimitTest and wire their
 * SelectedIndex value. Both table selection changes and tab activation funnel into
 * SelectedRowChanged.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using System;
using System.Collections.Generic;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Agilent.SA.Measurements.Acpr;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    internal abstract class AcpLimitTabViewModelBase : AcpConfigurationTabViewModelBase
    {
        public AcpLimitTabViewModelBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
        }

        /// <summary>
        /// Works only after AddLimitTest has registered the AcpLimitTest value; reading it earlier
        /// fails the lookup.
        /// </summary>
        public BooleanParamValue LimitTest
        {
            get { return (BooleanParamValue)Values["AcpLimitTest"]; }
        }

        /// <summary>
        /// The same column layout is used for every table; only tableName and the parameter keys
        /// differ between modes.
        /// </summary>
        protected LocalDataTable CreateDataTable(string tableName, AcpKeyNames keys)
        {
            // ValuesInfo may be null, and the && stops the Units lookup in that case. When it is
            // null, or has no AbsolutePowerUnits entry, the generic amplitude terminations are
            // used instead.
            bool isAbsolutePowerUnitAvailable = ViewData.ValuesInfo != null && ViewData.ValuesInfo.Units.ContainsKey("AbsolutePowerUnits");
            Units freqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            Units ampUnits = isAbsolutePowerUnitAvailable ? ViewData.ValuesInfo.Units["AbsolutePowerUnits"] : Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations);
            Units dbUnits = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);

            // Every table reports exactly six rows, whatever the data holds, and result-source
            // updates do nothing.
            LocalDataTable ldt = new LocalDataTable(tableName)
            {
                RowCountFunction = () => 6,
                UpdateResultSource = () => { }   //--- dummy
            };

            // The row label is produced from the row index by ConversionUtils rather than shown as
            // a raw number.
            ldt.AddColumn(new TableResultColumn(AcpLimitTableColumnKeys.Index)  // Using symbol names S1 instead of index numbers
            {
                GetFunction = i => ConversionUtils.ConvertIndexNumberToColumnName(i)
            });

            ldt.AddColumn(new TableOnOffViewParameterArrayColumn(AcpLimitTableColumnKeys.Enabled, Data)
            {
                LabelFunction = SoftpanelResources.Methods.Enabled,
                ParameterKeyName = keys.OffsetFreqState
            });

            ldt.AddColumn(new TableNumericViewParameterArrayColumn(AcpLimitTableColumnKeys.Frequency, Data)
            {
                Units = freqUnits,
                FormatString = "{0:A6}Hz",
                LabelFunction = SoftpanelResources.Methods.OffsetFreq,
                ParameterKeyName = keys.OffsetFreq
            });

            // IsAutoAmplitudeUnit is true only when ampUnits came from the generic amplitude
            // terminations.
            ldt.AddColumn(new TableNumericViewParameterArrayColumn(AcpLimitTableColumnKeys.AbsLimit, Data)
            {
                Units = ampUnits,
                FormatString = "{0:F2}dBm",
                LabelFunction = SoftpanelResources.Methods.AbsLimit,
                ParameterKeyName = keys.OffsetAbsLimit,
                IsAutoAmplitudeUnit = !isAbsolutePowerUnitAvailable    //--- avoid double unit conversion when using ValuesInfo.Units
            });

            // Both relative-limit columns share the plain dB units and the two-decimal format.
            ldt.AddColumn(new TableNumericViewParameterArrayColumn(AcpLimitTableColumnKeys.RelLimitCar, Data)
            {
                Units = dbUnits,
                FormatString = "{0:F2}dB",
                LabelFunction = SoftpanelResources.Methods.RelLimitCar,
                ParameterKeyName = keys.OffsetRelLimitCar
            });

            ldt.AddColumn(new TableNumericViewParameterArrayColumn(AcpLimitTableColumnKeys.RelLimitPsd, Data)
            {
                Units = dbUnits,
                FormatString = "{0:F2}dB",
                LabelFunction = SoftpanelResources.Methods.RelLimitPsd,
                ParameterKeyName = keys.OffsetRelLimitPsd
            });

            // Only the four fail conditions listed here have labels in the enum column.
            var enumColumn = new TableEnumViewParameterArrayColumn(AcpLimitTableColumnKeys.FailMask, Data)
            {
                LabelFunction = SoftpanelResources.Methods.FailMask,
                ParameterKeyName = keys.OffsetFailCondition,
                EnumLabels = new Dictionary<object, LabelProvider>
                {
                    { FailCondition.AbsAndRel, new LabelProvider { LabelFunc = SoftpanelResources.Methods.AbsAndRel}},
                    { FailCondition.AbsOrRel,  new LabelProvider { LabelFunc = SoftpanelResources.Methods.AbsOrRel}},
                    { FailCondition.Absolute,  new LabelProvider { LabelFunc = SoftpanelResources.Methods.Absolute}},
                    { FailCondition.Relative,  new LabelProvider { LabelFunc = SoftpanelResources.Methods.Relative}}
                }
            };
            ldt.AddColumn(enumColumn);


            // Selection in the table goes to the same handler that the SelectedIndex value and
            // Activated use.
            ldt.SelectedRowIndexValue.Changed += SelectedRowChanged;

            return ldt;
        }

        /// <summary>
        /// After the base activation, the handler is called with null sender and null args so the
        /// current selection is re-applied when the tab is shown. Any override of
        /// SelectedRowChanged must therefore accept nulls.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);
            SelectedRowChanged(null, null);
        }

        /// <summary>
        /// Creates an on/off value bound to the AcpLimitTest entry in Data, with On and Off labels.
        /// Derived constructors call it once, after their tables are set up.
        /// </summary>
        protected void AddLimitTest()
        {
            BooleanParamValue limitTestVal = new BooleanParamValue(Data, "AcpLimitTest")
            {
                LabelFunc = SoftpanelResources.Methods.LimitTest,
                TrueLabelFunc = SoftpanelResources.Methods.On,
                FalseLabelFunc = SoftpanelResources.Methods.Off
            };
            AddValue(limitTestVal);
        }
    }
}
