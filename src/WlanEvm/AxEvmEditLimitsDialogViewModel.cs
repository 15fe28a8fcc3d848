using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// AxEvmEditLimitsDialogViewModel
    /// </summary>
    internal class AxEvmEditLimitsDialogViewModel : DialogViewModelEx
    {
        #region Constructors
        /// <summary>
        /// Constructor. Do not call this directly. Use ViewModelBase.ConstructViewModel instead.
        /// </summary>
        /// <param name="viewData">ViewData that provides instrument parameters binding</param>
        /// <param name="parent">Parent view model</param>
        /// <param name="viewLocator">ViewLocator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public AxEvmEditLimitsDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Guarding on the exact type keeps Initialize from running before a derived
            // constructor has finished its own setup.
            if (GetType() == typeof(AxEvmEditLimitsDialogViewModel))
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
            // The base setup must run before children and values are added.
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.EditLimit;
            //child VMs
            //WLAN 11abg
            AddChild((ViewModelBase)new EvmEditCommonLimitsDialogViewModel(ViewData, this, ViewLocator.CreateChild("EditCommonRmsEvmLimitDialog"), ServiceContext), true);
            //WLAN 11ax
            AddChild((ViewModelBase)new EvmEdit11axLimitDialogViewModel(ViewData, this, ViewLocator.CreateChild("Edit11axRmsEvmLimitDialog"), ServiceContext), true);

            // The common page and the 11ax page are both added, so a radio standard change closes
            // the dialog rather than leaving pages that may not match the new standard.
            AddValue(new DependencyValue(Data, "RadioStdDependency", new object[] { "WLANRadioStd" })
            {
                //close the dialog when WLANRadioStd is changed
                ChangedAction = () =>
                {
                    // This checks that the dialog is attached and currently shown before closing,
                    // so background changes to the radio standard are ignored.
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
