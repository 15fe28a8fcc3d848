/*
 * Y-scale panel for the Bluetooth ACP amplitude settings, holding reference level, scale per
 * division, reference position and auto scaling. When the selected result changes, it rebinds
 * these four values. The spectrum result uses the FFT parameters and the envelope result uses the
 * "_RF" parameters. For any other result the values are hidden, then all four are notified so the
 * view refreshes.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.BluetoothAcp;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothAcp
{
    [View(typeof(AmplitudeYScaleView))]
    class BtAcpYScalePanelViewModel : SettingsPanelViewModelEx
    {
        public BtAcpYScalePanelViewModel(IViewDataEx viewData, ViewModelBase parent) 
                : base(viewData, parent, parent.ViewLocator.CreateChild("YScale"), parent.ServiceContext)
        {
            // Values are filled from the view data here. SwitchContexts later looks up four of
            // them by name.
            Initialize();
            this.AddValuesByName(viewData);
            this.Name.GetFunction = SoftpanelResources.Methods.YScale;
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            SwitchContexts(e);
        }

        private void SwitchContexts(SelectionChangeInfo e)
        {
            // The casts and lookups expect all four names to be present in Values.
            var referenceLevel = (NumericParamValue)Values["ReferenceLevel"];
            var scalePerDivision = (NumericParamValue)Values["ScalePerDivision"];
            var yRefPosition = (ParamValue)Values["YRefPosition"];
            var yAutoScaling = (ParamValue)Values["YAutoScaling"];

            // The selection is resolved to its result view model to decide which parameter set
            // applies.
            var vm = NavigationService.GetViewModel(e.Selection);

            if (vm is BluetoothAcpSpectrumViewModel)
            {
                referenceLevel.IsVisible = true;
                scalePerDivision.IsVisible = true;
                yRefPosition.IsVisible = true;
                yAutoScaling.IsVisible = true;

                // These keys match the FFT keys set up in
                // BluetoothAcpViewData.AddAmplitudeViewData.
                referenceLevel.SafeSwapParam<IDoubleParameter>(Data, "YRefValue");
                scalePerDivision.SafeSwapParam<IDoubleParameter>(Data, "YScalePerDiv");
                yRefPosition.SafeSwapParam<IEnumParameter>(Data, "YRefPosition");
                yAutoScaling.SafeSwapParam<IBooleanParameter>(Data, "YAutoScale_FFT");
            }
            else if (vm is BluetoothAcpEnvelopeViewModel)
            {
                referenceLevel.IsVisible = true;
                scalePerDivision.IsVisible = true;
                yRefPosition.IsVisible = true;
                yAutoScaling.IsVisible = true;

                referenceLevel.SafeSwapParam<IDoubleParameter>(Data, "ReferenceLevel_RF");
                scalePerDivision.SafeSwapParam<IDoubleParameter>(Data, "ScalePerDivision_RF");
                yRefPosition.SafeSwapParam<IEnumParameter>(Data, "YRefPosition_RF");
                yAutoScaling.SafeSwapParam<IBooleanParameter>(Data, "YAutoScale_RF");
            }
            else
            {
                // For other results the values are only hidden, and they keep whatever parameters
                // they were last bound to.
                referenceLevel.IsVisible = false;
                scalePerDivision.IsVisible = false;
                yRefPosition.IsVisible = false;
                yAutoScaling.IsVisible = false;
            }

            // Notification runs after every branch, so the view picks up both the visibility and
            // any swapped binding.
            referenceLevel.NotifyChange();
            scalePerDivision.NotifyChange();
            yRefPosition.NotifyChange();
            yAutoScaling.NotifyChange();
        }
    }
}
