/*
 * Builds the source settings panel. After base setup and binding values from the view data, it
 * creates three child dialog view models: source setup table, select source and show source. Each
 * one is registered as a child and exposed through an action value whose label comes from the
 * resources and whose action opens that dialog through the navigation service. The constructor
 * runs Initialize only when the object is exactly this type.
 */
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
namespace Xsa.Presentation
{
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;

/// <summary>
/// Source Setup
/// </summary>
[View(typeof(SourcePanelView))]
public class SourcePanelViewModel : SettingsPanelViewModelEx
{
    #region Initialization
    public SourcePanelViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
        : base(viewData, parent, viewLocator, serviceContext)
    {
        // The exact-type check keeps a subclass from running this setup from the base constructor,
        // so a subclass can run its own hiding Initialize from its own constructor instead.
        if (this.GetType() == typeof(SourcePanelViewModel))
            Initialize();
    }

    /// <summary>
    /// Declared with new, so it hides rather than overrides the base method; it calls the base
    /// version first and then adds its values and children.
    /// </summary>
    protected new void Initialize()
    {
        base.Initialize();
        ValueUtils.AddValuesByName(this, this.ViewData);
        var _sourceSetupTable = new SourceSetupTableModel(this.ViewData, this, this.ViewLocator.CreateChild("SourceSetupTable"), this.ServiceContext);
        this.AddChild(_sourceSetupTable);
        // Source Setup Table
        {
            var actionValue = new ActionValue("SourceSetupTableAction");
            actionValue.LabelFunc = SoftpanelResources.Methods.SourceSetupTable;
            // The lambda captures the dialog created above, so every invocation reopens that same
            // instance rather than building a new one.
            actionValue.Action = () => this.NavigationService.OpenDialog(_sourceSetupTable);
            this.AddValue(actionValue);
        }

        var _selectSource = new SelectSourceDialogViewModel(this.ViewData, this, this.ViewLocator.CreateChild("SelectSource"), this.ServiceContext);
        this.AddChild(_selectSource);
        // Select Source
        {
            var actionValue = new ActionValue("SelectSourceAction");
            actionValue.LabelFunc = SoftpanelResources.Methods.SelectSource;
            // Same pattern as the table action: the captured select-source dialog is reused on
            // each open.
            actionValue.Action = () => this.NavigationService.OpenDialog(_selectSource);
            this.AddValue(actionValue);
        }

        var _showSource = new ShowSourceDialogViewModel(this.ViewData, this, this.ViewLocator.CreateChild("ShowSource"), this.ServiceContext);
        this.AddChild(_showSource);
        // Show Source
        {
            var actionValue = new ActionValue("ShowSourceAction");
            actionValue.LabelFunc = SoftpanelResources.Methods.ShowSource;
            actionValue.Action = () => this.NavigationService.OpenDialog(_showSource);
            this.AddValue(actionValue);
        }
    }

    protected override void Activated(object view)
    {
        base.Activated(view);
    }
    #endregion
}
}
