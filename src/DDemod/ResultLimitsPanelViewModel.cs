/*
 * Settings panel for result limits. After the shared setup it adds the values named in the view
 * data and has no extra entries of its own.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(ResultLimitsPanelView))]
    public class ResultLimitsPanelViewModel : SettingsPanelViewModelEx
    {
        public static bool SuppressAddChildCalls { get; set; } = false;

        public ResultLimitsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(ResultLimitsPanelViewModel))
            {   // Cannot use typeof(this) bacause this is virtual method due to constructor.!!!
                Initialize();
            }

            // Values are added after Initialize, which runs only when this exact type is
            // constructed.
            ValueUtils.AddValuesByName(this, viewData);
        }
    }
}
