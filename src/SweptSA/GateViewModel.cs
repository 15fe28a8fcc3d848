/*
 * Builds the Gate result set view model and, when it is constructed as exactly this type,
 * initializes it with the layout text "[L]".
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.SweptSA
{
    using Keysight.XFramework.Presentation;
    using Keysight.XFramework.Common;
    using System.Windows;

    public class GateViewModel : ResultSetViewModelEx
    {
        #region Constructors

        public GateViewModel(IViewDataEx viewData, ValuesInfo info,
            IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Subclasses skip this call and must initialize themselves.
            if (GetType() == typeof(GateViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            SetLayoutFromText("[L]");
        }

        #endregion
    }
}
