/*
 * Builds the top-level view model for the LTE-Advanced CEVM measurement. The constructor creates
 * the measurement's view data first, because every later step reads this.ViewData. It then adds
 * four result windows, the measurement bar, one panel per hardkey and a block-diagram selector.
 * Each result window pairs a result view model, added as a child, with a
 * SingleResultMetricsViewModel wrapper that is registered through AddResultView. Recall uses an
 * LTE-specific recall view model.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Application.ResourceCatalog;

// ReSharper disable once CheckNamespace
namespace Xsa.Presentation.LteAdvCevm
{
    /// <summary>
    /// Each child is created with a locator made from this view model's ViewLocator plus a fixed
    /// child name, so renaming a child name changes where that child is located.
    /// </summary>
    public class LteCevmViewModel : MeasurementViewModelBaseEx
    {
        public LteCevmViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
        : base(measurement, parent, locator, serviceContext)
        {
            // Initialize runs before ViewData is assigned, so anything it does cannot rely on the
            // view data built below.
            this.Initialize();
            var valuesInfo = new ValuesInfo();
            // The "UsingExtGainBtsMs" flag travels to LteAdvCevmViewData through valuesInfo, which
            // passes it to its base class.
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true);
            this.ViewData = new LteAdvCevmViewData(this.Measurement, valuesInfo, this.ServiceContext);
            // The refresh interval is 25 ms, so a refresh can run about 40 times a second.
            this.Interval = TimeSpan.FromMilliseconds(25);
            // The order matters only in that all four Add calls need ViewData set; among them,
            // AddHardkeyPanels must stay after any child whose view state it restores.
            AddResults();
            AddMeasBar();
            AddHardkeyPanels();
            AddBlockDiagram();
        }

        private void AddBlockDiagram()
        {
            // The block diagram is built with its trace block turned on.
            AddChild(new IQBlockDiagramSelector(this.ViewData, this, this.ViewLocator.CreateChild("BlockDiagram"), this.ServiceContext, enableTraceBlock: true), true);
        }

        /// <summary>
        /// Panels with nothing to show for this measurement (Bandwidth, Marker, Trace) use
        /// BlankHardkeyPanelViewModel with a label method from SoftpanelResources.
        /// </summary>
        private void AddHardkeyPanels()
        {
            AddChild(new AmplitudeHardkeyPanelViewModel(this.ViewData.Amplitude, this,
                ViewLocator.CreateChild("Amplitude"), this.ServiceContext), true);
            AddChild(new BlankHardkeyPanelViewModel(this.Measurement, this, this.ViewLocator.CreateChild("Bandwidth"), this.ServiceContext, SoftpanelResources.Methods.BandWidth), true);
            var valuesInfo = new ValuesInfo();
            // The default display key map is built first, and then the measurement display view
            // model is added under "MeasDisplayVM" so the Display panel can find it.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valuesInfo, false, true);
            valuesInfo.ViewModels.Add("MeasDisplayVM", new SamMeasDisplayViewModel(this.ViewData.Display, this));
            AddChild(new DisplayHardkeyPanelViewModel(this.ViewData.Display, valuesInfo, this, this.ViewLocator.CreateChild("Display"), this.ServiceContext), true);
            AddChild(new FrequencyHardkeyPanelViewModel(this.ViewData.Frequency, this, this.ViewLocator.CreateChild("Frequency"), this.ServiceContext), true);
            AddChild(new InputOutputHardkeyPanelViewModel(this.ViewData, this, this.ViewLocator.CreateChild("InputOutput"), this.ServiceContext), true);
            AddChild(new BlankHardkeyPanelViewModel(this.Measurement, this, this.ViewLocator.CreateChild("Marker"), this.ServiceContext, SoftpanelResources.Methods.Marker), true);
            // Meas Setup uses the CEVM-specific panel view model, fed by the MeasSetup view data,
            // which merges several LTE view-data pieces.
            AddChild(new CevmMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup"), this.ServiceContext), true);
            AddChild(new SweepHardkeyPanelViewModel(this.ViewData.Sweep, this, this.ViewLocator.CreateChild("Sweep"), this.ServiceContext), true);
            AddChild(new BlankHardkeyPanelViewModel(this.Measurement, this, this.ViewLocator.CreateChild("Trace"), this.ServiceContext, SoftpanelResources.Methods.Trace), true);
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this,
                ViewLocator.CreateChild("Trigger"), ServiceContext), true);
            AddChild(new PeakSearchHardkeyPanelViewModel(this.Measurement, this, this.ViewLocator.CreateChild("PeakSearch"), this.ServiceContext, null), true);
            // Saved user view state is restored only after every hardkey panel has been added, so
            // the restore can reach all of them.
            this.RecallUserViewState();
        }

        private void AddMeasBar()
        {
            // AddWidgetsChild is passed to the measurement bar's locator, which none of the other
            // children get.
            this.AddChild(new MeasBarViewModelStandard(this.ViewData, this, this.ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.AddWidgetsChild), this.ServiceContext), true);
        }

        private void AddResults()
        {
            #region Meas List
            var measListResultViewModel = new SamMeasListViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("MeasurementList"), this.ServiceContext);
            this.AddChild(measListResultViewModel, true);

            var measListResultSetViewModel = new SingleResultMetricsViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("MeasurementListSet"), this.ServiceContext);
            // These window names match the MeasListViewName, ResultMetricsViewName and
            // ParameterListViewName strings in the display view data, so if one side is renamed
            // the other must change with it.
            measListResultSetViewModel.SetName("Measurement List");
            measListResultSetViewModel.SetResults(new System.Collections.Generic.List<ResultViewModelEx>() { measListResultViewModel });
            AddResultView(measListResultSetViewModel);
            #endregion

            #region Results
            var resultMetricsResultMetricsViewModel = new LteAdvCevmResultMetricsViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("MetricsResult"), this.ServiceContext);
            this.AddChild(resultMetricsResultMetricsViewModel, true);

            var resultMetricsResultSetViewModel = new SingleResultMetricsViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("MetricsResultSet"), this.ServiceContext);
            resultMetricsResultSetViewModel.SetName("Result Metrics");
            resultMetricsResultSetViewModel.SetResults(new System.Collections.Generic.List<ResultViewModelEx>() { resultMetricsResultMetricsViewModel });
            AddResultView(resultMetricsResultSetViewModel);
            #endregion

            #region Parameter List
            // SamParameterListViewModel is the only result view model here built without the
            // ServiceContext.
            var parameterListViewModel = new SamParameterListViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("ParameterList"));
            this.AddChild(parameterListViewModel, true);

            var parameterListResultSetViewModel = new SingleResultMetricsViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("ParameterListResultSet"), this.ServiceContext);
            parameterListResultSetViewModel.SetName("Parameter List");
            parameterListResultSetViewModel.SetResults(new System.Collections.Generic.List<ResultViewModelEx>() { parameterListViewModel });
            AddResultView(parameterListResultSetViewModel);
            #endregion

            #region Trace
            // The RF envelope trace window is registered last, after the three list and metric
            // windows.
            var traceResultViewModel = new RfEnvelopeTraceResultViewModel(this.ViewData, this,
                    this.ViewLocator.CreateChild("TraceResult"), this.ServiceContext);
            this.AddChild(traceResultViewModel, true);

            var traceResultSetViewModel = new SingleResultMetricsViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("RfEnvelope"), this.ServiceContext);
            traceResultSetViewModel.SetName("RF Envelope");
            traceResultSetViewModel.SetResults(new System.Collections.Generic.List<ResultViewModelEx>() { traceResultViewModel });
            AddResultView(traceResultSetViewModel);
            #endregion
        }

        /// <summary>
        /// Create the viewmodel for the RecallStateEditor
        /// </summary>
        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            // Recall uses an LteRecallViewModel that shares this view model's ViewData, with its
            // locator made from the given child name.
            return new LteRecallViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild(childName), this.ServiceContext);
        }
    }


}
