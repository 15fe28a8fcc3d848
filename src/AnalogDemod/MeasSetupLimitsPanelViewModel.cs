/*
 * Builds the Limits settings panel for analog demodulation. Its own Initialize overload takes the
 * view data. It runs the parameterless base initialization first, then creates an empty list for
 * limit view models, reads the size of the boolean array parameter "LimitDisplay", adds one value
 * per named entry in the view data, and sets the panel label.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.AnalogDemod
{
    [View(typeof(MeasSetupLimitsPanelView))]
    internal class MeasSetupLimitsPanelViewModel : SettingsPanelViewModelEx
    {
        public List<IViewModel> LimitPropertiesViewModels { get; private set; }

        public MeasSetupLimitsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialization runs here only when the object is exactly this class; a subclass has
            // to call Initialize(viewData) itself.
            if (GetType() == typeof(MeasSetupLimitsPanelViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            // The base internals have to exist before values can be added to this panel.
            Initialize();

            LimitPropertiesViewModels = new List<IViewModel>();
            // The size is read from the array parameter named "LimitDisplay" in the measurement
            // data.
            int limitCount = (Data.SafeGet<IBooleanParameterArray>("LimitDisplay")).Size;

            ValueUtils.AddValuesByName(this, viewData);
            LimitViewData devViewData = viewData as LimitViewData;

            Name.GetFunction = () => { return SoftpanelResources.Limits; };
		}
	}
}
