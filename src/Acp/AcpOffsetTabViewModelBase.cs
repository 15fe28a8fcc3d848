/*
 * Shared base for the ACP offset tabs. CreateDataTable builds a six-row table whose columns edit
 * per-offset parameter arrays in Data under the names in an AcpKeyNames set. In that table, the
 * Filter Alpha cell is shown only for rows whose method is Rrc. MapOffsetFrequencyDefine
 * optionally adds one enum value whose active array element follows RadioDeviceIndex. Both table
 * selection changes and tab activation call SelectedRowChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Acpr;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    using Agilent.SA.Types;
    public abstract class AcpOffsetTabViewModelBase : AcpConfigurationTabViewModelBase
    {

        public AcpOffsetTabViewModelBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
        }


        /// <summary>
        /// Re-applies the current selection each time the tab is shown, using null sender and null
        /// args.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);
            SelectedRowChanged(null, null);
        }




        protected LocalDataTable CreateDataTable(string tableName, AcpKeyNames keys)
        {
            Units freqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            // Filter alpha is a plain number, so its column carries no units.
            Units ampUnits = Units.NoUnits;
            // Every table reports exactly six rows, and result-source updates do nothing.
            LocalDataTable ldt = new LocalDataTable(tableName)
            {
                RowCountFunction = () => (6),
                UpdateResultSource = () => { }   //--- dummy
            };

            ldt.AddColumn(new TableResultColumn(AcpOffsetTableColumnKeys.Index)  // Using symbol names S1 instead of index numbers
            {
                GetFunction = i => ConversionUtils.ConvertIndexNumberToColumnName(i)
            });

            ldt.AddColumn(new TableOnOffViewParameterArrayColumn(AcpOffsetTableColumnKeys.Enabled, Data)
            {
                LabelFunction = SoftpanelResources.Methods.Enabled,
                ParameterKeyName = keys.OffsetFreqState
            });

            ldt.AddColumn(new TableNumericViewParameterArrayColumn(AcpOffsetTableColumnKeys.Frequency, Data)
            {
                Units = freqUnits,
                FormatString = "{0:A6}Hz",
                LabelFunction = SoftpanelResources.Methods.OffsetFreq,
                ParameterKeyName = keys.OffsetFreq
            });

            ldt.AddColumn(new TableNumericViewParameterArrayColumn(AcpOffsetTableColumnKeys.IntegBw, Data)
            {
                Units = freqUnits,
                FormatString = "{0:A6}Hz",
                LabelFunction = SoftpanelResources.Methods.IntegBw,
                ParameterKeyName = keys.OffsetIntegBw
            });

            // This column has no FormatString, unlike the frequency columns.
            ldt.AddColumn(new TableNumericViewParameterArrayColumn(AcpOffsetTableColumnKeys.FilterAlpha, Data)
            {
                Units = ampUnits,
                LabelFunction = SoftpanelResources.Methods.FilterAlpha,
                ParameterKeyName = keys.OffsetFilterAlpha,
                CellVisibilityFunction = index =>
                {
                    // Reads the method for the same row from the keys.OffsetMethod array. For
                    // example, a row whose method is Ibw collapses its Filter Alpha cell, and a
                    // row set to Rrc shows it.
                    var enumValue = (OffsetMethod)Data.SafeGet<IEnumParameterArray>(keys.OffsetMethod)[index].Value;
                    return enumValue != OffsetMethod.Rrc ? VisibilityType.Collapsed : VisibilityType.Visible;
                },
                CellDisabledMessageFunction = index => SoftpanelResources.Methods.FilterAlphaNotAvailWhenMethodIsIbw()
            });


            // Only Both, Negative and Positive have side labels.
            var enumColumn = new TableEnumViewParameterArrayColumn(AcpOffsetTableColumnKeys.Side, Data)
            {
                LabelFunction = SoftpanelResources.Methods.OffsetSide,
                ParameterKeyName = keys.OffsetSide,
                EnumLabels = new Dictionary<object, LabelProvider>()
                    {
                       { OffsetSideSelection.Both, new LabelProvider{LabelFunc= SoftpanelResources.Methods.Both}},
                       { OffsetSideSelection.Negative, new LabelProvider{LabelFunc= SoftpanelResources.Methods.Negative}},
                       { OffsetSideSelection.Positive, new LabelProvider{LabelFunc= SoftpanelResources.Methods.Positive}}
                    }
            };
            ldt.AddColumn(enumColumn);

            // The method column offers Rrc and Ibw, and it drives the Filter Alpha visibility
            // above.
            var methodEnumColumn = new TableEnumViewParameterArrayColumn(AcpOffsetTableColumnKeys.Method, Data)
            {
                LabelFunction = SoftpanelResources.Methods.Method,
                ParameterKeyName = keys.OffsetMethod,
                EnumLabels = new Dictionary<object, LabelProvider>()
                {
                   { OffsetMethod.Rrc, new LabelProvider{LabelFunc= SoftpanelResources.Methods.RrcWeightedTitle}},
                   { OffsetMethod.Ibw, new LabelProvider{LabelFunc= SoftpanelResources.Methods.IntegrationBW}}
                }
            };
            ldt.AddColumn(methodEnumColumn);

            // Table selection changes go to the same handler that Activated calls.
            ldt.SelectedRowIndexValue.Changed += SelectedRowChanged;

            return ldt;
        }


        /// <summary>
        /// Virtual so a subclass can map a different enum or key. The base version handles
        /// OffsetFreqDefineType under the OffsetFrequencyDefine key.
        /// </summary>
        protected virtual void MapOffsetFrequencyDefine(ValuesInfo valuesInfo)
        {
            // Lookups go through valuesInfo.KeyMap, so the logical name is translated to the
            // actual parameter name in Data.
            MappedParameter data = new MappedParameter(base.Data, valuesInfo.KeyMap);
            // Without the mapped item, the method returns before building any labels, and no
            // define value is added.
            if (!data.ItemExists("OffsetFrequencyDefine"))
                return;
            Dictionary<object, LabelProvider> enumLabels = new Dictionary<object, LabelProvider>
        {
            {
                OffsetFreqDefineType.Center_To_Center,
                new LabelProvider
                {
                    EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeCtrToCtrLong,
                    ShortLabelFunc = () => EnumDisplayNames.OffsetFreqTypeCtrToCtr
                }
            },
            {
                OffsetFreqDefineType.Center_To_Edge,
                new LabelProvider
                {
                    EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeCtrToEdgeLong,
                    ShortLabelFunc = () => EnumDisplayNames.OffsetFreqTypeCtrToEdge
                }
            },
            {
                OffsetFreqDefineType.Edge_To_Center,
                new LabelProvider
                {
                    EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeEdgeToCtrLong,
                    ShortLabelFunc = () => EnumDisplayNames.OffsetFreqTypeEdgeToCtr
                }
            },
            {
                OffsetFreqDefineType.Edge_To_Edge,
                new LabelProvider
                {
                    EnumToLabelFunc = EnumDisplayNames.Methods.OffsetFreqTypeEdgeToEdgeLong,
                    ShortLabelFunc = () => EnumDisplayNames.OffsetFreqTypeEdgeToEdge
                }
            }
        };
            this.AddOffsetFreqDefineParamValue<OffsetFreqDefineType>(valuesInfo, enumLabels, "OffsetFrequencyDefine");
        }

        /// <summary>
        /// T is the enum type that the value presents. The key argument chooses the mapped
        /// parameter array, but the added value is always named OffsetFrequencyDefine.
        /// </summary>
        protected void AddOffsetFreqDefineParamValue<T>(ValuesInfo valuesInfo, Dictionary<object, LabelProvider> enumLabels, string keyForOffsetFrequencyDefine)
        {
            IIntParameter radioDeviceIndex = this.Data.SafeGet<IIntParameter>("RadioDeviceIndex");
            // Starts on element 0 of the enum array. The Modifier below, registered with
            // RadioDeviceIndex as its dependency, then moves the active element to that index.
            var enumParamValue = new EnumParamValue((IParameterArray)this.Data.SafeGet<IEnumParameterArray>(valuesInfo.KeyMap[keyForOffsetFrequencyDefine]), 0, typeof(T), enumLabels, "OffsetFrequencyDefine")
            {
                LabelFunc = SoftpanelResources.Methods.OffsetFreqDefineSingleLine,
                Modifier = new ValueModifier<ParamValue>(pv =>
                {
                    // For example, RadioDeviceIndex 2 makes the value show and edit element 2 of
                    // the array.
                    pv.ActiveIndex = radioDeviceIndex.Value;
                }, new object[] { radioDeviceIndex }),
            };
            base.Values.Add(enumParamValue);
        }
    }
}
