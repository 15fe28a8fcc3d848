/*
 * Parent container for measurement setup pages. Its string constants name tabs that are used as
 * lookup keys for child view data. AddChild registers a child in both the base collection and a
 * name map, and GetChild looks a child up by name.
 */
using System.Collections.Generic;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation
{
  public class MeasSetupViewData : ViewData
  {
    /// <summary>
    /// Tab names are the keys passed to AddChild and GetChild, so a caller must use the same
    /// constant on both sides.
    /// </summary>
    internal const string SettingsTab = "Settings";
    internal const string ReferenceTab = "Reference";
    internal const string MeasStandardTab = "Meas Standard";
    internal const string AdvancedTab = "Advanced";
    internal const string GlobalTab = "Global";
      
    // LTE_Measurement's tabbed pages
    internal const string IFPathTab = "IF Path";
    internal const string FiltersTab = "Filters";
    internal const string LimitsTab = "Limits";
    internal const string ThresholdTab = "Threshold";
    internal const string RadioTab = "Radio";
    internal const string SourceTab = "Source";
    internal const string ChannelLayerTab = "ChannelLayer";
    internal const string SyncTab = "Sync";
    internal const string TimeTab = "Time";
    internal const string CarrierTab = "Carrier";

    internal const string MeasMethodTab = "MeasMethod";
    internal const string MeasTimeTab = "MeasTime";

    // LTE_Measurement's tabbed pages > Carrier
    internal const string CarrierSetupTab = "CarrierSetupTab";

    // LTE_Measurement's tabbed pages > MeasTime
    internal const string BurstSynceTab = "BurstSyncTab";
    
    // LTE_Measurement's tabbed pages > MeasMethod
    internal const string TxPowerTab = "TxPowerTab";
    internal const string ModSchemeTab = "ModScheme";
    internal const string DemodSetupTab = "DemodSetupTab";
    internal const string IqCompensationTab = "IqCompensationTab";
      internal const string RuAllocationTab = "RuAllocationTab";

    // Pwr Meter
    internal const string PowerMeterTab = "PowerMeterTab";
    internal const string PowerSensorTab = "PowerSensorTab";

    internal const string FormatsTab = "Formats";
  
    /// <summary>
    /// Name-to-child map, kept alongside the base collection so that children can be found by tab
    /// name.
    /// </summary>
    private Dictionary<string, IViewDataEx> _childViewData = new Dictionary<string, IViewDataEx>();

    public MeasSetupViewData( IMeasurementEx meas, ValuesInfo info, ServiceContext context )
      : base( meas, info, context )
    {
    }

    public void AddChild( string name, IViewDataEx viewData )
    {
      // A view data already in the collection is ignored even when the name is new. A new view
      // data under a name already used makes Dictionary.Add throw.
      if ( !ViewDataCollection.Contains( viewData ) )
      {
        ViewDataCollection.Add( viewData );
        _childViewData.Add( name, viewData );
      }
    }

    public IViewDataEx GetChild( string name )
    {
      // An unknown name returns null rather than throwing.
      if ( _childViewData.ContainsKey( name ) )
      {
        return _childViewData[name];
      }

      return null;
    }
  }
}
