/*
 * Builds the X-scale controls of the DDemod sweep view by overriding the base class's
 * AddSweepXScaleParameters. Each helper first asks one shared MappedParameter whether its item
 * exists and adds nothing when it does not, so the controls shown follow whatever ValuesInfo maps.
 * Each value wraps an entry of the shared Data dictionary, found through the key map. The
 * reference-position and time-unit items also require the mapped entry to be an IEnumParameter,
 * and they attach a display label to each enum value they offer.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;
using Keysight.XFramework.Common;
using Keysight.SA.Data;

namespace Xsa.Presentation.DDemod
{
    internal class DDemodSweepViewData : SweepViewData
    {
        public DDemodSweepViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
        }

        protected override void AddSweepXScaleParameters()
        {
            var keyMap = ValuesInfo.KeyMap;
            // Without a key map there is nothing to resolve names against, so no X-scale values
            // are added at all; a null map and an empty one are treated the same way.
            if (keyMap == null || keyMap.Count == 0)
            {
                return;
            }

            // A single MappedParameter is built from Data and ValuesInfo and passed to all six
            // helpers for their existence checks.
            MappedParameter mappedParameter = new MappedParameter(Data, ValuesInfo);

            // The calls run in this fixed order, which is the order in which AddValue receives the
            // controls: reference, scale per division, reference position, auto scaling, eye trace
            // interval, time unit.
            AddXScaleRef_DDemod(ValuesInfo, mappedParameter);
            AddXScaleWidth_DDemod(ValuesInfo, mappedParameter);
            AddXScaleRefPos_DDemod(ValuesInfo, mappedParameter);
            AddXScaleAuto_DDemod(ValuesInfo, mappedParameter);
            AddEyeTrcIntvl_DDemod(ValuesInfo, mappedParameter);
            AddXScaleUnit_DDemod(ValuesInfo, mappedParameter);
        }

        private void AddXScaleRef_DDemod(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(Agilent.SA.Names.XScaleRef))
            {
                // Units are parsed from the entry stored under the same name in MiscItems. The
                // cast throws if that entry holds anything other than a string array.
                var xScaleRef = new NumericParamValue(Data, Agilent.SA.Names.XScaleRef, info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.RefValue,
                    Units = Units.ParseWithoutSemantics((string[])info.MiscItems[Agilent.SA.Names.XScaleRef])
                };

                AddValue(xScaleRef);
            }
        }

        private void AddXScaleWidth_DDemod(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(Agilent.SA.Names.XScalePerDiv))
            {
                // ScalePerDiv is only the default label; a label function supplied in
                // ValuesInfo.LabelFuncs under the same name replaces it.
                var method = SoftpanelResources.Methods.ScalePerDiv;
                if (info.LabelFuncs.ContainsKey(Agilent.SA.Names.XScalePerDiv))
                {
                    method = info.LabelFuncs[Agilent.SA.Names.XScalePerDiv];
                }

                AddValue(
                    new NumericParamValue(Data, Agilent.SA.Names.XScalePerDiv, info.KeyMap, true)
                    {
                        LabelFunc = method,
                        Units = Units.ParseWithoutSemantics((string[])info.MiscItems[Agilent.SA.Names.XScalePerDiv])
                    });
            }
        }
        private void AddXScaleRefPos_DDemod(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(Agilent.SA.Names.XScaleRefPos))
            {
                // The cast uses 'as', so if the mapped entry is not an enum parameter, the
                // reference position control is skipped silently rather than throwing.
                var xScaleRefPos = Data[info.KeyMap[Agilent.SA.Names.XScaleRefPos]] as IEnumParameter;
                if (xScaleRefPos != null)
                {
                    // Only Left, Center and Right are given labels here; any other XRefPosition
                    // value has no entry in this map.
                    var groupValues = new Dictionary<object, LabelProvider>();

                    groupValues.Add(
                        XRefPosition.Left,
                        new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.PositionLeft });

                    groupValues.Add(
                        XRefPosition.Center,
                        new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.PositionCenter });

                    groupValues.Add(
                        XRefPosition.Right,
                        new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.PositionRight });

                    EnumParamValue epv = new EnumParamValue(xScaleRefPos, groupValues, Agilent.SA.Names.XScaleRefPos)
                    {
                        LabelFunc = SoftpanelResources.Methods.ReferencePosition
                    };

                    AddValue(epv);
                }
            }
        }

        private void AddXScaleAuto_DDemod(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(Agilent.SA.Names.XScaleAuto))
            {
                // Shown as an On/Off toggle labelled as auto scaling.
                var xScaleAuto = new BooleanParamValue(Data, Agilent.SA.Names.XScaleAuto, info.KeyMap)
                {
                    InitLabelType = Keysight.XFramework.Common.BoolLabelType.OnOff,
                    LabelFunc = SoftpanelResources.Methods.AutoScaling
                };

                AddValue(xScaleAuto);
            }
        }
        private void AddEyeTrcIntvl_DDemod(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(Agilent.SA.Names.EyeTraceInterval))
            {
                // Unlike the other numeric items, the units and converter are fixed to symbol
                // units instead of being read from MiscItems.
                var eyeTraceInterval = new NumericParamValue(Data, Agilent.SA.Names.EyeTraceInterval, info.KeyMap, true)
                {
                    LabelFunc = SoftpanelResources.Methods.SymbolInterval,
                    Units = UnitTerminations.SymbolsUnits,
                    Converter = new NumericConverter(UnitTerminations.SymbolsUnits, 2)
                };

                AddValue(eyeTraceInterval);
            }
        }

        private void AddXScaleUnit_DDemod(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists(Agilent.SA.Names.XAxisUnit))
            {
                // Follows the same pattern as the reference position: the control appears only
                // when the mapped entry is an enum parameter, and only Seconds and Symbols get
                // labels.
                var xScaleUnit = Data[info.KeyMap[Agilent.SA.Names.XAxisUnit]] as IEnumParameter;
                if (xScaleUnit != null)
                {
                    var groupValues = new Dictionary<object, LabelProvider>();

                    groupValues.Add(
                        TraceTimeUnit.Seconds,
                        new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.TimeUnit_Sec });

                    groupValues.Add(
                        TraceTimeUnit.Symbols,
                        new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.TimeUnit_Sym });

                    EnumParamValue epv = new EnumParamValue(xScaleUnit, groupValues, Agilent.SA.Names.XAxisUnit)
                    {
                        LabelFunc = SoftpanelResources.Methods.TimeUnit
                    };

                    AddValue(epv);
                }
            }
        }
    }
}
