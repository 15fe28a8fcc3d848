using System;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Measurements;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// EVM Measuremnet View Model
    /// </summary>
    public class EvmViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// Constructs EvmViewModel.
        /// </summary>
        public EvmViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Initialize runs here only for this exact type. A derived view model must call it
            // itself, after its own constructor has set the state that the overridden Add methods
            // use.
            if (GetType() == typeof(EvmViewModel))
                Initialize();
        }

        /// <summary>
        /// Initializes EvmViewModel.
        /// </summary>
        protected void Initialize()
        {
            // The base setup has to come first, because the steps below add children to it.
            base.Initialize();

            // The interval is 25 mS, which gives 40 times per second screen update.
            Interval = new TimeSpan(0, 0, 0, 0, 25);

            // 1st place where child functions are overriden
            AddViewModel();

            // Add hard key panels
            AddHardkeyPanels();

            // Add the meas bar.
            AddMeasBar();

            // Add the block diagram
            AddBlockDiagram();

            // Runs last, so the saved view state is applied to panels that already exist.
            RecallUserViewState();
        }

        /// <summary>
        /// Empty hook, so the base view model has no meas bar.
        /// </summary>
        protected virtual void AddMeasBar()
        {
            //Overridden in derived classes
        }

        protected virtual void AddViewModel()
        {
            //Overridden in derived classes
        }

        protected virtual void AddHardkeyPanels()
        {
            //Overridden in derived classes
        }

        /// <summary>
        /// The only hook with a default body, adding the IQ block diagram selector as a child.
        /// </summary>
        protected virtual void AddBlockDiagram()
        {
            var panel = new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext);
            AddChild(panel);
        }

        protected virtual void AddMarkerHardkeyPanel()
        {
        }
    }
}
