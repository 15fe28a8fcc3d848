/*
 * Measurement view model that adds nothing to its base except running the base initialization, and
 * runs it only when the object is exactly this class.
 */
namespace Xsa.Presentation.QpskEvm
{
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    public class OnexEvQpskEvmViewModel : MeasurementViewModelBaseEx
    {
        #region "Constructor"

        public OnexEvQpskEvmViewModel(IMeasurementEx meas, IViewModel parent, Locator loc, ServiceContext service)
            : base(meas, parent, loc, service)
        {
            // A subclass constructor gets no Initialize call from here, so a derived type must
            // trigger initialization itself.
            if (GetType() == typeof(OnexEvQpskEvmViewModel))
            {
                this.Initialize();
            }
        }

        #endregion

        #region "Methods"
        protected void Initialize()
        {
            base.Initialize();
        }
        #endregion  
    }
}
