/*
 * Top-level Amplitude hardkey panel that builds two child panels from the sub-view data of an
 * MmrAmptdViewData model: the attenuation settings panel and the amplitude signal path panel, each
 * with its own child locator.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Each = Keysight.XFramework.Collections.Enumerable;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    internal class MmrAmptdHardkeyPanelViewModel : HardkeyPanelViewModel
    {
        #region Constructors

        public MmrAmptdHardkeyPanelViewModel(IViewDataEx vd, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vd, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof (MmrAmptdHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The model must be an MmrAmptdViewData, because any other type makes the cast throw
        /// InvalidCastException. Children are added attenuation first, then signal path.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Amplitude;    // for dynamic language update
            // add volumes
            MmrAmptdViewData data = (MmrAmptdViewData) Model;
            AddChild(new MmrAmptdAttenPanelViewModel(data.Atten, this, ViewLocator.CreateChild("Atten"), ServiceContext));
            AddChild(new AmplitudeSignalPathViewModel(data.SignalPath, this, ViewLocator.CreateChild("Signal Path"), ServiceContext));
        }

        #endregion // Constructors
    }
}
