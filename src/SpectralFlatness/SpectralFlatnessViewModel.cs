/*
 * Sets up the spectral flatness measurement screen. The constructor runs Initialize, which creates
 * the view data and then builds every child from it: the hardkey panels, the meas bar, and the
 * metrics and trace results gathered into one result set named "Normal". The saved user view state
 * is recalled last. The save and recall pages are created through overrides that the base class
 * calls with a child name.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;

namespace Xsa.Presentation.SpectralFlatness
{
    /// <summary>
    /// View model for the spectral flatness measurement. It builds the hardkey panels, the
    /// measurement bar, and a result layout that puts the metrics above the trace.
    /// </summary>
    public class SpectralFlatnessViewModel : MeasurementViewModelBaseEx
    {
        public SpectralFlatnessViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Initialize runs only for this exact type, so a derived class can run it once its own
            // constructor work is done.
            if (GetType() == typeof(SpectralFlatnessViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // TimeSpan(days, hours, minutes, seconds, milliseconds) makes this 25 milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 25);
            // The view data initializes itself in its constructor. It must exist before any panel
            // is added, because every panel is built from it or one of its parts.
            ViewData = new SpectralFlatnessViewData(Measurement, new ValuesInfo(), ServiceContext);
            AddHardkeyPanels();
            AddChild(new MeasBarViewModelStandard(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Shared), ServiceContext));
            AddResults();
            // This runs after every child and the result set have been added, so the recalled
            // state applies to views that already exist.
            RecallUserViewState();
        }

        private void AddResults()
        {
            // The same two result instances are added as children and also placed in the result
            // set, so both share one view model each.
            var metricsModel = new MetricsResultViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult"), ServiceContext);
            AddChild(metricsModel);
            var traceModel = new TraceResultViewModel(ViewData, this, ViewLocator.CreateChild("TraceResult"), ServiceContext);
            AddChild(traceModel);

            var regularResultSet = new DualVerticalResultViewModel(ViewData, this, ViewLocator.CreateChild("Normal"), ServiceContext);
            // The list order sets the layout order: metrics first, then the trace.
            regularResultSet.SetResults(new List<ResultViewModelEx> { metricsModel, traceModel });
            regularResultSet.ResultSetName = "Normal";
            AddResultView(regularResultSet);
        }

        private void AddHardkeyPanels()
        {
            // Each hardkey panel takes its own section of ViewData, except Input/Output, which
            // takes the whole view data.
            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext));

            // The display panel finds the meas display view model, which holds the limit line
            // switch, under the "MeasDisplayVM" key.
            var info = new ValuesInfo();
            // The info object goes to the display panel's constructor, so its key map and view
            // model entry are filled first.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, true, true);
            var measDisplayVM = new SpectralFlatnessMeasDisplayViewModel(ViewData.Display, this, ViewLocator.CreateChild("MeasDisplay"), ServiceContext);
            info.ViewModels.Add("MeasDisplayVM", measDisplayVM);
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, info, this, ViewLocator.CreateChild("Display"), ServiceContext));

            AddChild(new SpectralFlatnessMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
        }

        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            // Save and recall pages are built on the same ViewData, each under a child locator
            // named by the caller, with the same pair of flags.
            return new SaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new RecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }
    }
}
