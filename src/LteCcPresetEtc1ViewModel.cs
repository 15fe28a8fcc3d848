/*
 * Defines the page that shows the ETC1 preset attributes. After the shared base setup adds its
 * trace child, it exposes the ETC1 title, MaxBsRfBw, ChanSpacingDelta, the carrier count and both
 * channel bandwidth values by name.
 */
using Xsa.Presentation;
using Xsa.Presentation.Acp;
using Xsa.Presentation.Ccdf;
using Xsa.Presentation.Chp;
using Xsa.Presentation.MonitorSpectrum;
using Xsa.Presentation.Obw;
using Xsa.Presentation.Pvt;
using Xsa.Presentation.Sem;
using Xsa.Presentation.SpuriousEmission;
using Xsa.Presentation.Waveform;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Model.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(LteCcPresetEtc1View))]
    public class LteCcPresetEtc1ViewModel : LteCcConfigViewModelBase
    {
        // Functions

        public LteCcPresetEtc1ViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the most derived constructor starts Initialize, so the chain through the base
            // runs once.
            if (GetType() == typeof(LteCcPresetEtc1ViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.IncludeValuesByName(this, ViewData, "Etc1AttrTitle", "MaxBsRfBw", "ChanSpacingDelta", "ETC1MaxCarriers", "ETC1ChannelBw", "ETC1ChannelBwNarrow");

            // The title joins two resources: the presets label followed by the ETC1 attributes
            // label in parentheses. It is rebuilt each time it is read.
            Name.GetFunction = () => SoftpanelResources.CarrierConfigPresets + " (" + SoftpanelResources.ETC1Attributes + ")"; 
        }
    }

}
