using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{
    /// <summary>
    /// Save screen of the OBW measurement. It takes the same flags as the OBW recall screen: no
    /// traces, with corrections.
    /// </summary>
    internal class ObwSaveViewModel : SaveViewModel
    {
        public ObwSaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext, false, true)
        {
            // Only the exact type initializes here, so a subclass initializes once.
            if (GetType() == typeof(ObwSaveViewModel))
            {
                Initialize();
            }
        }
    }
}
