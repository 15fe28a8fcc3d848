/*
 * Assembles the screen for one measurement. The constructor first creates its view data with a
 * UsingExtGainBtsMs flag. It then hooks the measurement-setup "Dialog" action to a parameter set
 * dialog, adds a metrics view wrapping a blank result, a measurement bar, the hardkey panels and a
 * block diagram, and restores saved view state. The dialog is built only on first open. Save and
 * recall both use MSR-specific view models over the same view data.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MsrCevm
{
    public sealed class MsrCevmViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// The factory runs once, so the dialog is built and added as a child only on its first
        /// opening and then reused.
        /// </summary>
        private Lazy<IViewModel> _parameterSetDialog;

        public MsrCevmViewModel(
            IMeasurementEx measurement,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Runs before ViewData is assigned, so base initialization cannot depend on this
            // view's data.
            Initialize();

            var initialData = new ValuesInfo();
            initialData.MiscItems.Add("UsingExtGainBtsMs", true);
            // Every child created below reads ViewData, so the view data must be assigned before
            // any of them.
            ViewData = new MsrCevmViewData(measurement, initialData, serviceContext).GetInitialized();

            // The action reads _parameterSetDialog only when invoked, and the Lazy is assigned at
            // the end of this constructor.
            ViewData.MeasSetup["Dialog"].As<ActionValue>().Action = ShowParameterSetDialog;

            AddResults();
            AddMeasBar();
            AddHardkeyPanels();
            AddBlockDiagram();

            // Runs after all results and panels have been added as children.
            RecallUserViewState();

            // The factory captures ViewData.MeasSetup, so the dialog edits the same setup data
            // that the MeasSetup hardkey panel uses.
            _parameterSetDialog = new Lazy<IViewModel>(() =>
            {
                var dialog = new MsrParameterSetDialogViewModel(
                    ViewData.MeasSetup,
                    this,
                    ViewLocator.CreateChild("ConfigurationDialog"));
                AddChild(dialog);
                return dialog;
            });
        }

        private void AddResults()
        {
            // The blank result is the only result in the metrics container, and the container is
            // the only result view added.
            var blank = new BlankResultViewModel((IViewDataEx)ViewData, this, ViewLocator.CreateChild("BlankResult"), ServiceContext);
            var metrics = new SingleResultMetricsViewModel(ViewData, this, ViewLocator.CreateChild("Blank"), ServiceContext);
            metrics.SetName("Result Metrics");
            metrics.SetResults(new List<ResultViewModelEx> { blank });

            AddResultView(metrics);
        }

        private void AddMeasBar()
        {
            AddChild(new MeasBarViewModelStandard(ViewData, this, ViewLocator.CreateChild("MeasBar"), ServiceContext));
        }

        private void AddHardkeyPanels()
        {
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
            // Bandwidth, Marker and Trace get blank panels labelled from resources, not functional
            // panels.
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext, SoftpanelResources.Methods.BandWidth));

            var keyMap = new ValuesInfo();
            // Fills a fresh key map with the display defaults before the Display panel is built
            // from it.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(keyMap, false, true);

            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, keyMap, this, ViewLocator.CreateChild("Display"), ServiceContext));
            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker"), ServiceContext, SoftpanelResources.Methods.Marker));
            AddChild(new PeakSearchHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("PeakSearch"), ServiceContext));
            AddChild(new MsrCevmMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Trace"), ServiceContext, SoftpanelResources.Methods.Trace));
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
        }

        private void AddBlockDiagram()
        {
            AddChild(new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true));
        }

        private void ShowParameterSetDialog()
        {
            NavigationService.OpenDialog(_parameterSetDialog.Value);
        }

        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            // childName is ignored, and each call returns a new view model over the shared
            // ViewData.
            return new MsrSaveViewModel(ViewData, this);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new MsrRecallViewModel(ViewData, this, false);
        }
    }
}
