/*
 * Holds the RLBC measurement's setup data: everything the swept setup base class provides, plus
 * one child, "Rlbc Settings", built from the same measurement, values info and service context.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.SweptSA;

namespace Xsa.Presentation.Rlbc
{
    internal class RlbcMeasSetupViewData : SweptMeasSetupViewData
	{
		public RlbcMeasSetupViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas, Keysight.XFramework.Common.ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext)
						: base (meas, info, serviceContext)
        {
            AddChild("Rlbc Settings", new RlbcSettingsViewData(Measurement, info, ServiceContext));
        }
    }
}
