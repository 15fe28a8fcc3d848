/*
 * Adapts the display hardkey panel for Noise Figure by making the first display-view panel among
 * its children non-navigable once the base panel has built them.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Keysight.XFramework.Model.Common;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.NoiseFigure
{
    public class NfigDisplayHardkeyPanelViewModel : DisplayHardkeyPanelViewModel
    {
        public NfigDisplayHardkeyPanelViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                                        : base(viewData, info, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(NfigDisplayHardkeyPanelViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            // Child view models are scanned only after base.Initialize has run. The loop stops at
            // the first DisplayViewPanelViewModel, leaving any later ones navigable.
            foreach (var viewModel in ChildViewModels)
            {
                if (viewModel is DisplayViewPanelViewModel)
                {
                    ((DisplayViewPanelViewModel)viewModel).Navigable.Value = false;
                    break;
                }
            }
        }
    }
}
