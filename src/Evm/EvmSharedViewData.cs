/*
 * Gives EVM measurements a shared view-data base. It adds nothing and passes the measurement,
 * values info and service context straight to MeasurementViewDataEx.
 */
using Agilent.SA.Measurements;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
namespace Xsa.Presentation.Evm
{
    public class EvmSharedViewData : MeasurementViewDataEx
    {
        public EvmSharedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }
    }
}
