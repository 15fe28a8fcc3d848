/*
 * Builds the view model tree for the custom OFDM measurement. Initialize first creates the
 * measurement's view data and then hangs the children off it: a raw time envelope graph, an IQ
 * measurement time trace, and error summary and burst info views placed in a four-pane result set,
 * followed by the hardkey panels, a measurement bar and an IQ block diagram. Each child gets a
 * locator made under this view model's locator, together with either the whole view data, one of
 * its sub-objects or the measurement. Save and recall go to OFDM-specific view models through two
 * factory overrides.
 */
namespace Xsa.Presentation.CustomOfdm
{
    #region Using Directives

    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;
    using Xsa.Presentation.SaveRecall;

    #endregion // Using Directives

    public class CustomOfdmMeasViewModel : MeasurementViewModelBaseEx
    {
        public CustomOfdmMeasViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a subclass can call it after its
            // own constructor has finished.
            if (GetType() == typeof(CustomOfdmMeasViewModel))
            {
                Initialize();
            }
        }

        #region Member Functions
        protected void Initialize()
        {
            base.Initialize();

            // Edit mode is switched off before any child is created.
            EditModeSupported = false;

            //Data Object
            ViewData = new CustomOfdmMeasViewData(Measurement, new ValuesInfo(), ServiceContext).GetInitialized();

            // ViewData must already be assigned here, because AddViews and the panel builders read
            // ViewData or its sub-objects, such as Frequency and Trigger, and would fail on a null
            // value.
            AddViews();

            AddHardkeyPanels();

            AddMeasBar();

            AddBlockDiagram();

            // The base Interval is set last, to 25 milliseconds, once every child is in place.
            base.Interval = TimeSpan.FromMilliseconds(25);
        }
        #endregion

