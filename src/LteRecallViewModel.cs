/*
 * Builds the top-level recall view and decides which child panels it holds. The constructor flags
 * choose the children. A measurement data panel is added when isMeasurementDataIncluded is true,
 * and a component carrier setup panel is added only when isHasMasks is false. HasMasks and
 * HasCorrections both report the isHasMasks argument. CreateMaskViewModel is the override that
 * creates the mask recall panel.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using XPresWpf = Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    class LteRecallViewModel : SaveRecall.RecallViewModel
    {
        private bool _isMeasurementDataIncluded = false;
        private bool _isHasMasks = false;
        private bool _isHasCorrections = false;

        public LteRecallViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool isMeasurementDataIncluded = false, bool isHasMasks = false) :
            base(model, parent, viewLocator, serviceContext)
        {
            _isMeasurementDataIncluded = isMeasurementDataIncluded;
            _isHasMasks = isHasMasks;
            _isHasCorrections = isHasMasks;

            // Initialize runs here only for this exact type, so a subclass has to call it after
            // its own constructor has finished.
            if (GetType() == typeof(LteRecallViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            // Children are added in a fixed order: the measurement data panel first, then the
            // component carrier setup panel.
            if (_isMeasurementDataIncluded)
                AddChild(CreateRecallTraceViewModel("Mesurement Data"), true);
            if (!_isHasMasks)
                AddChild(CreateCCSetupViewModel("Component Carrier Setup"), true);
        }

        private IViewModel CreateRecallTraceViewModel(string childName)
        {
            return new LteEvmRecallDataViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext);
         }
        private IViewModel CreateCCSetupViewModel(string childName)
        {
            return new LteRecallCcSetupViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext);
         }

        protected override bool HasMasks
        {
            get
            {
                return _isHasMasks;
            }
        }
        protected override bool HasCorrections
        {
            get
            {
                return _isHasCorrections;
            }
        }

        protected override SaveRecallBaseViewModel CreateMaskViewModel(string childName)
        {
            // The mask view model receives the string form of the child locator and builds its own
            // locator from that name under this view's ViewLocator.
            return new LteRecallMaskViewModel(Model as IViewDataEx, this, (ViewLocator.CreateChild(childName)).ToString());
        }
    }
}
