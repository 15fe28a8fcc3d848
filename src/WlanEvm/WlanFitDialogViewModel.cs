using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Helper base class. This is a subclass of DialogViewModel that floats on the 4U front panel keyboard layout.
    /// </summary>
    internal class WlanFitDialogViewModel : DialogViewModelEx
    {
        #region Proeprties
        /// <summary>
        /// Overriden property. A dialog kind is floating dialog for the 4U front panel keyboard layout.
        /// </summary>
        public override DialogKind Kind
        {
            // The layout is read on every get, so the dialog kind follows the current keyboard
            // layout rather than the one present when the dialog was built.
            get
            {
                var frontpanel = InstrumentServiceProvider.GetService<IFrontPanelService>();
                // If there is no front panel service, the dialog falls back to a plain modal
                // dialog.
                if (frontpanel != null && frontpanel.KeyboardLayout == "4U")
                {
                    //4U layout uses a floating dialog
                    return DialogKind.FloatingModal;
                }
                else
                {
                    return DialogKind.Modal;
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor. Do not call this directly. Use ViewModelBase.ConstructViewModel instead.
        /// </summary>
        /// <param name="viewData">ViewData that provides instrument parameters binding</param>
        /// <param name="parent">Parent view model</param>
        /// <param name="viewLocator">ViewLocator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public WlanFitDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        { }
        #endregion
    }
}
