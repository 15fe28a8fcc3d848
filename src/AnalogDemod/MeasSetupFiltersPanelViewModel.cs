/*
 * Builds the Filters settings panel for analog demodulation from the measurement-setup view data
 * that its parent passes in. The constructor runs the inherited initialization, gives the panel
 * its label, and then creates one displayed value for each named value in the view data. It also
 * holds a static flag that is shared by every instance.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    [View(typeof(MeasSetupFiltersPanelView))]
    public class MeasSetupFiltersPanelViewModel : SettingsPanelViewModelEx
    {
        public MeasSetupFiltersPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The base initialization runs here only when the object is exactly this class, so a
            // subclass can run its own initialization after its own constructor.
            if (GetType() == typeof(MeasSetupFiltersPanelViewModel))
                Initialize();


            // The label is given as a function rather than a fixed string.
            Name.GetFunction = () => { return SoftpanelResources.Filters; };

            ValueUtils.AddValuesByName(this, viewData);
		}

        /// <summary>
        /// Being static, this flag is shared by every instance of this panel.
        /// </summary>
        private static bool _suppressAddChildCalls;
        public static bool SuppressAddChildCalls
        {
            get
            {
                    return _suppressAddChildCalls;
            }
            set
            {
                    _suppressAddChildCalls = value;
            }
        }
	}
}
