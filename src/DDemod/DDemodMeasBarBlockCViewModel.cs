/*
 * Builds measurement-bar block C for digital demodulation. After the shared block setup, it
 * appends the equalizer state and the filter-coefficient reset action, each only when the
 * measurement-bar view data holds a value under that key.
 */
using Agilent.SA.Dsp;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    class DDemodMeasBarBlockCViewModel : MeasBarBlockCViewModel
    {
        public DDemodMeasBarBlockCViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(DDemodMeasBarBlockCViewModel))
            {   // Cannot use typeof(this) bacause this is virtual method due to constructor.!!!
                // Because of the exact-type check, this setup does not run from here when a
                // subclass of this class is constructed.
                Initialize();
            }
        }

        // Initialize the ViewModel
        private void Initialize()
        {
            base.Initialize();
            // The state is added before the reset action, and a key lookup that yields null leaves
            // that entry out.
            this.AddEqFilterState();
            this.AddEqFilterReset();
        }

        #region EqFilters

        // Handles the add EQ Filter state
        private void AddEqFilterState()
        {
            var equalizerState = MeasBarViewData.Values["EqualizerState"];
            if (equalizerState != null)
            {
                AddValue(equalizerState);
            }
        }

        // Handles Adding the reset filter
        private void AddEqFilterReset()
        {
            var resetFilter = MeasBarViewData.Values["DoResetFilterCoeffsImmediateAction"];
            if (resetFilter != null)
            {
                AddValue(resetFilter);
            }
        }

        #endregion
    }
}
