/*
 * Builds the settings panel of the digital demodulation Meas Setup by adding every value of its
 * view data by name. It initializes only when constructed as exactly this type. A static flag can
 * stop construction before the summary table step.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;
using Xsa.Presentation.FreqCounter;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(MeasSetupSettingsPanelView))]
    public class MeasSetupSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        private static bool _suppressAddChildCalls;

        /// <summary>
        /// Static, so it applies to every instance built while it is set.
        /// </summary>
        public static bool SuppressAddChildCalls
        {
            get { return _suppressAddChildCalls; }
            set { _suppressAddChildCalls = value; }
        }

        public MeasSetupSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // This is derived class, so caller does not initialize base class.
            if (GetType() == typeof(MeasSetupSettingsPanelViewModel))
            {
                Initialize();
            }
            // This runs before the suppress check, so the named values are added in every case.
            ValueUtils.AddValuesByName(this, ViewData);

            if (SuppressAddChildCalls)
                return;

            AddMeasSetupSummaryTable();
        }

        private void AddMeasSetupSummaryTable()
        {
        }
    }
}
