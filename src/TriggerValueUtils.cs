/*
 * Static helpers that build enum value models for trigger, gate and periodic sync source
 * selection, and add a gate method selector to view data. Each source getter reads a named enum
 * parameter from the data dictionary and throws ApplicationException when that entry is absent or
 * not an IEnumParameter. It then wraps the parameter with the caller's entries under a null key
 * and attaches a selection label. AddGateMethodIfVisible decides visibility and the enabled state
 * from the ValuesInfo maps.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application.ResourceCatalog.files.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.Controls;
using Keysight.SA.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    internal static class TriggerValueUtils
    {
        public static EnumParamValue GetTriggerSource(IDataDictionary data, List<object> triggerEntries)
        {
            // Because of the "as" cast, an entry of the wrong type is reported the same way as a
            // missing one.
            IEnumParameter param = data["TriggerSource"] as IEnumParameter;
            if (param == null)
                throw new System.ApplicationException("TriggerSource missing from the datadictionary");

            // Declared as a string so that the null selects the constructor overload taking a
            // string key.
            string key = null;
            EnumParamValue trigSrcmd = new EnumParamValue(param, triggerEntries, key);
            trigSrcmd.LabelFunc = SoftpanelResources.Methods.SelectTriggerSource;

            return trigSrcmd;
        }

        public static EnumParamValue GetGateSource(IDataDictionary data, List<object> gateEntries)
        {
            IEnumParameter param = data["GateSource"] as IEnumParameter;
            if (param == null)
                throw new System.ApplicationException("GateSource missing from the datadictionary");

            string key = null;
            EnumParamValue trigSrcmd = new EnumParamValue(param, gateEntries, key);
            trigSrcmd.LabelFunc = SoftpanelResources.Methods.SelectGateSource;

            return trigSrcmd;
        }

        public static EnumParamValue GetPeriodicSyncSrc(IDataDictionary data, List<object> periodicsyncsrcentries)
        {
            // Looked up under the display-style key "Periodic Timer Sync Source", which includes
            // spaces.
            IEnumParameter param = data["Periodic Timer Sync Source"] as IEnumParameter;
            if (param == null)
                throw new System.ApplicationException("Periodic Sync SRc missing from the datadictionary");

            string key = null;
            EnumParamValue psyncSrc = new EnumParamValue(param, periodicsyncsrcentries, key);
            psyncSrc.LabelFunc = SoftpanelResources.Methods.SelectPeriodicTriggerSyncSrc;

            return psyncSrc;
        }

        public static void AddGateMethodIfVisible(ViewData viewData, ValuesInfo info)
        {
            // Nothing is added when the selector is hidden.
            if (CheckIfVisible(info, "GateMethod"))
            {
                // Offers three gate methods: edge-based, level-based and pulse-measurement.
                List<object> selections = new List<object> { GateMethod.EdgeBased, GateMethod.LevelBased, GateMethod.PulseMeasurement };
                VisibilityType visibility = VisibilityType.Normal;

                // A read-only entry keeps the selector visible but disabled rather than hiding it.
                if (info.ReadOnlyState.ContainsKey("GateMethod"))
                {
                    visibility = VisibilityType.Disabled;
                }

                EnumParamValue gateMethodVal = new EnumParamValue(viewData.Data, "GateMethod", selections, (IDictionary<string, string>)null);
                gateMethodVal.LabelFunc = SoftpanelResources.Methods.GateMethod;
                gateMethodVal.Visibility = visibility;
                // The message is fetched each time it is shown, through the RequiresPVTGate
                // resource.
                gateMethodVal.DisabledMessageFunc = () => ApplicationResourceHelper.GetMessage(CommonResources.RequiresPVTGate);
                viewData.AddValue(gateMethodVal);
            }
        }

        /// <summary>
        /// A name missing from VisibleState counts as visible; otherwise its stored flag decides.
        /// </summary>
        private static bool CheckIfVisible(ValuesInfo info, string name)
        {
            return (!info.VisibleState.ContainsKey(name) || info.VisibleState[name]);
        }
    }
}
