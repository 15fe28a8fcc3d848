/* Description : This utility class contains all helper methods used in "MeasSetup Panel"
 */

using System;
using System.Linq;
using Agilent.SA.Application;
using Agilent.SA.Instrument;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Utils.Lte
{
    internal class LteMeasSetupUtils
    {
        /// <summary>
        /// Adds the measure bar specific key maps.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="data">The data.</param>
        /// <param name="ignoreInclude"> If ture always regards current type as TDD</param>
        public static void AddMeasBarSpecificKeyMaps
            (ValuesInfo info,
             IDataDictionary data,
             bool ignoreInclude = false)
        {
            info.KeyMap.Add("CarrierRefFreqAnnotation", "CarrierRefFreqAnnotation");
            info.KeyMap.Add("CarrierRefFreq", "CarrierRefFreq");
            info.KeyMap.Add("CCInfoAnnotation", "CCInfoAnnotation");
            info.KeyMap.Add("DemodLTELinkType", "DemodLTELinkType");
            // TDD detection depends on the parent's saved name containing "TDD", so the parent
            // must implement ISaveRecallable.
            var isTDD = ((ISaveRecallable)data.Parent).Name.Contains("TDD");
            // Non-short-circuit OR; both operands are already computed, so the result is the same
            // as with ||.
            if (ignoreInclude | isTDD)
            {
                // The analysis slot key is mapped only for TDD, or when the caller forces it.
                info.KeyMap.Add("AnalysisSlot", "AnalysisSlot");
            }

            info.KeyMap.Add("NumComponentCarriers", "NumComponentCarriers");
        }
    }
}
