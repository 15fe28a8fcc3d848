using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// The save panel of a measurement. Its pages follow the hooks: trace (+state), measurement
    /// data, limits, masks, corrections, the measurement report and the screen image. A
    /// measurement's own save panel overrides the hooks it differs in.
    /// </summary>
    [View(typeof(SaveView))]
    public class SaveViewModel : DialogViewModelEx
    {
        private readonly bool _hasTraces;
        private readonly bool _hasCorrections;

        /// <param name="model">The measurement's view data, handed on to every page.</param>
        /// <param name="hasTraces">Whether the panel has the trace (+state) page.</param>
        /// <param name="hasCorrections">Whether the panel has the amplitude corrections page.</param>
        /// <param name="hasAdmUnitToSave">Whether the panel offers the ADM unit.</param>
        /// <param name="hasWfmFileToSave">Whether the panel offers the waveform file.</param>
        /// <param name="isDefaultOnly">Whether the panel offers only its default choice.</param>
        /// <param name="supportSaveAs">Whether the panel offers "Save As".</param>
        /// <param name="isFileSelectAllowed">Whether a file may be picked in the panel.</param>
        /// <param name="saveInitDefaultViewStateData">Whether the default view state data is saved too.</param>
        public SaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext,
                             bool hasTraces = false, bool hasCorrections = false, bool hasAdmUnitToSave = false, bool hasWfmFileToSave = false,
                             bool isDefaultOnly = true, bool supportSaveAs = true, bool isFileSelectAllowed = false, bool saveInitDefaultViewStateData = true)
            : base(model, parent, viewLocator, serviceContext)
        {
            Model = model;
            _hasTraces = hasTraces;
            _hasCorrections = hasCorrections;
            HasAdmUnit = hasAdmUnitToSave;
            HasWfmFile = hasWfmFileToSave;
            IsDefaultOnly = isDefaultOnly;
            SupportSaveAs = supportSaveAs;
            IsFileSelectAllowed = isFileSelectAllowed;
            InitDefaultViewStateData = saveInitDefaultViewStateData;
            if (GetType() == typeof(SaveViewModel))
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

        /// <summary>Whether the panel offers only its default choice.</summary>
        public bool IsDefaultOnly { get; private set; }

        /// <summary>Whether the panel offers "Save As".</summary>
        public bool SupportSaveAs { get; private set; }

        /// <summary>Whether a file may be picked in the panel.</summary>
        public bool IsFileSelectAllowed { get; private set; }

        /// <summary>Whether the default view state data is saved too.</summary>
        public bool InitDefaultViewStateData { get; private set; }

        protected virtual bool HasTraces
        {
            get { return _hasTraces; }
        }

        protected virtual bool HasMeasData
        {
            get { return true; }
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

        /// <summary>Adds the pages the hooks ask for, the screen image page last.</summary>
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
            AddMeasReportViewModel();
            AddSaveScreenImage();
        }

        protected virtual SaveStateTraceViewModel CreateStateTraceViewModel(string childName)
        {
            return new SaveStateTraceViewModel(Model, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        protected virtual IViewModel CreateMeasDataViewModel(string childName)
        {
            return new SaveMeasurementDataViewModel(Model, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        /// <summary>The limits page; by default one for the six limits of a swept measurement.</summary>
        protected virtual SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            return new SaveFixedCountLimitViewModel(Model, this, ViewLocator.CreateChild(childName), ServiceContext, 6);
        }

        /// <summary>The masks page; only a measurement with masks has one.</summary>
        protected virtual SaveRecallBaseViewModel CreateMaskViewModel(string childName)
        {
            return null;
        }

        protected virtual SaveAmpCorViewModel CreateCorrectionViewModel(string childName)
        {
            return new SaveAmpCorViewModel(Model, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        /// <summary>Adds the correction group page; none by default.</summary>
        protected virtual void AddCorrectionGroupViewModel()
        {
        }

        /// <summary>Adds the measurement report page; none by default.</summary>
        protected virtual void AddMeasReportViewModel()
        {
        }

        /// <summary>Adds the screen image page.</summary>
        protected void AddSaveScreenImage()
        {
            AddChild(new SaveScreenImageViewModel(Model, this, ViewLocator.CreateChild("ScreenImage"), ServiceContext), true);
        }
    }
}
