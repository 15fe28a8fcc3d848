/*
 * Measurement bar block E view model for SEM. It runs the inherited block setup and then adds a
 * gate value.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;

namespace Xsa.Presentation.Sem
{   
    /// <summary>
    /// Sem measurement view model.
    /// </summary>
    [View(typeof(MeasBarBlockEView))]
    class SemMeasBarBlockEViewModel : SoAppsMeasBarBlockEViewModel
    {
        public SemMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                                                                  ServiceContext serviceContext) 
                                        : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this type. A subclass would call its
            // own initialization instead, so setup is not run twice.
            if (GetType() == typeof(SemMeasBarBlockEViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            // The base setup runs first and AddGate follows, so the gate value is added after the
            // inherited values.
            base.Initialize();
            AddGate();
        }
    }
}
