/*
 * Top-level view model for the frequency-counter measurement. Initialize builds and initializes
 * FreqCounterViewData first, because every hardkey panel, result view and the measurement bar is
 * constructed from its sub-properties (MeasSetup, Sweep, Display, Amplitude, InputOutput). Each
 * child is attached with AddChild under its own child locator token, and the result summary and
 * settings views are grouped into one dual-horizontal result view named Normal.
 */
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.FreqCounter
{
    public class FreqCounterViewModel : MeasurementViewModelBaseEx
    {
        public FreqCounterViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            // Initialize runs only when this exact type is constructed; a derived type must call
            // it itself.
            if (GetType() == typeof(FreqCounterViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            // Must precede the panel, result and measurement-bar helpers, which all dereference
            // ViewData.
            ViewData = new FreqCounterViewData(Measurement, new ValuesInfo(), ServiceContext).GetInitialized();
            ValuesInfo info = new ValuesInfo();
            AddHardkeyPanels(info);
            AddResults();
            AddMeasBar();
        }

        private void AddHardkeyPanels(ValuesInfo info)
        {
            AddFrequencyPanel();
            AddMeasSetupPanel();
            AddInputOutputPanel();
            AddSweepPanel();
            AddDisplayHardkeyPanel();
            AddAmplitudePanel();
        }

        private void AddFrequencyPanel()
        {
            // Frequency gets a BlankHardkeyPanelViewModel carrying only the Frequency label.
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this,
                ViewLocator.CreateChild("Frequency"), ServiceContext, () => SoftpanelResources.Methods.Frequency()));
        }

        private void AddMeasSetupPanel()
        {
            AddChild(new FreqCounterMeasSetupHardkeyPanelViewModel(
                vdata: ViewData.MeasSetup,
                parent: this,
                viewLocator: ViewLocator.CreateChild("MeasSetup"),
                serviceContext: ServiceContext));
        }

        private void AddInputOutputPanel()
        {
            // Receives the whole ViewData rather than one sub-property, unlike the other panels.
            AddChild(new InputOutputHardkeyPanelViewModel(
                ViewData,
                this,
                ViewLocator.CreateChild("InputOutput"),
                ServiceContext));
        }

        protected void AddSweepPanel()
        {
            AddChild(new SweepHardkeyPanelViewModel(
                ViewData.Sweep,
                this,
                ViewLocator.CreateChild("Sweep"),
                ServiceContext));
        }

        protected void AddDisplayHardkeyPanel()
        {
            ValuesInfo info = new ValuesInfo();
            // Starts the display panel's ValuesInfo from the shared default key map, then
            // registers the measurement-display row under MeasDisplayVM and passes it to
            // DisplayHardkeyPanelViewModel through info.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, true, false);
            SettingsPanelViewModelEx row = new MmrMeasDisplayPanelViewModel(ViewData.Display, this,
                ViewLocator.CreateChild("MeasDisplay"), ServiceContext);
            info.ViewModels.Add("MeasDisplayVM", row);
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, info, this,
                ViewLocator.CreateChild("Display"), ServiceContext));
        }

        private void AddAmplitudePanel()
        {
            AddChild(new MmrAmptdHardkeyPanelViewModel(
                ViewData.Amplitude,
                this,
                ViewLocator.CreateChild("Amplitude"),
                ServiceContext));
        }

        protected void AddMeasBar()
        {
            AddChild(new FreqCounterMeasBarViewModel(
                viewData: ViewData,
                parent: this,
                viewLocator: ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.UniqueInstance),
                servicecontext: ServiceContext));
        }

        private ValuesInfo CreateValuesInfo()
        {
            return new ValuesInfo();
        }

        private void AddResults()
        {
            ValuesInfo info = CreateValuesInfo();
            var fcrrvm = new FreqCounterResultViewModel(ViewData,
                this,
                ViewLocator.CreateChild("ResultSummary"),
                ServiceContext);
            AddChild(fcrrvm);
            // InputOutput is cast through object to InputOutputViewData to reach FreqRef; the cast
            // throws if the stored object is of another type.
            var fcsvm = new FreqCounterSettingsViewModel(((InputOutputViewData)(object)ViewData.InputOutput).FreqRef,
                this,
                ViewLocator.CreateChild("Settings"),
                ServiceContext);
            AddChild(fcsvm);

            DualHorizontalResultViewModel r = new DualHorizontalResultViewModel(
                ViewData,
                this,
                ViewLocator.CreateChild("Normal"),
                ServiceContext);
            r.SetName("Normal");
            // Sized 3 by 2 and filled with the summary and settings views in that order, then
            // registered as a result view.
            r.SetSize(3, 2);
            r.SetResults(new List<ResultViewModelEx>{ fcrrvm, fcsvm });
            AddResultView(r);
        }
    }
}
