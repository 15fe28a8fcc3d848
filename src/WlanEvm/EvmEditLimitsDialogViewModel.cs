using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// EvmEditLimitsDialogViewModel
    /// </summary>
    internal class EvmEditLimitsDialogViewModel : WlanFitDialogViewModel
    {
        #region Constructors
        /// <summary>
        /// Constructor. Do not call this directly. Use ViewModelBase.ConstructViewModel instead.
        /// </summary>
        /// <param name="viewData">ViewData that provides instrument parameters binding</param>
        /// <param name="parent">Parent view model</param>
        /// <param name="viewLocator">ViewLocator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public EvmEditLimitsDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type runs Initialize here, so a derived class can call it from its
            // own constructor once its own setup is ready, instead of running it twice.
            if (GetType() == typeof(EvmEditLimitsDialogViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initialize() for XFramework
        /// </summary>
        protected void Initialize()
        {
            // The base setup runs first so the name, children and values added below go onto an
            // initialized view model.
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.EditLimit;
            //child VMs
            //WLAN 11abg
            AddChild((ViewModelBase)new EvmEditCommonLimitsDialogViewModel(ViewData, this, ViewLocator.CreateChild("EditCommonRmsEvmLimitDialog"), ServiceContext), true);

            // When the radio standard changes, the limit pages shown may no longer match the
            // selected standard, so the dialog closes itself.
            AddValue(new DependencyValue(Data, "RadioStdDependency", new object[] { "WLANRadioStd" })
            {
                //close the dialog when WLANRadioStd is changed
                ChangedAction = () =>
                {
                    // Close is called only while the dialog is attached and active, so a change
                    // that arrives while it is hidden or detached does nothing.
                    if (IsAttached && IsActive)
                    {
                        Close();
                    }
                }
            });
        }
        #endregion
    }
}
