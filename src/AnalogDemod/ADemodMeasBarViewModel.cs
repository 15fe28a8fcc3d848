

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Xsa.Presentation.AnalogDemod;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// This ADemodMeasBarViewModel class is a ViewModel that represents the entire measurement bar for Analog Demodulation.
    /// </summary>
    internal class ADemodMeasBarViewModel : MeasBarViewModel
    {
        //===========================================================================================
        // Constructor
        //===========================================================================================
        /// <summary>
        /// Constructor (required)
        /// </summary>
        /// <param name="viewData">The view data</param>
        /// <param name="parent">The parent ViewModel</param>
        /// <param name="viewLocator">The view locator for the new view</param>
        /// <param name="serviceContext">The service context</param>
        public ADemodMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass can replace the block setup.
            if (GetType() == typeof(ADemodMeasBarViewModel))
                Initialize();
        }


        //===========================================================================================\
        // Protected Methods / Functions
        //===========================================================================================

        /// <summary>
        /// Initialize the class
        /// </summary>
        protected void Initialize()
        {
            // Base initialization has to come first, because the blocks are assigned and added
            // afterwards.
            base.Initialize();
            // Block B uses the shared measurement-bar type, while blocks C to F use the analog
            // demod types.
            BlockB = new MeasBarBlockBViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block B"), ServiceContext);
            // Each block is set on its property and then added as a child; if the add is left out,
            // the block exists but is not attached.
            AddChild(BlockB);
            BlockC = new ADemodMeasBarBlockCViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block C"), ServiceContext);
            AddChild(BlockC);
            BlockD = new ADemodMeasBarBlockDViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block D"), ServiceContext);
            AddChild(BlockD);
            BlockE = new ADemodMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block E"), ServiceContext);
            AddChild(BlockE);
            BlockF = new ADemodMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar Block F"), ServiceContext);
            AddChild(BlockF);
        }

}
}
