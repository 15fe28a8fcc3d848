/*
 * Describes the one data type that the RU allocation save and recall panes offer. It passes
 * container type 256 for both type arguments and uses the 802.11ax OFDMA setup label.
 */
using Agilent.SA.Serialize;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.WlanEvm
{
    public class WlanEvmRuAllocationEntry : Xsa.Presentation.SaveRecall.SaveRecallDataTypeEntry<DataContainerType>
    {
        public WlanEvmRuAllocationEntry() :         
            base((DataContainerType)256, (DataContainerType)256, 0, null)
        {
            LabelFunc = SoftpanelResources.Methods.Wlan80211axOfdmaSetup;
        }
     }        
}
