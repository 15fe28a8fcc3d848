using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rtsa
{
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// View model plugin that is used by the RTMD when Multigram is enabled so that a trace data set can
    /// be viewed in the results area
    /// </summary>
    public class MultigramResultSetVM : HexVertQuadVertViewModel
    {
        public MultigramResultSetVM(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here, so a subclass initializes once.
            if (GetType() == typeof(MultigramResultSetVM))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Only forwards to the base. It stays protected so derived classes can call it from their
        /// own constructors.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }
    }
}
