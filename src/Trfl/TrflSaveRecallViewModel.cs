using Agilent.SA.Vsa;
namespace Xsa.Presentation.Trfl
{
  using Keysight.XFramework.Common;
  using Keysight.XFramework.Presentation;
  using Xsa.Presentation.SaveRecall;

  /// <summary>
  /// Trfl Save View Model
  /// </summary>
  public class TrflSaveViewModel : SaveViewModel
  {
    // constructor
    public TrflSaveViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
      base(model, parent, viewLocator, serviceContext, false, false)
    {
      // The base is called with two false flags. The exact-type check lets a subclass initialize
      // itself, but the cal-factor child is added whatever the type.
      if (this.GetType() == typeof(TrflSaveViewModel))
      {
        this.Initialize();
      }

      // Runs after Initialize so the cal-factor table is added after the standard save children.
      AddCalFactorViewModel();
    }

    protected void AddCalFactorViewModel()
    {
      // instantiate a new corrections sub vm
      var calFactorTable = new SaveRecallCalFactorViewModel(this.Model as IViewDataEx,
        this, this.ViewLocator.CreateChild("CalFactor"), this.ServiceContext, true);

      // add it to the list of childeren
      this.AddChild(calFactorTable);
    }
  }

  /// <summary>
  /// Trfl Recall View Model
  /// </summary>
  public class TrflRecallViewModel : RecallViewModel
  {
    // constructor
    public TrflRecallViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
      base(model, parent, viewLocator, serviceContext, false, false)
    {
      // This mirrors the save view model, so both dialogs carry the cal-factor table.
      if (this.GetType() == typeof(TrflRecallViewModel))
      {
        this.Initialize();
      }

      AddCalFactorViewModel();
    }

    protected void AddCalFactorViewModel()
    {
      // instantiate a new corrections sub vm
      var calFactorTable = new SaveRecallCalFactorViewModel(this.Model as IViewDataEx,
        this, this.ViewLocator.CreateChild("CalFactor"), this.ServiceContext, false);

      // add it to the list of childeren
      this.AddChild(calFactorTable);
    }
  }
}
