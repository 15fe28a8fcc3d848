/*
 * Amplitude view data for LTE. It overrides the factory method the base class uses for the Y-scale
 * page so that this page becomes LteAmpdYScaleViewData.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
  internal class LteAmplitudeViewData : AmplitudeViewData
  {
    public LteAmplitudeViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : 
      base(meas, info, serviceContext)
    {
    }

    protected override IViewDataEx CreateAmplitudeYScaleViewData(IMeasurementEx meas, ValuesInfo info,
      ServiceContext serviceContext)
    {
      return new LteAmpdYScaleViewData(meas, info, serviceContext);
    }
  }
}
