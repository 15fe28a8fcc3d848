using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;


using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// Measurement bar block F, which adds the frequency value through the base class.
    /// </summary>
    [View(typeof(MeasBarBlockFView))]
    internal class ADemodMeasBarBlockFViewModel : MeasBarBlockFViewModel
    {
        /// <summary>
        /// Constructor (required)
        /// </summary>
        /// <param name="viewData">The view data</param>
        /// <param name="parent">The parent ViewModel</param>
        /// <param name="viewLocator">The view locator for the new view</param>
        /// <param name="serviceContext">The service context</param>
        public ADemodMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass can supply its own.
            if (GetType() == typeof(ADemodMeasBarBlockFViewModel))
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
            // Calls the inherited AddFrequency after base initialization.
            AddFrequency();

        }
    }
}
