using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Agilent.SA.Vsa;



namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// Measurement bar block C, showing the channel bandwidth and its label.
    /// </summary>
    [View(typeof(MeasBarBlockCView))]
    internal class ADemodMeasBarBlockCViewModel : MeasBarBlockCViewModel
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

        public ADemodMeasBarBlockCViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass can supply its own.
            if (GetType() == typeof(ADemodMeasBarBlockCViewModel))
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

            AddChannelBw();
        }

        /// <summary>
        /// Add ChannelBw and relevant annotation
        /// </summary>
        private void AddChannelBw()
        {
            // A value that is missing from the measurement bar data is skipped, so the block can
            // show only part of its content.
            IViewValue temp = MeasBarViewData.Values["ChannelBwAnnotation"];
            if (temp != null)
            {
                // Order of adding sets the display order: the annotation is placed before the
                // value.
                AddValue(temp);
            }
            temp = MeasBarViewData.Values["ChannelBW"];
            if (temp != null)
            {
                AddValue(temp);
            }
        }

}
}
