using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Dsp;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InternalSource;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Xsa.Presentation.Measurements;
using Xsa.Presentation.SaveRecall;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>Main window view model class for noise figure &apos;Save As &apos; dialog.</summary>
    internal class NfigSaveViewModel : SaveViewModel
    {
        /// <summary>Gets a value indicating whether this has limits.</summary>
        protected override bool HasLimits { get { return true; } }

        /// <summary>Initializes a new instance of the <see cref="NfigSaveViewModel"/> class.</summary>
        /// <param name="model">The model.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public NfigSaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, false)
        {
            // Set from profile data if this is the highest level class
            if (this.GetType() == typeof(NfigSaveViewModel))
            {
                // The guard lets a subclass run Initialize once from its own constructor instead
                // of twice.
                this.Initialize();
            }
        }

        /// <summary>Initializes the view model for creating a save results dialog</summary>
        protected void Initialize()
        {
            // Base setup builds the standard children, ScreenImage among them, so it must run
            // before that child is looked up and removed.
            base.Initialize();

            // remove ScreenImage child is not needed for NF
            var screenImageViewModel = this.ChildViewModels.FirstOrDefault(item => item.ViewLocator.LeafTokenName == "ScreenImage");

            // Remove the now un-needed ScreenImageViewModel object.
            base.RemoveChild(screenImageViewModel);

            // Children are added in the order they should appear: ENR table, loss comp, frequency
            // list, then uncertainty results.
            this.AddChild(this.CreateEnrTableViewModel("EnrTable"));
            this.AddChild(this.CreateLossCompViewModel("LossComp"));
            this.AddChild(this.CreateFreqListViewModel("FreqList"));
            this.AddChild(this.CreateUncertTracesViewModel("UncertaintyResults"));
            // Screen image is added back after the noise-figure entries, so it is listed last and
            // not in the place base setup gave it. If no ScreenImage child was found, the removal
            // above gets null.
            this.AddSaveScreenImage();
        }

        /// <summary>Creates the limit view model.</summary>
        /// <param name="childName">Name of the child.</param>
        /// <returns>SaveRecallBaseViewModel.</returns>
        protected override SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            // Limits are saved with the noise-figure limits data type, not the generic one, and
            // this matches HasLimits returning true.
            return new NfigSaveLimitViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName), this.ServiceContext, 6);
        }

        /// <summary>Creates the measurement data view model.</summary>
        /// <param name="childName">Name of the child.</param>
        /// <returns>IViewModel corresponding to the input data.</returns>
        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            // The measurement result child is given the default data type instead of a
            // noise-figure type.
            return new SaveSingleMeasurementResultViewModel(this.Model as IViewDataEx, (IViewModel)this, this.ViewLocator.CreateChild(childName), this.ServiceContext, default(DataContainerType));
        }

        /// <summary>Creates a sub-model class with the SaveFreqList tokens</summary>
        /// <param name="childName">Name of the child.</param>
        /// <returns>IViewModel corresponding to the input data.</returns>
        private IViewModel CreateFreqListViewModel(string childName)
        {
            // Each child gets its own locator under childName, so the names used in Initialize
            // must stay unique.
            return new NfigSaveFreqListViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName), this.ServiceContext);
        }

        /// <summary>Creates a sub-model class with the SaveLossTable tokens</summary>
        /// <param name="childName">Name of the child.</param>
        /// <returns>IViewModel corresponding to the input data.</returns>
        private IViewModel CreateLossCompViewModel(string childName)
        {
            // Loss comp child; its list offers both the measure-loss and cal-loss tables.
            return new NfigSaveLossCompViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName), this.ServiceContext);
        }

        /// <summary>Creates a sub-model class with the SaveENRTable tokens</summary>
        /// <param name="childName">Name of the child.</param>
        /// <returns>IViewModel corresponding to the input data.</returns>
        private IViewModel CreateEnrTableViewModel(string childName)
        {
            // ENR table child; it reads its current choice from ExportENRDataTypeKey.
            return new NfigSaveEnrTableViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName), this.ServiceContext);
        }

        /// <summary>Creates a sub-model class with the SaveUncertTraces tokens</summary>
        /// <param name="childName">Name of the child.</param>
        /// <returns>IViewModel corresponding to the input data.</returns>
        private IViewModel CreateUncertTracesViewModel(string childName)
        {
            // Uncertainty results child; it gets a fixed single-member data-type parameter.
            return new NfigSaveUncertCalcResultViewModel(this.Model as IViewDataEx, this, this.ViewLocator.CreateChild(childName), this.ServiceContext);
        }
    }
}
