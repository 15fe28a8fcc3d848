/*
 * Builds one indexed slice of limit view values from the measurement's data dictionary. The
 * display on/off entry is always added. Margin value and margin state are added only when their
 * keys exist. The type entry is added only when it is an enum parameter array. Every value reads
 * element index of its parameter array.
 */
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using System;
using static Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.Types;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
  public class LimitViewDataSlice : ViewDataSlice
  {
    public LimitViewDataSlice( IMeasurementEx meas, int index, ValuesInfo info, ServiceContext context )
      : base( meas, index, info, context )
    {
      Measurement = meas;
      // Data must be assigned before the Add calls below, which read parameters from it.
      Data = Measurement.DataDictionary;


      AddOnOffValue( Data.SafeGet<IParameterArray>( "LimitDisplay" ), index, Methods.Limit, null, null );

      if ( Data.Contains( "LimitMarginVal" ) )
      {
        // Margin is shown in dB units.
        AddNumericValue( Data.SafeGet<IParameterArray>( "LimitMarginVal" ), index, UnitTerminations.DbUnits, Methods.Margin, null, null );
      }

      if ( Data.Contains( "LimitMarginState" ) )
      {
        // No label is passed, so the margin state toggle has no label of its own.
        AddOnOffValue( Data.SafeGet<IParameterArray>( "LimitMarginState" ), index, null, null, null );
      }

      if ( Data["LimitType"] is IEnumParameterArray )
      {
        AddEnumValue( Data.SafeGet<IParameterArray>( "LimitType" ), index, typeof( LimitUpperLower ), Methods.Type, null );
      }
    }

  }
}
