/*
 * A trace view model for the full-range spurious view that keeps all base behavior except the
 * reference-value unit step, which it replaces with nothing.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// Full-range trace view model for Caldemex that leaves reference value units unchanged.
    /// </summary>
    public class CaldemexSpurAllRangeTraceViewModel : SpurAllRangeTraceViewModel
    {
        public CaldemexSpurAllRangeTraceViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs only when this exact class is built, so a derived type must call it
            // itself.
            if (GetType() == typeof(CaldemexSpurAllRangeTraceViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Left empty so the base step is skipped and reference value units stay as they are.
        /// </summary>
        protected override void SetRefValueUnitermination(ValuesInfo info)
        {
        }
    }
}
