/*
 * Settings panel for the frequency reference input. It sets its name from a resource and exposes
 * two visibility flags: one from instrument IO availability and one from a license check on
 * "ExternalRefCoupling".
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using System.Diagnostics.CodeAnalysis;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    public class FreqRefInputPanelViewModel : StdSettingsPanelViewModel<FreqRefInputPanelView>
    {
        public FreqRefInputPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Only the exact type initializes here; a derived class must call Initialize itself.
            if (this.GetType() == typeof(FreqRefInputPanelViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.FreqRefInput;
        }

        public bool IsLockBwVisible
        {
            // Evaluated on every read, so the result follows the current IO availability.
            get { return IoUtils.ExternalRefLockBwIsAvailable; }
        }

        public bool IsErcVisibile
        {
            // Checks the license each time the property is read.
            get { return LicenseUtil.IsFeatureLicensed("ExternalRefCoupling"); }
        }
    }
}
