using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework;

namespace Xsa.Presentation
{
  internal class IQSetupViewData : ViewData
  {
    public IQSetupViewData(IMeasurementEx meas, ValuesInfo info,
                                         ServiceContext context)
         : base(meas, info, context)
    {
      AddEnumValue("BBIQ InputConfig I", typeof(Agilent.SA.Types.BbiqInputConfig), Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Differential);
      AddEnumValue("BBIQ InputImpedance I", typeof(Agilent.SA.Types.BbiqInputImpedance), Agilent.SA.Application.ResourceCatalog.SoftpanelResources.InputZ);
      // Skew values are parsed using the amplitude terminations list.
      AddNumericValue("BBIQ InputSkew I", Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations), Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Skew);
      AddEnumValue("BBIQ InputConfig Q", typeof(Agilent.SA.Types.BbiqInputConfig), Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Differential);
      AddEnumValue("BBIQ InputImpedance Q", typeof(Agilent.SA.Types.BbiqInputImpedance), Agilent.SA.Application.ResourceCatalog.SoftpanelResources.InputZ);
      AddNumericValue("BBIQ InputSkew Q", Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations), Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Skew);
    }
  }
}
