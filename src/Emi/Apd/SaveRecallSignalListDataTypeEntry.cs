/*
 * Defines the save/recall data-type entry keyed as AllData that uses the APD signal-list container
 * type.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Apd;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;

namespace Xsa.Presentation.Emi.Apd
{
    public class SaveRecallSignalListDataTypeEntry : SaveRecallDataTypeEntry<MeasurementDataType>
    {
        /// <summary>
        /// Passes 0 and null as the remaining base arguments and adds no behaviour of its own.
        /// </summary>
        public SaveRecallSignalListDataTypeEntry()
            : base(MeasurementDataType.AllData, ApdMeasurement.SignalListContainerType, 0, null)
        {
        }
    }
}
