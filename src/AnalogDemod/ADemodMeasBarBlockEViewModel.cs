using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;


using Keysight.SA.Data;


using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;


namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// Measurement bar block E, showing the low, high and band pass filters and de-emphasis, with
    /// cutoff fields shown only when their filter is set to Hold.
    /// </summary>
    [View(typeof(MeasBarBlockEView))]
    internal class ADemodMeasBarBlockEViewModel : MeasBarBlockViewModel
    {
        internal DependencyValue LowPassFilterDep { get; set; }
        internal DependencyValue HighPassFilterDep { get; set; }


        /// <summary>
        /// Constructor (required)
        /// </summary>
        /// <param name="viewData">The view data</param>
        /// <param name="parent">The parent ViewModel</param>
        /// <param name="viewLocator">The view locator for the new view</param>
        /// <param name="serviceContext">The service context</param>
        public ADemodMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass can supply its own.
            if (GetType() == typeof(ADemodMeasBarBlockEViewModel))
                Initialize();
        }
        /// <summary>
        /// Initialize the class
        /// </summary>
        private void Initialize()
        {
            // Call the base class's Initialize so that its internals are constructed (base class
            // ViewModel are expecting this)
            //
            base.Initialize();

            // Order of adding sets the display order: low pass, then high pass, then band pass,
            // then de-emphasis.
            AddLowPassFilter();

            AddManualLowPassFilter();

            // The dependency is added after the cutoff value, because its handler finds the cutoff
            // in Values by name.
            AddLowPassFilterDep();

            AddHighPassFilter();

            AddManualHighPassFilter();

            AddHighPassFilterDep();

            AddBandPassFilter();

            AddDeemphasis();

        }

        /// <summary>
        /// Add annotation and selector value of low pass filter
        /// </summary>
        private void AddLowPassFilter()
        {
            // A missing value is skipped and does not throw, so a filter can be absent from the
            // block.
            IViewValue temp = MeasBarViewData.Values["LowpassFilterAnnotation"];
            if (temp != null)
            {
                AddValue(temp);
            }
            temp = MeasBarViewData.Values["LPFilter"];
            if (temp != null)
            {
                AddValue(temp);
                
            }
        }

        /// <summary>
        /// Add manual low pass filter cutoff value
        /// </summary>
        private void AddManualLowPassFilter()
        {
            // Visible only when the low pass filter is set to Hold, as set in
            // OnLowPassFilterChanged.
            IViewValue temp = MeasBarViewData.Values["LPFCutoffFrequency"];
            if (temp != null)
            {
                AddValue(temp);
            }
        }

        /// <summary>
        /// Create and attach a dependency value
        /// </summary>
        private void AddLowPassFilterDep()
        {
            // Watches the LPFilter parameter, so a change of its value calls the handler.
            IEnumParameter dependencyPar = Data.SafeGet<IEnumParameter>("LPFilter");
            LowPassFilterDep = new DependencyValue(Data, "LowPassFilterDep", true, dependencyPar);
            LowPassFilterDep.ChangedAction = OnLowPassFilterChanged;
            AddValue(LowPassFilterDep);
        }

        /// <summary>
        /// Action that is called when dependency value changes
        /// </summary>
        private void OnLowPassFilterChanged()
        {
            // If LPFilter is missing or is not an enum parameter, the cutoff visibility stays as
            // it is.
            IEnumParameter dependencyPar = Data["LPFilter"] as IEnumParameter;
            if (dependencyPar != null)
            {
                ParamValue controlVisiblePar;
                // When the cutoff value was never added, nothing happens.
                if (Values.TrySafeGetValue("LPFCutoffFrequency", out controlVisiblePar))
                {
                    // Example: LPFilter at Hold shows the cutoff field, and any other setting
                    // hides it.
                    controlVisiblePar.IsVisible = dependencyPar.Value.Equals(LPFilter.Hold);
                }
            }
        }


        /// <summary>
        /// Add annotation and value of high pass filter
        /// </summary>
        private void AddHighPassFilter()
        {
            IViewValue temp = MeasBarViewData.Values["HighpassFilterAnnotation"];
            if (temp != null)
            {
                AddValue(temp);
            }
            temp = MeasBarViewData.Values["HPFilter"];
            if (temp != null)
            {
                AddValue(temp);
            }
        }

        /// <summary>
        /// Add manual high pass filter cutoff value
        /// </summary>
        private void AddManualHighPassFilter()
        {
            // Visible only when the high pass filter is set to Hold, as set in
            // OnHighPassFilterChanged.
            IViewValue temp = MeasBarViewData.Values["HPFCutoffFrequency"];
            if (temp != null)
            {
                AddValue(temp);
            }
        }

        /// <summary>
        /// Create and attach high pass filter dependency value
        /// </summary>
        private void AddHighPassFilterDep()
        {
            // Watches the HPFilter parameter; it has to be added after the HPF cutoff value so the
            // handler can find that value.
            IEnumParameter dependencyPar = Data.SafeGet<IEnumParameter>("HPFilter");
            HighPassFilterDep = new DependencyValue(Data, "HighPassFilterDep", true, dependencyPar);
            HighPassFilterDep.ChangedAction = OnHighPassFilterChanged;
            AddValue(HighPassFilterDep);
        }

        /// <summary>
        /// Action that is called when high pass filter dependency value changes
        /// </summary>
        private void OnHighPassFilterChanged()
        {
            // If HPFilter is missing or is not an enum parameter, the cutoff visibility stays as
            // it is.
            IEnumParameter dependencyPar = Data["HPFilter"] as IEnumParameter;
            if (dependencyPar != null)
            {
                ParamValue controlVisiblePar;
                if (Values.TrySafeGetValue("HPFCutoffFrequency", out controlVisiblePar))
                {
                    // HPFilter at Hold shows the cutoff field, and any other setting hides it.
                    controlVisiblePar.IsVisible = dependencyPar.Value.Equals(HPFilter.Hold);
                }
            }
        }

        /// <summary>
        /// Add annotation and selector value of band pass filter
        /// </summary>
        private void AddBandPassFilter()
        {
            // The band pass filter has no cutoff field and no dependency, so only the selector is
            // added.
            IViewValue temp = MeasBarViewData.Values["BPFilter"];
            if (temp != null)
            {
                AddValue(temp);
            }
        }

        /// <summary>
        /// Add annotation and selector value of de-emphasis
        /// </summary>
        private void AddDeemphasis()
        {
            IViewValue temp = MeasBarViewData.Values["Deemphasis"];
            if (temp != null)
            {
                AddValue(temp);
            }
        } 

    }
}
