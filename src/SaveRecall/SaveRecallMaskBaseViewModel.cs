using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// The masks page of the save or recall panel: the mask types are its data type entries.
    /// </summary>
    /// <typeparam name="T">The enumeration of the mask types.</typeparam>
    [View(typeof(SaveRecallMaskView))]
    public abstract class SaveRecallMaskBaseViewModel<T> : SaveRecallBaseDataViewModel<T>
    {
        protected SaveRecallMaskBaseViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
        }
    }
}
