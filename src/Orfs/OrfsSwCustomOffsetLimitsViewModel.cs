/*
 * Switching variant of the custom offset and limit page. Its constructor runs this class's
 * Initialize, which imports the measurement's values, sets the switching title, and adds the
 * shared table built in non-modulation mode.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    [View(typeof(OrfsCustomOffsetLimitsView))]
    internal class OrfsSwCustomOffsetLimitsViewModel : OrfsCustomOffsetLimitsViewModel
    {
        #region CTOR
        public OrfsSwCustomOffsetLimitsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(OrfsSwCustomOffsetLimitsViewModel))
            {
                Initialize();
            }
        }
        #endregion CTOR
        #region Values

        public LocalDataTable OrfsCustomOffsetAndLimits
        {
            // The key matches the name passed to CreateDataTable below, so this returns that
            // table.
            get { return (LocalDataTable)Values["OrfsSwCustomOffsetAndLimits"]; }
        }
        #endregion Values

        #region helper functions
        protected void Initialize()
        {
            // The base setup runs first, and then the values are imported by name. The table is
            // added last.
            base.Initialize();

            // automatically import all the parameters and graph data that don't already have an explicitly defined
            //view value, but are defined in the measurement
            ValueUtils.AddValuesByName(this, ViewData);

            Name.GetFunction = SoftpanelResources.Methods.OrfsSwitchingCustomOffsetAndLimits;
            // Passing false binds every column to the CustomTrans… array parameters.
            var table = CreateDataTable("OrfsSwCustomOffsetAndLimits", false);
            AddValue(table);
        }
        #endregion helper functions
    }
}
