using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// The recall panel of a measurement. Its pages follow the hooks: trace (+state), measurement
    /// data, limits, masks and corrections. A measurement's own recall panel overrides the hooks it
    /// differs in.
    /// </summary>
    [View(typeof(RecallView))]
    public class RecallViewModel : DialogViewModelEx
    {
        private readonly bool _hasTraces;
        private readonly bool _hasCorrections;

        /// <param name="model">The measurement's view data, handed on to every page.</param>
        /// <param name="hasTraces">Whether the panel has the trace (+state) page.</param>
        /// <param name="hasCorrections">Whether the panel has the amplitude corrections page.</param>
        /// <param name="hasAdmUnitToRecall">Whether the panel offers the ADM unit.</param>
        /// <param name="hasWfmFileToRecall">Whether the panel offers the waveform file.</param>
        /// <param name="supportRecallAs">Whether the panel offers "Recall As".</param>
        /// <param name="isFileSelectAllowed">Whether a file may be picked in the panel.</param>
        /// <param name="recallInitDefaultViewStateData">Whether the default view state data is recalled too.</param>
        public RecallViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext,
                               bool hasTraces = false, bool hasCorrections = false, bool hasAdmUnitToRecall = false, bool hasWfmFileToRecall = false,
                               bool supportRecallAs = true, bool isFileSelectAllowed = false, bool recallInitDefaultViewStateData = true)
            : base(model, parent, viewLocator, serviceContext)
        {
            Model = model;
            _hasTraces = hasTraces;
            _hasCorrections = hasCorrections;
            HasAdmUnit = hasAdmUnitToRecall;
            HasWfmFile = hasWfmFileToRecall;
            SupportRecallAs = supportRecallAs;
            IsFileSelectAllowed = isFileSelectAllowed;
            InitDefaultViewStateData = recallInitDefaultViewStateData;
            if (GetType() == typeof(RecallViewModel))
            {
                Initialize();
            }
        }

        /// <summary>The measurement's view data.</summary>
        public IViewDataEx Model { get; private set; }

        /// <summary>Whether the panel offers the ADM unit.</summary>
        public bool HasAdmUnit { get; private set; }

        /// <summary>Whether the panel offers the waveform file.</summary>
        public bool HasWfmFile { get; private set; }

        /// <summary>Whether the panel offers "Recall As".</summary>
        public bool SupportRecallAs { get; private set; }

        /// <summary>Whether a file may be picked in the panel.</summary>
        public bool IsFileSelectAllowed { get; private set; }

        /// <summary>Whether the default view state data is recalled too.</summary>
        public bool InitDefaultViewStateData { get; private set; }

        protected virtual bool HasTraces
        {
            get { return _hasTraces; }
        }

        protected virtual bool HasMeasData
        {
            get { return false; }
        }

        protected virtual bool HasLimits
        {
            get { return false; }
        }

        protected virtual bool HasMasks
        {
            get { return false; }
        }

        protected virtual bool HasCorrections
        {
            get { return _hasCorrections; }
        }

        /// <summary>Adds the pages the hooks ask for.</summary>
        public override void Initialize()
        {
            base.Initialize();
            if (HasTraces)
            {
                AddChild(CreateStateTraceViewModel("StateTrace"), true);
            }
            if (HasMeasData)
            {
                AddChild(CreateMeasDataViewModel("MeasData"), true);
            }
            if (HasLimits)
            {
                AddChild(CreateLimitViewModel("Limits"), true);
            }
            if (HasMasks)
            {
                AddChild(CreateMaskViewModel("Masks"), true);
            }
            if (HasCorrections)
            {
                AddChild(CreateCorrectionViewModel("Correction"), true);
                AddCorrectionGroupViewModel();
            }
        }

        protected virtual RecallStateTraceViewModel CreateStateTraceViewModel(string childName)
        {
            return new RecallStateTraceViewModel(Model, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        protected virtual IViewModel CreateMeasDataViewModel(string childName)
        {
            return new RecallMeasDataTraceViewModel(Model, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        /// <summary>The limits page; by default one for the six limits of a swept measurement.</summary>
        protected virtual SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            return new RecallFixedCountLimitViewModel(Model, this, ViewLocator.CreateChild(childName), ServiceContext, 6);
        }

        /// <summary>The masks page; only a measurement with masks has one.</summary>
        protected virtual SaveRecallBaseViewModel CreateMaskViewModel(string childName)
        {
            return null;
        }

        protected virtual RecallAmpCorViewModel CreateCorrectionViewModel(string childName)
        {
            return new RecallAmpCorViewModel(Model, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        /// <summary>Adds the correction group page; none by default.</summary>
        protected virtual void AddCorrectionGroupViewModel()
        {
        }
    }
}
