/*
 * View model for the noise figure amplitude Y scale view, tied to NfigAmplitudeYScaleView through
 * the View attribute; it adds no behaviour beyond the base class initialization.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [View(typeof(NfigAmplitudeYScaleView))]
    internal class NfigAmplitudeYScaleViewModel : AmplitudeYScaleViewModel
    {
        #region Constructors

        public NfigAmplitudeYScaleViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
        {
			// Initialization runs here only when the object is exactly this type, so this
			// constructor does not initialize a derived class.
			if(this.GetType() == typeof(NfigAmplitudeYScaleViewModel))
			{
				Initialize(viewData);
			}
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initialize this object and all child objects.
        /// </summary>
		protected void Initialize(IViewDataEx viewData)
        {
			base.Initialize(viewData);
        }
        #endregion
    }
}
