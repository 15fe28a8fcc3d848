/*
 * Fills measurement-bar block E for digital demodulation with four groups: modulation format,
 * symbol rate, measurement interval and information bandwidth. Each helper looks up an annotation
 * key and then a value key in the measurement-bar view data, and adds whichever entries are
 * non-null, so a missing key drops only that entry. The block is shown with its own view type,
 * DDemodMeasBarBlockEView.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    class DDemodMeasBarBlockEViewModel : MeasBarBlockViewModel
    {
        public DDemodMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(DDemodMeasBarBlockEViewModel))
            {   // Cannot use typeof(this) bacause this is virtual method due to constructor.!!!
                // The exact-type guard keeps this setup from running while a derived class is
                // being constructed.
                Initialize();
            }
        }

        // Initialize the ViewModel
        private void Initialize()
        {
            base.Initialize();

            // The helpers run after the base setup and in this fixed order, so entries are added
            // as format, symbol rate, interval, then bandwidth.
            this.AddModFormat();
            this.AddSymbolRate();
            this.AddMeasInterval();
            this.AddInfoBandwidth();
        }

        #region MeasBarBlockE

        // Handles Adding Modulation Format
        private void AddModFormat()
        {
            // The annotation entry is added before its value entry, and if either lookup returns
            // null only that one is skipped.
            var modFormatDescription = MeasBarViewData.Values["ModFormatAnnotationKey"];
            if (modFormatDescription != null)
            {
                this.AddValue(modFormatDescription);
            }
            var modulationFormat = MeasBarViewData.Values["ModulationFormat"];
            if (modulationFormat != null)
            {
                this.AddValue(modulationFormat);
            }
        }

        // Handles Adding Symbol Rate
        private void AddSymbolRate()
        {
            var symbolRateDescription = MeasBarViewData.Values["SymbolRateAnnotation"];
            if (symbolRateDescription != null)
            {
                this.AddValue(symbolRateDescription);
            }
            var symbolRate = MeasBarViewData.Values["SymbolRate"];
            if (symbolRate != null)
            {
                this.AddValue(symbolRate);
            }
        }

        // Handles the add measurement interval
        private void AddMeasInterval()
        {
            var measIntervalDescription = MeasBarViewData.Values["MeasIntervalAnnotationKey"];
            if (measIntervalDescription != null)
            {
                this.AddValue(measIntervalDescription);
            }
            var measInterval = MeasBarViewData.Values["MeasInterval"];
            if (measInterval != null)
            {
                this.AddValue(measInterval);
            }
        }

        // Handles Adding Info Bandwidth
        private void AddInfoBandwidth()
        {
            var infoBwDesc = MeasBarViewData.Values["InfoBwAnnotationKey"];
            if (infoBwDesc != null)
            {
                this.AddValue(infoBwDesc);
            }
            var infoBandwidth = MeasBarViewData.Values["InfoBandwidth"];
            if (infoBandwidth != null)
            {
                this.AddValue(infoBandwidth);
            }
        }

        /// <summary>
        /// Overrides the view type the base class uses for this block and selects
        /// DDemodMeasBarBlockEView.
        /// </summary>
        protected override System.Type ViewType => typeof(DDemodMeasBarBlockEView);

        #endregion

    }
}
