/*
 * Builds the view model for the expanded meters result window, which exposes values for three
 * meter bars to EmiExpandMetersView: visibility, heights, limit state, arrow lines and
 * annotations. The constructor stores its arguments and, for this exact type, runs Initialize.
 * Initialize sets the title and name from the Meters resource and passes itself, the measurement
 * and the arrow-line flag to EmiDisplayUtil.AddMetersViewModel with true as the last argument. It
 * then adds two layout heights that depend on the display type. Every public property reads its
 * entry back from Values by key.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi
{
    [View(typeof(EmiExpandMetersView))]
    public class EmiExpandMetersViewModel : ResultViewModelEx
    {
        private Keysight.SA.Data.IBooleanParameter _dirtyMarker;
        private bool _arrowLineVisibility;

        /// <summary>
        /// Both extra arguments are kept in fields before Initialize runs, because Initialize reads
        /// _arrowLineVisibility.
        /// </summary>
        public EmiExpandMetersViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, Keysight.SA.Data.IBooleanParameter dirtyMarker, bool arrowLineVisibility) 
            : base(viewData, parent, viewLocator, serviceContext)
        {
            _dirtyMarker = dirtyMarker;
            _arrowLineVisibility = arrowLineVisibility;
            // Initialize runs here only when this exact class is constructed, so a subclass can
            // set its own state first and call Initialize itself instead of running it twice.
            if (GetType() == typeof(EmiExpandMetersViewModel))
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
            // The title is built by a lambda, so it is recomputed from the Meters resource each
            // time the label is read rather than fixed at construction.
            WindowTitle.LabelFunc = ()=>{ return base.GetWindowTitle(() => SoftpanelResources.Methods.Meters); };
            Name.GetFunction = () => SoftpanelResources.Methods.Meters;

            // The last argument is true here and false in EmiMetersViewModel; otherwise the two
            // calls are the same.
            Xsa.Presentation.Utils.EmiDisplayUtil.AddMetersViewModel(this, Measurement, _arrowLineVisibility, true);

            LocalDoubleValue minTopHeight = new LocalDoubleValue("TopMinHeight");
            // On a 4U display the top minimum height is 25.5, otherwise 24; the bottom height
            // below follows the same switch with 16 or 14.
            minTopHeight.Value = DisplayUtil.Is4U() ? 25.5 : 24;
            AddValue(minTopHeight);

            LocalDoubleValue minBottomHeight = new LocalDoubleValue("BottomHeight");
            minBottomHeight.Value = DisplayUtil.Is4U() ? 16 : 14;
            AddValue(minBottomHeight);
        }

        /// <summary>
        /// Each bar property casts the Values entry stored under the key matching its name, so an
        /// entry of another type throws InvalidCastException when read.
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

        public ComputedValue<bool> Bar1LimitStatus
        { get { return (ComputedValue<bool>)Values["Bar1LimitStatus"]; } }
        public ComputedValue<bool> Bar2LimitStatus
        { get { return (ComputedValue<bool>)Values["Bar2LimitStatus"]; } }
        public ComputedValue<bool> Bar3LimitStatus
        { get { return (ComputedValue<bool>)Values["Bar3LimitStatus"]; } }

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

        /// <summary>
        /// These two entries are the ones created in Initialize, and their keys must match the
        /// strings used there, including TopMinHeight for the local named minTopHeight.
        /// </summary>
        public LocalDoubleValue TopMinHeight
        { get { return (LocalDoubleValue)Values["TopMinHeight"]; } }

        public LocalDoubleValue BottomHeight 
        { get { return (LocalDoubleValue)Values["BottomHeight"]; } }
    }
}
