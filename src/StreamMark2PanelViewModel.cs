/*
 * Sets up the trigger source panel for digital bus mark 2. The selected source name is assigned
 * before the inherited Initialize runs. The mark 2 state value is then included, and the panel
 * name is taken from a resource each time it is read.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(StreamMark2PanelView))]
    class StreamMark2PanelViewModel : TriggerSourcePanelViewModel
    {
        public StreamMark2PanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceConetxt) : base(viewData, parent, viewLocator, serviceConetxt)
        {
            if (GetType() == typeof (StreamMark2PanelViewModel))
            {
                _selectedTriggerSource = "Digital Bus Mark 2";
                Initialize(viewData);
                ValueUtils.IncludeValuesByName(this, viewData, "Digital Bus Mark 2 State");
                Name.GetFunction = () => SoftpanelResources.StreamMarkBit2;
            }
        }
    }

}
