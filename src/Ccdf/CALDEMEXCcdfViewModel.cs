using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    /// <summary>
    /// This variant runs its own Initialize, which installs CALDEMEX view data before the base builds
    /// its panels.
    /// </summary>
    public class CALDEMEXCcdfViewModel : CcdfViewModel
    {
        public CALDEMEXCcdfViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(CALDEMEXCcdfViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            // ViewData is set first so that base AddViewModel skips creating the default CCDF view
            // data.
            this.ViewData = new CaldemexCcdfViewData(this.Measurement, null, ServiceContext).GetInitialized();
            base.Initialize();
            // The saved user view state is restored only after every result view exists, so a
            // saved view name can be found.
            RecallUserViewState();
        }
    }
}
