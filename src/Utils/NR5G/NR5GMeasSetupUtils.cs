using Agilent.SA.InstInterfaces;

using Keysight.XFramework.Presentation;

using Xsa.Presentation.Utils.Lte;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Utils.NR5G
{
    internal class NR5GMeasSetupUtils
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
            // Uses the DemodLinkType key instead of the LTE DemodLTELinkType key, and never maps
            // AnalysisSlot.
            info.KeyMap.Add("DemodLinkType", "DemodLinkType");

            info.KeyMap.Add("NumComponentCarriers", "NumComponentCarriers");
        }
    }
}
