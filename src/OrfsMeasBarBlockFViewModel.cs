/*
 * ORFS variant of the GSM block F that adds the average-percent annotation after all of the GSM
 * groups.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    internal class OrfsMeasBarBlockFViewModel : GsmMeasBarBlockFViewModel
    {
        #region constructors
        public OrfsMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The base constructor's guard skips its Initialize for this type, so this call alone
            // builds the block: the GSM groups through base.Initialize, then average percent.
            if (GetType() == typeof(OrfsMeasBarBlockFViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
            AddAveragePercent();
        }

        private void AddAveragePercent()
        {
            AddValue(MeasBarViewData.Values["AveragePercentAnnotation"]);
        }
        #endregion
    }
}
