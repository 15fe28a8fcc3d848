/*
 * Rho sync/time dialog tab that initializes itself only when it is constructed as this exact type.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    [View(typeof(RhoSettingsSyncTimeTabView))]
    internal class RhoSettingsSyncTimeTabViewModel : DialogPageViewModelEx
    {
        public RhoSettingsSyncTimeTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RhoSettingsSyncTimeTabViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Without the override keyword this method hides the base Initialize, so a call through a
        /// base-typed reference reaches the base version.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }
    }
}
