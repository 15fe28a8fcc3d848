/*
 * Runs the Y-scale panel shared by the spectrum and envelope results. When the selected result
 * changes, it rebinds the reference level, scale per division, reference position and auto-scale
 * values to that result's parameters. For any other result it hides them. The constructor
 * initializes the panel, adds values by name from the view data and sets the panel title.
 */
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;

using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.BluetoothIbem
{
    /// <summary>
    /// The View Model of Y Scale Panel.
    /// </summary>
    [View(typeof(AmplitudeYScaleView))]
    internal class IbemYScalePanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IbemYScalePanelViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        public IbemYScalePanelViewModel(IViewDataEx viewData, ViewModelBase parent)
            : base(viewData, parent, parent.ViewLocator.CreateChild("YScale"), parent.ServiceContext)
        {
            this.Initialize();
            ValueUtils.AddValuesByName(this, viewData, null, null);

            this.Name.GetFunction = SoftpanelResources.Methods.YScale;
        }

        /// <summary>
        /// Called when the selected measure result view model changed.
        /// </summary>
        /// <param name="e">Selection change information.</param>
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            this.SwitchContexts(e);
        }

        /// <summary>
        /// Switch between two contexts.
        /// </summary>
        /// <param name="e">Selection change information.</param>
        private void SwitchContexts(SelectionChangeInfo e)
        {
            // Looks up the four panel values by name on each selection change.
            var referenceLevelValue = this.Values["ReferenceLevel"] as NumericParamValue;
            var scalePerDivisionValue = this.Values["ScalePerDivision"] as NumericParamValue;
            var yRefPosition = this.Values["YRefPosition"] as ParamValue;
            var yAutoScaling = this.Values["YAutoScaling"] as ParamValue;
            // Finds the view model for the newly selected result, which decides below which
            // parameter set to bind.
            var viewModel = this.NavigationService.GetViewModel(e.Selection);

            if (viewModel is IbemSpectrumViewModel)
            {
                referenceLevelValue.IsVisible = true;
                scalePerDivisionValue.IsVisible = true;
                yRefPosition.IsVisible = true;
                yAutoScaling.IsVisible = true;
                // The spectrum binds to its own Y parameters, including the FFT auto-scale flag.
                referenceLevelValue.SafeSwapParam<IDoubleParameter>(this.Data, "YRefValue", null);
                scalePerDivisionValue.SafeSwapParam<IDoubleParameter>(this.Data, "YScalePerDiv", null);
                yRefPosition.SafeSwapParam<IEnumParameter>(this.Data, "YRefPosition", null);
                yAutoScaling.SafeSwapParam<IBooleanParameter>(this.Data, "YAutoScale_FFT", null);
            }
            else if (viewModel is IbemEnvelopeViewModel)
            {
                referenceLevelValue.IsVisible = true;
                scalePerDivisionValue.IsVisible = true;
                yRefPosition.IsVisible = true;
                yAutoScaling.IsVisible = true;
                // The envelope binds to the _RF parameters, the same names the envelope's
                // ConfigValuesInfo maps.
                referenceLevelValue.SafeSwapParam<IDoubleParameter>(this.Data, "ReferenceLevel_RF", null);
                scalePerDivisionValue.SafeSwapParam<IDoubleParameter>(this.Data, "ScalePerDivision_RF", null);
                yRefPosition.SafeSwapParam<IEnumParameter>(this.Data, "YRefPosition_RF", null);
                yAutoScaling.SafeSwapParam<IBooleanParameter>(this.Data, "YAutoScale_RF", null);
            }
            else 
            {
                // Any other result, such as the metrics table, hides all four values and keeps
                // their previous bindings.
                referenceLevelValue.IsVisible = false;
                scalePerDivisionValue.IsVisible = false;
                yRefPosition.IsVisible = false;
                yAutoScaling.IsVisible = false;
            }

            // Notifies only after both visibility and bindings are updated, so the display
            // refreshes once with the final state.
            referenceLevelValue.NotifyChange();
            scalePerDivisionValue.NotifyChange();
            yRefPosition.NotifyChange();
            yAutoScaling.NotifyChange();
        }
    }
}
