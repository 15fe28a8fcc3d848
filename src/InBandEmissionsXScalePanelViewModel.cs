/*
 * X scale settings panel shown through the sweep X scale view. Each time the selected result
 * changes, the four X scale values (reference, per division, reference position, auto) are shown
 * and rebound for an envelope result, or hidden for any other result. The parameter keys used for
 * rebinding come from the ValuesInfo given to the constructor.
 */
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(SweepXScalePanelView))]
    internal class InBandEmissionsXScalePanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Supplies KeyMap, which turns each value name into the parameter key used when rebinding.
        /// It is read only in SwitchContexts.
        /// </summary>
        private ValuesInfo _info;

        // Constructors 
        public InBandEmissionsXScalePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, ValuesInfo info)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(InBandEmissionsXScalePanelViewModel))
            {
                this.Initialize();
            }
            // Set after Initialize, which does not read it. Only the selection handler needs it.
            _info = info;
        }

        // Implementation
        protected void Initialize()
        {
            base.Initialize();
            if (ViewData != null)
            {
                // Values are filled by name only when view data exists. SwitchContexts later
                // expects all four X scale entries to be present.
                ValueUtils.AddValuesByName(this, this.ViewData);
            }
            this.Name.GetFunction = SoftpanelResources.Methods.XScale;
        }


        // Modify the base class behavior on selected result changed to update the context.
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {

            // The base handler is not called, so only this context switch runs on a selection
            // change.
            SwitchContexts(e);
        }

        void SwitchContexts(SelectionChangeInfo e)
        {
            // The direct casts mean each of these four values must be a ParamValue.
            ParamValue XScaleRefValue = (ParamValue)this.Values["XScaleRef"];
            ParamValue XScalePerDivValue = (ParamValue)this.Values["XScalePerDiv"];
            ParamValue XScaleReferenceValue = (ParamValue)this.Values["XScaleRefPos"];
            ParamValue AutoXScaleValue = (ParamValue)this.Values["XScaleAuto"];

           
            // Resolves the selected result to its view model. Only an envelope result gets a
            // usable X scale here.
            if (NavigationService.GetViewModel(e.Selection) is InBandEmissionsEnvelopeViewModel)
            {                
                XScaleRefValue.IsVisible = true;
                XScalePerDivValue.IsVisible = true;
                XScaleReferenceValue.IsVisible = true;
                AutoXScaleValue.IsVisible = true;

                // Binds each value to the matching parameter in Data with the expected parameter
                // type: double for reference and per division, enum for reference position,
                // boolean for auto.
                XScaleRefValue.SafeSwapParam<IDoubleParameter>(Data, _info.KeyMap["XScaleRef"]);
                XScalePerDivValue.SafeSwapParam<IDoubleParameter>(Data, _info.KeyMap["XScalePerDiv"]);
                XScaleReferenceValue.SafeSwapParam<IEnumParameter>(Data, _info.KeyMap["XScaleRefPos"]);
                AutoXScaleValue.SafeSwapParam<IBooleanParameter>(Data, _info.KeyMap["XScaleAuto"]);
            }
            else
            {

                XScaleRefValue.IsVisible = false;
                XScalePerDivValue.IsVisible = false;
                XScaleReferenceValue.IsVisible = false;
                AutoXScaleValue.IsVisible = false;
            }

            // Sent in both branches so the view picks up the new visibility and, for envelopes,
            // the newly bound parameters.
            XScaleRefValue.NotifyChange();
            XScalePerDivValue.NotifyChange();
            XScaleReferenceValue.NotifyChange();
            AutoXScaleValue.NotifyChange();
        }
    }
}