        #region Private Member functions 
        /// <summary>
        /// Creates the four result views and adds each one as a child, then places them in one
        /// result set; each view has to exist before SetResultByIndex can place it.
        /// </summary>
        private void AddViews()
        {
            // The trace, trace length and trigger entries are given by name as strings, the scale
            // and reference positions are left null, and the burst and EVM calc bars are hidden.
            RfEnvelopeTraceViewModel.GraphViewInfo rfEnvGraphViewInfo = new RfEnvelopeTraceViewModel.GraphViewInfo()
            {
                IsBurstBarVisible = false,
                IsEvmCalcBarVisible = false,

                ResultName = "Raw Main Time",
                GraphTitle = SoftpanelResources.RawMainTime,
                TraceName = "ResIqRawDataEnvelopeV",
                YScaleRefUnits = UnitTerminations.DbmUnits,
                YScaleRefConverter = null,
                YScaleDivUnits = UnitTerminations.DbUnits,
                YScaleDivConverter = null,

                XScaleUnits = UnitTerminations.TimeUnits,
                XScaleConverter = new TimeConverter(2),

                YRef = null,
                YScalePerDiv = null,
                YRefPos = null,
                XRef = null,
                XScaleWidth = null,
                XRefPos = null,

                TraceOffsetInTime = null,
                TraceLengthInTime = "ResRfEnvelopeTraceLength",

                TriggerSource = "TriggerSource",
                TriggerDelay = "Trigger Delay",
                TriggerDelayState = "Trigger Delay State"
            };
            // The locator child name matches the ResultName string "Raw Main Time", and the IQ
            // view below uses the same pairing.
            var rfRawMainTimeView = new RfEnvelopeTraceViewModel(rfEnvGraphViewInfo, ViewData,
              this, ViewLocator.CreateChild("Raw Main Time", LocatorTokenFlags.None), ServiceContext);
            AddChild(rfRawMainTimeView);


            // IQ Meas Time Single		
            IqConstTrcViewModel.GraphViewInfo IQMeasTimeViewInfoSingle = new IqConstTrcViewModel.GraphViewInfo()
            {
                ResultName = "Iq Meas Time (IQ)",
                GraphTitle = SoftpanelResources.IqMeasTimeIQ,
                INormalizedTraceName = null,
                QNormalizedTraceName = null,
                ITraceName = "ResIMeasDataV",
                QTraceName = "ResQMeasDataV",

                YScaleRefUnits = Units.NoUnits,
                YScaleRefConverter = null,
                YScaleDivUnits = Units.NoUnits,
                YScaleDivConverter = null,

                YRef = null,
                YScalePerDiv = null,
                YRefPos = null,
                XRef = null,
                XScaleWidth = null,
                XRefPos = null
            };
            var iqMeasTimeSingleTrace = new IqConstTrcViewModel(IQMeasTimeViewInfoSingle, ViewData,
              this, ViewLocator.CreateChild("Iq Meas Time (IQ)", LocatorTokenFlags.None), ServiceContext, true);
            AddChild(iqMeasTimeSingleTrace);

            // The error summary and burst info views take the whole ViewData and no graph info
            // object.
            CustomOfdmMetricsResultViewModel ErrorSummaryView = new CustomOfdmMetricsResultViewModel(ViewData,
              this, ViewLocator.CreateChild("Error Summary", LocatorTokenFlags.None), ServiceContext);
            AddChild(ErrorSummaryView);

            CustomOfdmBurstInfoResultViewModel burstInfoView = new CustomOfdmBurstInfoResultViewModel(ViewData,
              this, ViewLocator.CreateChild("Burst Info", LocatorTokenFlags.None), ServiceContext);
            AddChild(burstInfoView);

            // The result set is named "Normal" in its locator and again in ResultSetName.
            ResultSetViewModelEx resultSet = new ResultSetViewModelEx(ViewData,
              this, ViewLocator.CreateChild("Normal", LocatorTokenFlags.None), ServiceContext);
            resultSet.ResultSetName = "Normal";
            // The layout text nests a V node holding two H nodes of two L leaves each, which gives
            // four leaves; the four calls below fill one leaf each, at indices "0, 0", "1, 0", "0,
            // 1" and "1, 1".
            resultSet.SetLayoutFromText("[V [H [L] [L]] [H [L] [L]]]");
            resultSet.SetResultByIndex(iqMeasTimeSingleTrace, "0, 0");
            resultSet.SetResultByIndex(burstInfoView, "1, 0");
            resultSet.SetResultByIndex(rfRawMainTimeView, "0, 1");
            resultSet.SetResultByIndex(ErrorSummaryView, "1, 1");
            // The set is registered with AddResultView only after all four slots are filled.
            AddResultView(resultSet);

        }

