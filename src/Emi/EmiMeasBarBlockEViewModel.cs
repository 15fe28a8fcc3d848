/*
 * EMI variant of the measurement bar block view model: after the base initialization it adds EMC
 * standard and trigger entries, and it names MeasBarBlockEView as its view through the ViewType
 * override.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;

namespace Xsa.Presentation.Emi
{
    class EmiMeasBarBlockEViewModel : MeasBarBlockViewModel
    {
        public EmiMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) 
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, leaving subclasses to call it
            // themselves.
            if (GetType() == typeof(EmiMeasBarBlockEViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            AddEmcStd();
            AddTrigger();
        }

        protected override System.Type ViewType
        {
            get
            {
                return typeof(MeasBarBlockEView);
            }
        }
    }
}
