/*
 * Hosts the SEM configuration dialog. The constructor stores the view data and adds offset
 * bandwidth, offset sweep and offset limit tabs, plus three matching inner-offset tabs when
 * innerOffsetSupported is true. FindInstance walks up the view-model tree to locate an object of a
 * requested type. SemSettingsPanelViewModel uses FindInstance to find this dialog, which is
 * closeable.
 */
using Agilent.SA.Application.ResourceCatalog;

using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    internal class SemConfigurationDialogViewModel : DialogViewModel
    {
		private IViewDataEx ViewData { get; set; }

        /// <summary>
        /// The base receives null view data, so the tabs get viewData through the ViewData
        /// property; that property is assigned before any child is built.
        /// </summary>
        public SemConfigurationDialogViewModel(IViewDataEx viewData, ValuesInfo valuesInfo, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool innerOffsetSupported = false, bool rfbwOffsetFreqTypeSupported = false)
            : base(null, parent, viewLocator, serviceContext)
        {
            ViewData = viewData;

            if (GetType() == typeof(SemConfigurationDialogViewModel))
            {
                Initialize();
            }

            // rfbwOffsetFreqTypeSupported goes only to the outer bandwidth and sweep tabs. Each
            // tab gets its own child locator.
            AddChild(new SemOffsetBWTabViewModel(ViewData, valuesInfo, this, viewLocator.CreateChild("OffsetBandwidth"), serviceContext, rfbwOffsetFreqTypeSupported));
            AddChild(new SemOffsetSweepTabViewModel(ViewData, valuesInfo, this, viewLocator.CreateChild("OffsetSweep"), serviceContext, rfbwOffsetFreqTypeSupported));
            AddChild(new SemLimitTabViewModel(ViewData, valuesInfo, this, viewLocator.CreateChild("OffsetLimits"), serviceContext));
            if (innerOffsetSupported)
            {
                AddChild(new SemInnerOffsetBWTabViewModel(ViewData, valuesInfo, this, viewLocator.CreateChild("InnerOffsetBandwidth"), serviceContext));
                AddChild(new SemInnerOffsetSweepTabViewModel(ViewData, valuesInfo, this, viewLocator.CreateChild("InnerOffsetSweep"), serviceContext));
                AddChild(new SemInnerOffsetLimitTabViewModel(ViewData, valuesInfo, this, viewLocator.CreateChild("InnerOffsetLimits"), serviceContext));
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = () => SoftpanelResources.Configuration;
        }

        /// <summary>
        /// Moving outward, checks each ancestor first and then that ancestor's direct children. The
        /// starting node itself is never examined, and its own children are checked only as the
        /// parent's children. Returns null when no ancestor or ancestor child matches.
        /// </summary>
        internal static T FindInstance<T>(IViewModel currentVM) where T : class
        {
            for (var control = currentVM.Parent; control != null; control = control.Parent)
            {
                var instance = control as T;
                if (instance != null)
                {
                    return instance;
                }
                foreach (var childViewModel in control.ChildViewModels)
                {
                    instance = childViewModel as T;
                    if (instance != null)
                    {
                        return instance;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reports Closeable for every instance.
        /// </summary>
        public override DialogKind Kind
        {
            get { return DialogKind.Closeable; }
        }
    }
}
