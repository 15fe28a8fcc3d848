/*
 * Defines the page that shows the ETC2 preset attributes. After the shared base setup, it exposes
 * the ETC2 title, MaxBsRfBw, ChanSpacingDelta, the maximum carriers, the carrier side and the
 * attribute table by name.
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
    [View(typeof(LteCcPresetEtc2View))]
    public class LteCcPresetEtc2ViewModel : LteCcConfigViewModelBase
    {

        // Functions

        public LteCcPresetEtc2ViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Once-only guard: Initialize runs from here only when this exact type is constructed.
            if (GetType() == typeof(LteCcPresetEtc2ViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Unlike the ETC1 page, the per-carrier bandwidths come through the Etc2AttrTable
            // value rather than through single bandwidth values.
            ValueUtils.IncludeValuesByName(this, ViewData, "Etc2AttrTitle", "MaxBsRfBw", "ChanSpacingDelta", "ETC2MaxCarriers", "ETC2CarrierSide", "Etc2AttrTable");

            // The title is built on each read from the presets resource, with the ETC2 attributes
            // label in parentheses.
            Name.GetFunction = () => SoftpanelResources.CarrierConfigPresets + " (" + SoftpanelResources.ETC2Attributes + ")";
        }
    }
}
