/*
 * Builds a measurement-bar block view model that, after the base initialization, takes the
 * duration annotation, the duration value and its hours, minutes and seconds parts from the
 * measurement bar's view data and adds them to this block. MeasBarBlockFView shows the block, and
 * the constructor runs Initialize only when the instance is exactly this type.
 */
using System.Windows;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DisturbanceAnalyzer;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    /// <summary>
    /// View model for the measurement bar center block widget
    /// </summary>
    class DanMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        #region Constructors

        public DanMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                    ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(DanMeasBarBlockFViewModel))
            {
                Initialize();
            }
        }

        #endregion Constructors

        protected void Initialize()
        {
            base.Initialize();
            AddDuration();
        }

        protected override System.Type ViewType { get { return typeof(MeasBarBlockFView); } }

        #region Private Implementations
        /// <summary>
        /// Add a bar bock messages
        /// </summary>
        private void AddDuration()
        {
            // The entries are looked up one at a time and added in this order: annotation,
            // duration, hours, minutes, seconds.
            var durationLabel = MeasBarViewData.Values["DurationAnnotation"];
            // An entry that comes back null is skipped, so the block holds only those entries the
            // measurement bar has.
            if (durationLabel != null)
            {
                AddValue(durationLabel);
            }

            var duration = MeasBarViewData.Values[NameStrings.Duration];
            if (duration != null)
            {
                AddValue(duration);
            }

            var hours = MeasBarViewData.Values[NameStrings.Hours];
            if (hours != null)
            {
                AddValue(hours);
            }

            var minutes = MeasBarViewData.Values[NameStrings.Minutes];
            if (minutes != null)
            {
                AddValue(minutes);
            }

            var seconds = MeasBarViewData.Values[NameStrings.Seconds];
            if (seconds != null)
            {
                AddValue(seconds);
            }
        }
        #endregion Private Implementations

    } // end class
} // end namespace
