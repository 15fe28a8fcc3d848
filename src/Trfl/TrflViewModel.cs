namespace Xsa.Presentation.Trfl
{
  using Keysight.XFramework.Presentation;
  using Agilent.SA.InstInterfaces;
  using Keysight.XFramework.Common;
  using Xsa.Presentation.SaveRecall;

  /// <summary>
  /// View Model class for Trfl measurement
  /// </summary>
  public class TrflViewModel : MeasurementViewModelBaseEx
  {
    // constructor
    public TrflViewModel(IMeasurementEx measurement,
      IViewModel parent, Locator locator, ServiceContext serviceContext) :
      base(measurement, parent, locator, serviceContext)
    {
      if (this.GetType() == typeof(TrflViewModel))
      {
        this.Initialize();
      }
    }

    protected void Initialize()
    {
      base.Initialize();
      // View data must be initialized before the panels are added, because every panel reads a
      // section of it.
      this.ViewData = new TrflViewData(this.Measurement, new ValuesInfo(), this.ServiceContext).GetInitialized();

      ValuesInfo info = new ValuesInfo();
      // The info object is passed in but not used by the panel builders.
      AddHardkeyPanels(info);
      AddMeasBar();
      AddResults();
    }

    private void AddHardkeyPanels(ValuesInfo info)
    {
      AddFrequencyPanel();
      AddAmplitudePanel();
      AddMeasSetupPanel();
      AddInputOutputPanel();
      AddSweepPanel();
      AddDisplayHardkeyPanel();
    }

    private void AddFrequencyPanel()
    {
      this.AddChild(new FrequencyHardkeyPanelViewModel(base.ViewData.Frequency, this,
        this.ViewLocator.CreateChild("Frequency"), this.ServiceContext));
    }

    private void AddAmplitudePanel()
    {
      var amptdViewModel = new MmrAmptdHardkeyPanelViewModel(base.ViewData.Amplitude, this,
        this.ViewLocator.CreateChild("Amplitude"), this.ServiceContext);
      this.AddChild(amptdViewModel);
    }

    private void AddMeasSetupPanel()
    {
      // instantiate a new VM for this panel, and add it to the view model's list of panels
      this.AddChild(new TrflMeasSetupHardkeyPanelViewModel(base.ViewData.MeasSetup, this, 
        this.ViewLocator.CreateChild("MeasSetup"), this.ServiceContext));
    }

    private void AddInputOutputPanel()
    {
      // instantiate a new VM for this panel, and add it to the view model's list of panels
      this.AddChild(new InputOutputHardkeyPanelViewModel(base.ViewData, this,
        this.ViewLocator.CreateChild("InputOutput"), this.ServiceContext));
    }

    protected void AddSweepPanel()
    {
      // instantiate a new VM for this panel, and add it to the view model's list of panels
      this.AddChild(new SweepHardkeyPanelViewModel(base.ViewData.Sweep, this,
        this.ViewLocator.CreateChild("Sweep"), this.ServiceContext));
    }

    protected void AddDisplayHardkeyPanel()
    {
      // first instantiate view model for common sub vm pages of the panel
      const bool enableModalPage = true;  
      var valuesInfo = new ValuesInfo();
      // charts and graticule removed
      bool supportCharts = false;
      DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valuesInfo, enableModalPage, supportCharts);

      var viewModel = new MmrMeasDisplayPanelViewModel(this.ViewData.Display, this, 
        this.ViewLocator.CreateChild("MeasDisplay"), this.ServiceContext);

      // add the new view model to the list of the hardkey panel's sub vms
      valuesInfo.ViewModels.Add("MeasDisplayVM", viewModel);

      // instantiate a new VM for the hardkey panel, and add it to the view model's list of panels
      this.AddChild(new DisplayHardkeyPanelViewModel(
        this.ViewData.Display, valuesInfo, this, this.ViewLocator.CreateChild("Display"), this.ServiceContext));
    }

    private ValuesInfo CreateValuesInfo()
    {
      return new ValuesInfo();
    }

    protected void AddMeasBar()
    {
      this.AddChild(new TrflMeasBarViewModel(this.ViewData, this,
        this.ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.CreateUniqueFromParent), this.ServiceContext));
    }

    private void AddResults()
    {
      var valuesInfo = CreateValuesInfo();
      var tunedRfLevelResult = new TrflResultViewModel(this.ViewData, this,
       this.ViewLocator.CreateChild("ResultSummary"), this.ServiceContext);
      this.AddChild(tunedRfLevelResult);
      var metricsResult = new TrflMetricsViewModel(this.ViewData, this,
        this.ViewLocator.CreateChild("MetricsResult"), this.ServiceContext);
      this.AddChild(metricsResult);
      var results = new DualHorizontalResultViewModel(
        this.ViewData, this, this.ViewLocator.CreateChild("Normal"), this.ServiceContext);
      results.SetName("Normal");
      // The two results share a 3-by-2 layout. The tuned RF level result comes first, then the
      // metrics.
      results.SetSize(3, 2);
      results.SetResults(new System.Collections.Generic.List<ResultViewModelEx> { tunedRfLevelResult, metricsResult });
      this.AddResultView(results);
    }

    protected override SaveViewModel CreateSaveViewModel(string childName)
    {
      return new TrflSaveViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), this.ServiceContext);
    }

    protected override Xsa.Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
    {
      return new TrflRecallViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), this.ServiceContext);
    }    
  }

}
