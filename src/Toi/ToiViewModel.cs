/*
 * Builds the view model tree for the TOI measurement. The constructor runs Initialize, which
 * creates one view data object and hands it, or one of its sections, to every child: the hardkey
 * panels, the meas bar, the block diagram and the result views. The order matters: the view data
 * must exist before any child is built, and the saved user view state is recalled only after every
 * child is attached. The save and recall overrides reuse the same view data, with a locator taken
 * from the child name they are given.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;

namespace Xsa.Presentation.Toi
{
    /// <summary>
    /// View model for the TOI (third-order intercept) measurement. It builds the hardkey panels,
    /// the measurement bar, the block diagram, and a result layout that puts the metrics above
    /// the trace.
    /// </summary>
    public class ToiViewModel : MeasurementViewModelBaseEx
    {
        public ToiViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // The exact-type check means Initialize runs from here only for this class itself. A
            // derived class does not get it called from this constructor.
            if (GetType() == typeof(ToiViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // The TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so this
            // sets 25 milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 25);
            // This must come first: the panels and results below read ViewData and its sections,
            // such as Frequency and Sweep, and would get nothing if it were not set yet.
            ViewData = new ToiViewData(Measurement, ServiceContext).GetInitialized();
            AddHardkeyPanels();
            AddChild(new ToiMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Shared), ServiceContext));
            AddChild(new ToiBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true));
            AddResults();
            // Runs last, so the recalled state can reach every child added above.
            RecallUserViewState();
        }

        private void AddResults()
        {
            var metricsModel = new ToiMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult"), ServiceContext);
            AddChild(metricsModel);

            // The trace uses the same parameter names as the amplitude panel, so its scale and
            // unit follow the Amplitude settings.
            var info = new ValuesInfo();
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("InputZ", "Impedance");
            var traceModel = new ToiTraceViewModel(ViewData, info, this, ViewLocator.CreateChild("TraceResult"), ServiceContext);
            AddChild(traceModel);

            // The set is named "Normal" twice, once in its locator and once in ResultSetName. The
            // list order sets which result comes first.
            var regularResultSet = new DualVerticalResultViewModel(ViewData, this, ViewLocator.CreateChild("Normal"), ServiceContext);
            regularResultSet.SetResults(new List<ResultViewModelEx> { metricsModel, traceModel });
            regularResultSet.ResultSetName = "Normal";
            AddResultView(regularResultSet);
        }

        private void AddHardkeyPanels()
        {
            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext));
            var info = new ValuesInfo();
            // Unlike the trace map written out in AddResults, the display panel's key map comes
            // from shared defaults.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, true, true);
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, info, this, ViewLocator.CreateChild("Display"), ServiceContext));
            AddChild(new ToiMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
            // The input/output panel takes the whole view data rather than one section of it.
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
        }

        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            // Save and recall pass the same flags (false, true), so the two screens stay matched.
            return new SaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new RecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }
    }
}