        /// <summary>
        /// Unlike the other children, the measurement bar's locator is created with
        /// LocatorTokenFlags.Unique.
        /// </summary>
        private void AddMeasBar()
        {
            var measBar = new MeasBarViewModelStandard(ViewData, this,
              ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Unique), ServiceContext);
            AddChild(measBar);
        }

        private void AddBlockDiagram()
        {
            var blockDiagram = new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram", LocatorTokenFlags.None), ServiceContext);
            AddChild(blockDiagram);
        }

        /// <summary>
        /// Adds the panels in a fixed order: frequency, amplitude, bandwidth, sweep, trigger, trace
        /// and measurement setup, then input/output.
        /// </summary>
        private void AddHardkeyPanels()
        {
            AddFreqHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddBwHardkeyPanel();
            AddSweepHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddTraceHardkeyPanel();
            AddMeasSetupHardkeyPanel();

            //Add Input/Output hardkey panel
            var ioPanel = new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput", LocatorTokenFlags.None), ServiceContext);
            // The input/output panel is built inline and takes the whole ViewData rather than a
            // sub-object.
            AddChild(ioPanel);
        }

        /// <summary>
        /// Each panel builder passes the matching ViewData sub-object, here ViewData.Frequency,
        /// rather than the whole view data.
        /// </summary>
        protected void AddFreqHardkeyPanel()
        {
            // Add the Freq Hardkey Panel
            var freqHardkeyPanel
              = new FrequencyHardkeyPanelViewModel(
                      ViewData.Frequency, this,
                      ViewLocator.CreateChild("Frequency", LocatorTokenFlags.None),
                      ServiceContext);
            AddChild(freqHardkeyPanel);
        }

        /// <summary>
        /// Uses the OFDM amplitude panel, whose Y scale factory is empty, instead of the plain
        /// AmplitudeHardkeyPanelViewModel.
        /// </summary>
        protected void AddAmplitudeHardkeyPanel()
        {
            // Add the Amplitude Hardkey Panel
            var ampHardkeyPanel = new CustomOfdmAmptdHardkeyPanelViewModel(
                    ViewData.Amplitude,
                    this,
                    ViewLocator.CreateChild("Amplitude", LocatorTokenFlags.None),
                    ServiceContext);
            AddChild(ampHardkeyPanel);
        }

        protected void AddBwHardkeyPanel()
        {
            // Add the Bandwidth Hardkey Panel
            var bwHardkeyPanel = new BwHardkeyPanelViewModel(
                    ViewData.BandWidth,
                    this,
                    ViewLocator.CreateChild("Bandwidth", LocatorTokenFlags.None),
                    ServiceContext);
            AddChild(bwHardkeyPanel);
        }

        private void AddSweepHardkeyPanel()
        {
            var sweepHardkeyPanel = new SweepHardkeyPanelViewModel(
                  ViewData.Sweep, this,
                  ViewLocator.CreateChild("Sweep", LocatorTokenFlags.None),
                  ServiceContext);
            AddChild(sweepHardkeyPanel);
        }

        private void AddTriggerHardkeyPanel()
        {
            var triggerHardkeyPanel = new TriggerHardkeyPanelViewModel(
                  ViewData.Trigger, this,
                  ViewLocator.CreateChild("Trigger", LocatorTokenFlags.None),
                  ServiceContext);
            AddChild(triggerHardkeyPanel);
        }

        private void AddMeasSetupHardkeyPanel()
        {
            // Add Measurement Hardkey Panel
            var measSetupHardkeyPanel = new MeasSetupHardkeyPanelViewModel(
              ViewData.MeasSetup, this,
              ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None),
              ServiceContext);
            AddChild(measSetupHardkeyPanel);
        }

        /// <summary>
        /// The trace key has no dedicated panel: a BlankHardkeyPanelViewModel is built from the
        /// Measurement itself and titled by the Trace resource method.
        /// </summary>
        private void AddTraceHardkeyPanel()
        {
            // Add Trace Hardkey Panel
            var traceHardkeyPanel = new BlankHardkeyPanelViewModel(
                  Measurement, this,
                  ViewLocator.CreateChild("Trace", LocatorTokenFlags.None),
                  ServiceContext,
                  SoftpanelResources.Methods.Trace);
            AddChild(traceHardkeyPanel);
        }

        /// <summary>
        /// Override that returns the OFDM recall view model on this ViewData, under a child locator
        /// named by childName.
        /// </summary>
        protected override RecallViewModel
          CreateRecallViewModel(string childName)
        {
            return new CustomOfdmRecallViewModel(ViewData,
              this, ViewLocator.CreateChild(childName,
              LocatorTokenFlags.None), ServiceContext);
        }

        /// <summary>
        /// Override that returns the OFDM save view model in the same way as recall: this ViewData,
        /// with a child locator named by childName.
        /// </summary>
        protected override SaveViewModel
          CreateSaveViewModel(string childName)
        {

            return new CustomOfdmSaveViewModel(ViewData,
              this, ViewLocator.CreateChild(childName,
              LocatorTokenFlags.None), ServiceContext);
        }
        #endregion Private Member functions

    }
}
