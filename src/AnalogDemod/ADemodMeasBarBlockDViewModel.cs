using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Agilent.SA.Vsa;



namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// Measurement bar block D, showing the demod time and its auto state.
    /// </summary>
    [View(typeof(MeasBarBlockDView))]
    internal class ADemodMeasBarBlockDViewModel : MeasBarBlockDViewModel
    {
        /// <summary>
        /// Never assigned or read in this class.
        /// </summary>
        internal DependencyValue LowPassFilterDep { get; set; }

        /// <summary>
        /// Constructor (required)
        /// </summary>
        /// <param name="viewData">The view data</param>
        /// <param name="parent">The parent ViewModel</param>
        /// <param name="viewLocator">The view locator for the new view</param>
        /// <param name="serviceContext">The service context</param>

        public ADemodMeasBarBlockDViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass can supply its own.
            if (GetType() == typeof(ADemodMeasBarBlockDViewModel))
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

            AddDemodTime();
        }

        /// <summary>
        /// Add DemodTime and relevant annotation
        /// </summary>
        private void AddDemodTime()
        {
            // A missing value is skipped and does not throw, so the block may show only the values
            // that exist.
            IViewValue temp = MeasBarViewData.Values["DemodTime"];
            if (temp != null)
            {
                AddValue(temp);
            }
            // The auto state is added after the demod time, which places it after the time in the
            // block.
            temp = MeasBarViewData.Values["DemodTimeAuto"];
            if (temp != null)
            {
                AddValue(temp);
            }
        }

    }   
}
