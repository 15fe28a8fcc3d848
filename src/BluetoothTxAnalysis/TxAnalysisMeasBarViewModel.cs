/*
 * Keeps the standard measurement bar but replaces block F with TxAnalysisMeasBarBlockFViewModel,
 * giving it a child locator named "MeasBarBlockF". Initialize runs only when this exact type is
 * constructed.
 */
using Xsa.Presentation.Controls;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
    class TxAnalysisMeasBarViewModel : MeasBarViewModelStandard
    {
        public TxAnalysisMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(TxAnalysisMeasBarViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Called by the base class to build block F; it shares this bar's view data and service
        /// context and gets this bar as its parent.
        /// </summary>
        protected override IViewModel CreateBlockF()
        {
            return new TxAnalysisMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
        }
    }
}
