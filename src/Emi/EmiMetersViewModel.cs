/*
 * Builds the view model for the standard meters result window, exposing the same three-bar values
 * as the expanded window to EmiMetersView. The constructor stores the arrow-line flag and, for
 * this exact type, runs Initialize. Initialize sets the title and name from the Meters resource
 * and passes itself, the measurement and the flag to EmiDisplayUtil.AddMetersViewModel with false
 * as the last argument. Unlike the expanded version it adds no layout heights, so it has no
 * TopMinHeight or BottomHeight entries.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi
{
    [View(typeof(EmiMetersView))]
    public class EmiMetersViewModel : ResultViewModelEx
    {
        private bool _arrowLineVisibility;

        /// <summary>
        /// No dirty-marker parameter is taken here, unlike the expanded meters view model.
        /// </summary>
        public EmiMetersViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool arrowLineVisibility) 
            : base(viewData, parent, viewLocator, serviceContext)
        {
            _arrowLineVisibility = arrowLineVisibility;
            // The flag is stored first because Initialize reads it; Initialize runs only when this
            // exact class is built, so a subclass can set its own fields and call it afterwards.
            if (GetType() == typeof(EmiMetersViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Overridden with an empty body, so nothing is added through this hook.
        /// </summary>
        protected override void AddDirtyMarkerValue()
        { }

        protected void Initialize()
        {
            base.Initialize();
            // Evaluated lazily, so the title follows the current Meters resource whenever the
            // label is read.
            WindowTitle.LabelFunc = () => { return base.GetWindowTitle(() => SoftpanelResources.Methods.Meters); };
            Name.GetFunction = () => SoftpanelResources.Methods.Meters;

            Xsa.Presentation.Utils.EmiDisplayUtil.AddMetersViewModel(this, Measurement, _arrowLineVisibility, false);
        }

        /// <summary>
        /// Each property casts the Values entry under the key matching its name, so an entry of
        /// another type throws InvalidCastException when read.
        /// </summary>
        public BooleanParamValue Bar1Visibility
        {
            get { return (BooleanParamValue)Values["Bar1Visibility"]; }
        }

        public BooleanParamValue Bar2Visibility
        {
            get { return (BooleanParamValue)Values["Bar2Visibility"]; }
        }

        public BooleanParamValue Bar3Visibility
        {
            get { return (BooleanParamValue)Values["Bar3Visibility"]; }
        }

        public ComputedValue<bool> Bar1LimitVisibility
        { get { return (ComputedValue<bool>)Values["Bar1LimitVisibility"]; } }

        public ComputedValue<bool> Bar2LimitVisibility
        { get { return (ComputedValue<bool>)Values["Bar2LimitVisibility"]; } }

        public ComputedValue<bool> Bar3LimitVisibility
        { get { return (ComputedValue<bool>)Values["Bar3LimitVisibility"]; } }

        public ComputedValue<double> Bar1Height
        { get { return (ComputedValue<double>)Values["Bar1Height"]; } }

        public ComputedValue<double> Bar2Height
        { get { return (ComputedValue<double>)Values["Bar2Height"]; } }

        public ComputedValue<double> Bar3Height
        { get { return (ComputedValue<double>)Values["Bar3Height"]; } }

        public ComputedValue<double> Bar1MaxPowerHeight
        { get { return (ComputedValue<double>)Values["Bar1MaxPowerHeight"]; } }

        public ComputedValue<double> Bar2MaxPowerHeight
        { get { return (ComputedValue<double>)Values["Bar2MaxPowerHeight"]; } }

        public ComputedValue<double> Bar3MaxPowerHeight
        { get { return (ComputedValue<double>)Values["Bar3MaxPowerHeight"]; } }

        public ComputedValue<double> Bar1LimitHeight
        { get { return (ComputedValue<double>)Values["Bar1LimitHeight"]; } }

        public ComputedValue<double> Bar2LimitHeight
        { get { return (ComputedValue<double>)Values["Bar2LimitHeight"]; } }

        public ComputedValue<double> Bar3LimitHeight
        { get { return (ComputedValue<double>)Values["Bar3LimitHeight"]; } }

        /// <summary>
        /// Limit status entries are booleans kept apart from the limit visibility entries above.
        /// </summary>
        public ComputedValue<bool> Bar1LimitStatus
        { get { return (ComputedValue<bool>)Values["Bar1LimitStatus"]; } }
        public ComputedValue<bool> Bar2LimitStatus
        { get { return (ComputedValue<bool>)Values["Bar2LimitStatus"]; } }
        public ComputedValue<bool> Bar3LimitStatus
        { get { return (ComputedValue<bool>)Values["Bar3LimitStatus"]; } }

        /// <summary>
        /// Arrow-line entries are read the same way; the flag handed to AddMetersViewModel is the
        /// constructor's arrowLineVisibility.
        /// </summary>
        public ComputedValue<bool> ArrowLine1Visibility
        { get { return (ComputedValue<bool>)Values["ArrowLine1Visibility"]; } }

        public ComputedValue<bool> ArrowLine2Visibility
        { get { return (ComputedValue<bool>)Values["ArrowLine2Visibility"]; } }

        public ComputedValue<bool> ArrowLine3Visibility
        { get { return (ComputedValue<bool>)Values["ArrowLine3Visibility"]; } }

        public ComputedValue<bool> Bar1AnnotVisibility
        { get { return (ComputedValue<bool>)Values["Bar1AnnotVisibility"]; } }

        public ComputedValue<bool> Bar2AnnotVisibility
        { get { return (ComputedValue<bool>)Values["Bar2AnnotVisibility"]; } }

        public ComputedValue<bool> Bar3AnnotVisibility
        { get { return (ComputedValue<bool>)Values["Bar3AnnotVisibility"]; } }

        public ComputedValue<bool> YUnitAnnotVisibility
        { get { return (ComputedValue<bool>)Values["YUnitAnnotVisibility"]; } }
    }
}
