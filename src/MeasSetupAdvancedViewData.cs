/*
 * Builds the advanced measurement setup values. Noise floor extension, frequency conversion type
 * and phase noise optimisation are each added only when the measurement's data provides them. Each
 * is skipped independently, so a measurement may show any subset.
 */
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using static Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Keysight.XFramework;

namespace Xsa.Presentation
{
  public class MeasSetupAdvancedViewData : ViewData
  {
    private IEnumParameter m_FreqConversion;
    private IEnumParameter m_PhaseNoiseOpt;

    public MeasSetupAdvancedViewData( IMeasurementEx meas, ValuesInfo info, ServiceContext context )
      : base( meas, info, context )
    {
      // Noise Floor Extension Enabled
      if ( Data.Contains( "NoiseCorrectionsGui" ) || Data.Contains( "NoiseCorrections" ) )
      {
        // Either key is enough. Which key is used is left to the helper.
        AddValue( MeasSetupUtils.GetNoiseFloorExtensionValue( Data, info ) );
      }

      // The as-cast yields null when the entry is not an enum parameter, which leaves the value
      // out.
      m_FreqConversion = Data["Freq Conversion Type"] as IEnumParameter;

      if ( m_FreqConversion != null )
      {
        var enumParamValue = new EnumParamValue( m_FreqConversion ) { LabelFunc = Methods.FreqConversion };
        AddValue( enumParamValue );
      }

      m_PhaseNoiseOpt = Data["Phase Noise Opt"] as IEnumParameter;
      if ( m_PhaseNoiseOpt != null )
      {
        var enumPhaseNoiseParamValue = new EnumParamValue( m_PhaseNoiseOpt ) { LabelFunc = Methods.PhaseNoiseOpt };
        AddValue( enumPhaseNoiseParamValue );
      }
    }
  }
}
