/*
 * Trace-detector settings panel for one trace number whose displayed name is the Math resource
 * string.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	[View(typeof(MathPanelView))]
	public class MathPanelViewModel : TraceDetectorViewModelBase
	{
		public MathPanelViewModel(IViewDataEx viewData, int traceNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, traceNumber, parent, viewLocator, serviceContext)
		{
            // Initialize runs before the values are added by name, so the Name function is in
            // place first.
            if (this.GetType() == typeof(MathPanelViewModel))
                Initialize();

            ValueUtils.AddValuesByName(this, viewData);
        }

        protected void Initialize()
        {
            base.Initialize();

            // The function is evaluated whenever Name is read, so the resource text is looked up
            // at read time.
            this.Name.GetFunction = () => SoftpanelResources.Math;
        }
	}
}
