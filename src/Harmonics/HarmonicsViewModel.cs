/*
 * Builds the Harmonics measurement's screen model. Initialize first creates HarmonicsViewData and
 * assigns it to ViewData. It then adds hardkey panels, the meas bar, a block diagram selector and
 * the result views as children, and finally recalls the saved user view state. Every panel and
 * result reads ViewData or one of its members, so ViewData must be set before any Add* step. The
 * results are a table and a trace, arranged in a dual vertical set named Normal. Save and recall
 * view models are created on request through the two overrides, both built on the same ViewData.
 */
using Agilent.SA.Measurements;
namespace Xsa.Presentation.Harmonics
{
    using Xsa.Presentation.LTEA;
    using System;
    using System.Collections.Generic;

    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Types;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SaveRecall;

    public class HarmonicsViewModel : MeasurementViewModelBaseEx
    {
        #region Constructors, Initialize

        public HarmonicsViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Initialize runs only when the object is exactly this type, so a derived class can
            // finish its own construction before initializing.
            if (GetType() == typeof(HarmonicsViewModel))
            {
                Initialize();
            }
        }

        private void AddResults()
        {
            #region TableResult

            // The table result is built on the whole ViewData and later becomes the first entry of
            // the result set.
            var resultModel = new HarmonicsTableResultViewModel(ViewData, this, ViewLocator.CreateChild("TableResult"), ServiceContext);
            this.AddChild(resultModel);

            #endregion //Table result 1

            #region TraceResult

            // Maps ScalePerDivision, ReferenceLevel and YAxisUnit to the same keys the amplitude
            // view data uses, and adds InputZ mapped to Impedance.
            var info = new ValuesInfo();
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("InputZ", "Impedance");
            
            var traceModel = new HarmonicsTraceResultViewModel(ViewData, info, this, ViewLocator.CreateChild("TraceResult"), ServiceContext);
            this.AddChild(traceModel);

            #endregion

            var regularResultSet = new DualVerticalResultViewModel(ViewData, this, ViewLocator.CreateChild("Normal"), ServiceContext);
            regularResultSet.SetResults(new List<ResultViewModelEx>
                                            {
                                               resultModel,
                                               traceModel
                                        });
            // The two fractions add up to 1 and follow the order in which the table and trace were
            // passed to SetResults.
            regularResultSet.SetSize(0.3, 0.7);
            regularResultSet.ResultSetName = "Normal";
            AddResultView(regularResultSet);
        }

        protected void Initialize()
        {
            base.Initialize();
            // Edit mode is switched off for this measurement.
            base.EditModeSupported = false;
            // The interval is 25 milliseconds, since this TimeSpan overload takes days, hours,
            // minutes, seconds and milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 25);
            // ViewData must be assigned before the steps below, because each of them reads
            // ViewData or a member such as ViewData.Frequency.
            ViewData = new HarmonicsViewData(Measurement, new ValuesInfo(), ServiceContext).GetInitialized();
            AddHardkeyPanels();
            AddMeasBar();
            AddBlockDiagram();
            AddResults();
            // The user view state is recalled last, after all the children it could apply to
            // exist.
            RecallUserViewState();
        }

        private void AddHardkeyPanels()
        {
            // add hardkey
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddSweepHardkeyPanel();
            AddBwHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddMeasSetupHardkeyPanel();
            AddTriggerHardkeyPanel();
            // Unlike the panels above, the input/output panel is built on the whole ViewData
            // rather than on one of its members.
            this.AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
            AddTraceDetectorHardkeyPanel();
            
            AddMarkerHardkeyPanel();
        }

        /// <summary>
        /// Add the core harmonics measurement bar at the top of the screen
        /// </summary>
        private void AddMeasBar()
        {
            // This locator is created with LocatorTokenFlags.Shared, unlike the other children's
            // locators.
            var measBar = new HarmonicsMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("Harmonics MeasBar", LocatorTokenFlags.Shared), ServiceContext);
            AddChild(measBar);
        }
        
        /// <summary>
        /// Add Block Diagram Selector
        /// </summary>
        protected void AddBlockDiagram()
        {
            ToiBlockDiagramSelector blockModel = new ToiBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true);
            AddChild(blockModel);
        }

        private void AddFrequencyHardkeyPanel()
        {
            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
        }

        private void AddAmplitudeHardkeyPanel()
        {
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
        }

        private void AddSweepHardkeyPanel()
        {
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
        }

        private void AddBwHardkeyPanel()
        {
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext));
        }

        private void AddDisplayHardkeyPanel()
        {
            var info = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, true, true);
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, info, this, ViewLocator.CreateChild("Display"), ServiceContext));
        }

        private void AddMeasSetupHardkeyPanel()
        {
            // The meas-setup panel needs the Harmonics-specific view data type, so ViewData is
            // passed through an as cast.
            AddChild(new HarmonicsMeasSetupHardkeyPanelViewModel(ViewData as HarmonicsViewData, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        protected void AddTriggerHardkeyPanel()
        {
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
        }

        protected void AddTraceDetectorHardkeyPanel()
        {
            var info = new ValuesInfo();
            info.KeyMap.Add("TraceTypeArray", "Trace Type");
            // Only clear/write and max hold are offered as trace types, each with its display
            // label.
            info.EnumTypeDictionary.Add("TraceTypeLabels", 
                new Dictionary<object, LabelProvider>
                {
                    {TraceType.TraceClearWrite, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceClearAndWrite}},
                    {TraceType.TraceMaxHold, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceMaxHold}},
                });

            var traceControls = new TraceHardkeyViewDataManager(Measurement, info, ServiceContext);

            // Pairs each of the same two trace types with a second label function, ClearAndWrite
            // or RestartMaxHold, which is passed with the value 1 to CreateTraceControlViewData.
            var clearWriteString = new Dictionary<object, Func<string>>
                {
                     { TraceType.TraceClearWrite, SoftpanelResources.Methods.ClearAndWrite },
                     { TraceType.TraceMaxHold, SoftpanelResources.Methods.RestartMaxHold }
                };
            traceControls.CreateTraceControlViewData(1, clearWriteString);

            // The trace panel is built on the trace controls created above, not on ViewData.
            var singleTraceDetectorHardkeyPanelViewModel = new SingleTraceDetectorHardkeyPanelViewModelNew(traceControls, this, ViewLocator.CreateChild("Trace"), ServiceContext);
            AddChild(singleTraceDetectorHardkeyPanelViewModel);
        }

        private void AddMarkerHardkeyPanel()
        {
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker"), ServiceContext,SoftpanelResources.Methods.Marker));
        }

        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            // Save and recall are both built on ViewData, with false and true as their last two
            // arguments.
            return new SaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new RecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }

        #endregion Constructors, Initialize
    }
}
