/*
 * Builds the gate setup values for an IQ measurement: gate source, gate on/off, start and end
 * delay, length, an optional fixed-or-variable gate type, and gate count. The gate source choices
 * come either from the session's MiscItems, reusing its trigger-source labels, or from every
 * TriggerSource value. The gate type row is added only when the caller passes
 * isVariableGatedAcquisitionEnabled as true.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;


namespace Xsa.Presentation
{
    class IQGateViewData : ViewData
    {
        /// <summary>
        /// A new list is built on each read, so callers can change it without affecting others; it
        /// holds Period, External and Video.
        /// </summary>
        internal static List<object> DefaultGateSourceList { get { return new List<object>() { TriggerSource.Period, TriggerSource.External, TriggerSource.Video }; } }
        // Constructor
        public IQGateViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context, bool isVariableGatedAcquisitionEnabled)
            : base(meas, info, context)
        {
            //Check if the "GateSource" values have been written from the measurement session.
            if (info.MiscItems.ContainsKey("TriggerSource") && (info.MiscItems["TriggerSource"] as Dictionary<object, LabelProvider>) is var triggerSourceDictionary && triggerSourceDictionary != null && info.MiscItems.ContainsKey("GateSource"))
            {
                // Reached only when MiscItems holds a TriggerSource label dictionary and a
                // GateSource list. Each gate source takes its label from the trigger dictionary,
                // in list order; a source missing from that dictionary makes the indexer throw,
                // and a repeated source makes Add throw.
                var gateSourceList = (List<object>)info.MiscItems["GateSource"];
                var gateSourceDictionary = new Dictionary<object, LabelProvider>();

                gateSourceList.ForEach(gateSource => gateSourceDictionary.Add(gateSource, triggerSourceDictionary[gateSource]));

                var gateSourceProvider = new EnumParamValue(Data, "GateSource", gateSourceDictionary, null) { LabelFunc = SoftpanelResources.Methods.SelectGateSource } ;
                AddValue(gateSourceProvider);
            }
            else
            {
                // Without both items, the full TriggerSource enum is offered.
                AddEnumValue(
                    "GateSource",
                    typeof(TriggerSource),
                    () => SoftpanelResources.Methods.SelectGateSource);    //"Gate Source"

            }
            AddOnOffValue(
                "GateState",
                () => SoftpanelResources.Methods.Gate);    //"Gate"
            AddNumericValue(
                "GateDelay",
                UnitTerminations.TimeUnits,
                () => SoftpanelResources.Methods.GateStartDelay);   //"Delay"
            AddNumericValue(
                "GateEndDelay",
                UnitTerminations.TimeUnits,
                () => SoftpanelResources.Methods.GateStopDelay);    //"End Delay"
            AddNumericValue(
                "GateLength",
                UnitTerminations.TimeUnits,
                () => SoftpanelResources.Methods.GateLength());   //"Length"
            if (isVariableGatedAcquisitionEnabled)
            {
                // GateLengthState true is labelled Fixed and false is labelled Variable.
                var variableGateType = new BooleanParamValue(Data, "GateLengthState", null, BoolLabelType.UserDefined) { TrueLabelFunc = SoftpanelResources.Methods.Fixed, FalseLabelFunc = SoftpanelResources.Methods.Variable, LabelFunc = SoftpanelResources.Methods.GateType };
                AddValue(variableGateType);
            }
            AddNumericValue(
                "GateCount",
                Units.NoUnits,
                () => SoftpanelResources.Methods.GateCount);    // "Gate Count"
        }
    }
}
