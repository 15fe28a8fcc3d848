namespace Xsa.Presentation.SweptSA
{
    using Keysight.XFramework.Presentation;
    using HP.ScopeSA.Data;
    using Keysight.XFramework.Common;
    using HP.ScopeSA.Presentation;
    using HP.ScopeSA.Presentation.Graph;
    using System.Windows;

    public class GateViewModel : ResultSetViewModelEx
    {
        #region Constructors

        public GateViewModel(IViewDataEx viewData, ValuesInfo info,
            IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(GateViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // The "[L]" text sets the layout of this result set.
            SetLayoutFromText("[L]");
        }

        #endregion
    }
}
