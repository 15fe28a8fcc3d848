/*
 * Binds the Y-scale panel's reference level, scale-per-division and auto-scaling entries to
 * different data parameters depending on which result view is selected. Initialize pulls the three
 * entries from the view data by name. Both selection-change events funnel into SwitchContexts,
 * which looks up the selected view model and rebinds, re-units or hides the three entries.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Measurements.SpotFrequency;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SpotFrequency;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Measurements.SpotFrequency.HardkeyPanels.Amplitude
{
    [View(typeof(AmplitudeYScaleView))]
    internal class SpotFreqYScalePanelVM : SettingsPanelViewModelEx
    {

        public SpotFreqYScalePanelVM(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this exact class is built, so a subclass can run it at the
            // end of its own constructor.
            if (GetType() == typeof(SpotFreqYScalePanelVM))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            // SwitchContexts later reads these three names from Values and casts them, so each
            // must be included here.
            ValueUtils.IncludeValuesByName(this, viewData, 
                "ReferenceLevel", "ScalePerDivision", "YAutoScaling");
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            SwitchContexts(e);
        }

        protected override void OnSelectedResultSetChanged(SelectionChangeInfo e)
        {
            SwitchContexts(e);
        }

        /// <summary>
        /// The indexer casts throw if an entry is absent or of another value type.
        /// </summary>
        private void SwitchContexts(SelectionChangeInfo e)
        {
            var referenceLevel = (NumericParamValue)Values["ReferenceLevel"];
            var scalePerDivision = (NumericParamValue)Values["ScalePerDivision"];
            var autoScaling = (ParamValue)Values["YAutoScaling"];

            IViewModel selection = NavigationService.GetViewModel(e.Selection);

            // Frequency-delta trace: the entries get frequency units and no converter, replacing
            // any dBc/Hz converter left by an earlier phase-noise selection.
            if (selection is SpotFrequencyTraceDeltaViewModel)
            {
                referenceLevel.Converter = null;
                referenceLevel.IsVisible = true;
                referenceLevel.SafeSwapParam<IDoubleParameter>(Data,
                    NameStrings.FreqDeltaYRefValue);
                referenceLevel.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

                scalePerDivision.IsVisible = true;
                scalePerDivision.SafeSwapParam<IDoubleParameter>(Data,
                    NameStrings.FreqDeltaScalePerDiv);
                scalePerDivision.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

                autoScaling.IsVisible = true;
                autoScaling.SafeSwapParam<IBooleanParameter>(Data, NameStrings.AutoScalingDeltaFreq);

            }
            else if (selection is SpotFrequencyMetricsResultViewModel)
            {
                // A metrics result has no Y axis, so the entries are hidden and keep whatever
                // binding they had before.
                referenceLevel.IsVisible = false;

                scalePerDivision.IsVisible = false;

                autoScaling.IsVisible = false;
            }
            else
            {
                // Any other selection uses phase-noise scaling, shown in dBc/Hz with two decimals,
                // e.g. -120.5 is shown as "-120.50".
                referenceLevel.Converter = new SingleUnitConverter("dBc/Hz", "{0:f2}");
                referenceLevel.IsVisible = true;
                referenceLevel.SafeSwapParam<IDoubleParameter>(Data,
                    NameStrings.PhaseNoiseYRefValue);
                referenceLevel.Units = Units.ParseWithoutSemantics(new[] { "dBc/Hz" });

                scalePerDivision.IsVisible = true;
                scalePerDivision.SafeSwapParam<IDoubleParameter>(Data,
                    NameStrings.PhaseNoiseScalePerDiv);
                scalePerDivision.Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);

                autoScaling.IsVisible = true;
                autoScaling.SafeSwapParam<IBooleanParameter>(Data, NameStrings.AutoScalingSSB);
            }
        }
    }
}
