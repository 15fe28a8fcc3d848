/*
 * Sets up the trigger source panel for digital bus mark 1. The selected source name is assigned
 * before the inherited Initialize runs. The mark 1 state value is then included, and the panel
 * name is taken from a resource each time it is read.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(StreamMark1PanelView))]
    class StreamMark1PanelViewModel : TriggerSourcePanelViewModel
    {
        public StreamMark1PanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceConetxt) : base(viewData, parent, viewLocator, serviceConetxt)
        {
            if (GetType() == typeof (StreamMark1PanelViewModel))
            {
                _selectedTriggerSource = "Digital Bus Mark 1";
                Initialize(viewData);
                ValueUtils.IncludeValuesByName(this, viewData, "Digital Bus Mark 1 State");
                Name.GetFunction = () => SoftpanelResources.StreamMarkBit1;
            }
        }
    }
}
