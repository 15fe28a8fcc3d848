/*
 * Dialog page view model for the source setup table. Its initialization binds values from the view
 * data and sets the page name through a function, so the resource title is read each time the name
 * is requested.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;

[View(typeof(SourceSetupTable))]
internal class SourceSetupTableModel : DialogPageViewModelEx
{
    #region Initialization
    public SourceSetupTableModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
        : base(viewData, parent, viewLocator, serviceContext)
    {
        if (this.GetType() == typeof(SourceSetupTableModel))
            Initialize();
    }

    protected new void Initialize()
    {
        base.Initialize();
        ValueUtils.AddValuesByName(this, this.ViewData);
        this.Name.GetFunction = () => SoftpanelResources.SourceSetupTableTitle;
    }
    #endregion
}
}
