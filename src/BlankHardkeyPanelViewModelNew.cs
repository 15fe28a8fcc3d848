/*
 * View model for an empty hardkey panel, shown with BlankPanelView through the View attribute. The
 * constructor passes null as the first base argument, optionally replaces the panel name getter,
 * and calls Initialize last, after the name is set.
 */
using System;

using Agilent.SA.InstInterfaces;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    [View(typeof(BlankPanelView))]
    internal sealed class BlankHardkeyPanelViewModelNew : HardkeyPanelViewModelEx
    {
#pragma warning disable SA0038 // Virtual function call from constructor

        public BlankHardkeyPanelViewModelNew(IViewModel parent,
                            Locator viewLocator,
                            ServiceContext serviceContext,
                            Func<string> nameFunc) 
            : base(null, parent, viewLocator, serviceContext)
        {
            // A null nameFunc leaves the Name getter from the base class unchanged.
            if (nameFunc != null)
            {
                Name.GetFunction = nameFunc;
            }

            Initialize();
        }
#pragma warning restore SA0038 // Virtual function call from constructor
    }
}
