using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common.HkPanel.Setup;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pfer
{
        /// <summary>
        /// Describes the ViewModel that contains items on the measurement setup panel.
        /// </summary>
        [View(typeof(PferLimitsTabView))]
        class PferLimitsTabViewModel : SettingsPanelViewModelEx
        {
                /// <summary>
                /// Class constructor.
                /// </summary>
                /// <param name="viewData">Specifies view data which is shared by primary and remote views.</param>
                /// <param name="parent">Specifies the parent ViewModel.</param>
                /// <param name="viewLocator">Specifies the service locator context.</param>
                /// <param name="serviceContext">Specifies the service context used to add services for this VM and its children.</param>
                public PferLimitsTabViewModel(IViewDataEx viewData, IViewModel parent,
                        Locator viewLocator, ServiceContext serviceContext)
                        : base(viewData, parent, viewLocator, serviceContext)
                {
                        // Initialize runs only for this exact type, so derived classes can defer
                        // it until they are fully constructed.
                        if (GetType() == typeof(PferLimitsTabViewModel))
                        {
                                Initialize();
                        }
                }

                /// <summary>
                /// Initializes the object.
                /// </summary>
                protected void Initialize()
                {
                        base.Initialize();

                        // Limit values come from whatever the view data holds by name, so this tab
                        // defines no fixed set of items of its own.
                        ValueUtils.AddValuesByName(this, ViewData);
                }
        }
}
