/*
 * Extends the amplitude Y-scale view data with one extra boolean entry that couples the reference
 * level to the range. The entry is bound to the element of a per-trace parameter array that the
 * active trace selects.
 */
using System;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.VSA;

namespace Xsa.Presentation.Evm
{
  internal class LteAmpdYScaleViewData : AmplitudeYScaleViewData
  {
    public LteAmpdYScaleViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) :
      base(meas, info, serviceContext)
    {
      AddCoupleRefToRange();
    }

    protected IIntParameter ActiveTrcInxParam
    {
      get { return Measurement.DataDictionary.SafeGet<IIntParameter>(NameStringTraces.ActiveTrace); }
    }

    private void AddCoupleRefToRange()
    {
      var pa = Measurement.DataDictionary.SafeGet<IBooleanParameterArray>(NameStringTrace.YRefTrackRange);
      // Active trace 3 selects array element 2. The modifier is tied to the active-trace parameter
      // and re-applies this offset, so the entry follows the current trace.
      var paRef = new BooleanParamValue(pa, ActiveTrcInxParam.Value - 1, LteUiNames.YRefTrackRange)
      {
        LabelFunc = () => "Couple Ref To Range",
        TrueLabelFunc = () => "On",
        FalseLabelFunc = () => "Off",
        Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = ActiveTrcInxParam.Value - 1, ActiveTrcInxParam)
      };
      AddValue(paRef);
    }
  }
}
