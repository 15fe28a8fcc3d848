/*
 * Builds a settings panel view model whose initialization runs base setup and then adds values
 * from the view data by name, but only when the object is exactly this type.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Xsa.Presentation;
using Agilent.SA.Vsa;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    [Keysight.XFramework.Presentation.View(typeof(BluetoothMeasStandardPanelView))]
    // ReSharper disable once UnusedMember.Global
    internal class BluetoothMeasStandardPanelViewModel : SettingsPanelViewModelEx
    {
        public BluetoothMeasStandardPanelViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for the exact type, so a subclass constructed through this
            // constructor does not run it here and must call Initialize itself.
            if (GetType() == typeof(BluetoothMeasStandardPanelViewModel))
            {
                Initialize();
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed.")]
        protected void Initialize()
        {
            base.Initialize();
            // Runs after base.Initialize so the base setup is in place before the view data's
            // values are added to this panel.
            ValueUtils.AddValuesByName(this, ViewData);
        }
    }
}
