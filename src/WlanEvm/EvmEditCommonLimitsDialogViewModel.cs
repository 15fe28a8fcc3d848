/*
 * Drives a limits-editing dialog whose limits table is shown or hidden according to the radio
 * standard. Initialize registers the named values, looks up the radio-standard parameter, and adds
 * a dependency value on it. When that value changes, RadioStdChangeAction recomputes the
 * visibility flag and notifies the view.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [View(typeof(EvmEditCommonLimitsDialogView))]
    class EvmEditCommonLimitsDialogViewModel : DialogPageViewModelEx
    {
        Keysight.SA.Data.IEnumParameter _radioStd;
        /// <summary>
        /// Bound by the view. It is false when Is11bg_DSSS or Is11ax matches the current standard,
        /// and true for every other standard.
        /// </summary>
        public bool IsEvmLimitsTableVisible { get; private set; }

        public EvmEditCommonLimitsDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EvmEditCommonLimitsDialogViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.EditCommonLimit;

            ValueUtils.AddValuesByName(this, ViewData);

            // Held in a field so the change action can test the standard that is current when it
            // fires.
            _radioStd = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>("WLANRadioStd");

            AddValue(new DependencyValue(Data, "RadioDependency", _radioStd)
            {
                ChangedAction = RadioStdChangeAction
            });
        }

        void RadioStdChangeAction()
        {
            if (Utilities.Is11bg_DSSS(_radioStd) || Utilities.Is11ax(_radioStd))
                IsEvmLimitsTableVisible = false;
            else
                IsEvmLimitsTableVisible = true;
            NotifyOfPropertyChange(() => IsEvmLimitsTableVisible);
        }
    }
}
