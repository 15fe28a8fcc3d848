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
using Agilent.SA.Dsp.Formatting;
using Agilent.SA.Dsp.Formatting.LocalizedFormatters;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdv;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Types;
using Agilent.SA.UIAutomation;
using Ai.S.Framework.Models;
using Ai.S.Framework.Presentation;
using Ai.S.Framework.Presentation.Adornments;
using Ai.S.Framework.Presentation.Common;
using Ai.S.Framework.Presentation.Dialogs;
using Ai.S.Framework.Presentation.Expressions;
using Ai.S.Framework.Presentation.Parts;
using Ai.S.Framework.Presentation.Statics;
using Keysight.XFramework.Presentation.Adornments;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.Dialogs;
using Keysight.XFramework.Presentation.Parts;
using Keysight.XFramework.Presentation.Statics;
using Keysight.SA;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Keysight.SA.SCPIParser;
using Keysight.XFramework.Presentation.Common;
using Agilent.XFramework.XApp;
using Agilent.SA.Licensing;
using Agilent.SA.SCPIParser;
using Agilent.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Model.Common;
using Agilent.SA.Measurements.LteAdvUlca;
using Agilent.SA.Measurements.LteAdvDlca;
using Agilent.SA.InstInterfaces;
using Agilent.SA.ScpiCore.Trace;
using Agilent.SA.Engines;
using Agilent.SA.Graph.DrawEngine;
using Keysight.XFramework.Model.InterPlugin;

namespace Xsa.Presentation
{
    /// <summary>
    /// Sub-page that shows the ETC1 preset attributes along with the shared trace.
    /// </summary>
    [View(typeof(LteCcPresetEtc1View))]
    public class LteCcPresetEtc1ViewModel : LteCcConfigViewModelBase
    {
        // Functions

        public LteCcPresetEtc1ViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for the exact type. The base constructor skips its own
            // Initialize because the type differs, and this call then runs the base one.
            if (GetType() == typeof(LteCcPresetEtc1ViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // These are the ETC1 attribute values shown on this sub-page. MaxBsRfBw and
            // ChanSpacingDelta also appear on the ETC2 page and the presets page.
            ValueUtils.IncludeValuesByName(this, ViewData, "Etc1AttrTitle", "MaxBsRfBw", "ChanSpacingDelta", "ETC1MaxCarriers", "ETC1ChannelBw", "ETC1ChannelBwNarrow");

            // The title is built again on each read, so a change of language in the resources
            // takes effect.
            Name.GetFunction = () => SoftpanelResources.CarrierConfigPresets + " (" + SoftpanelResources.ETC1Attributes + ")"; 
        }
    }

}
