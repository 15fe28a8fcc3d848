/*
 * Backs the Y scale panel: it adds all of the view data's values by name, with no include or
 * exclude lists. If an AutoLevel action is among them, the panel wraps it so the action runs under
 * a busy indicator shown on this panel's view.
 */
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Utils;
using Agilent.SA.Application.ResourceCatalog;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Xsa.Presentation.Common;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(AmplitudeYScaleView))]
    internal class AmplitudeYScaleViewModel : SettingsPanelViewModelEx
    {
        #region Constructor

        public AmplitudeYScaleViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(AmplitudeYScaleViewModel))
            {
                Initialize(viewData);
            }
        }
        #endregion

        #region Methods

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, viewData, null, null);

            if (Values.ContainsKey("AutoLevel"))
            {
                // The cast throws if the AutoLevel value is not an ActionValue.
                ActionValue action = (ActionValue)Values["AutoLevel"];
                // The original action is captured before it is replaced, so the new lambda calls
                // the old action rather than itself.
                var oldAction = action.Action;
                action.Action = () =>
                    {
                        using (XBusyIndicator busy = new XBusyIndicator())
                        {
                            // The busy indicator is disposed as soon as Show returns.
                            busy.Show(View, DialogService, oldAction);
                        }
                    };
            }
        }
        #endregion
    }
}
