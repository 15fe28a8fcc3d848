/*
 * Abstract base for the LTE CCDF screens. It adds no members and passes construction through to
 * CcdfViewModel; the concrete subclasses build the screen in their own Initialize.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Ccdf
{
    public abstract class LteCcdfViewModel : CcdfViewModel
    {
        public LteCcdfViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(LteCcdfViewModel))
            {
                Initialize();
            }
        }
    }
}
