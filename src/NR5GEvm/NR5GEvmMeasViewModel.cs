/*
 * Builds the view model for an NR5G EVM measurement and populates it with result views and hardkey
 * panels. The constructor creates the shared ViewData first, then Initialize adds the views and
 * panels and sets a 25 ms interval. AddViews builds four result views, registers each as a child,
 * and places them in a two-by-two result set. Every hardkey panel is bound to its own section of
 * ViewData and gets a child locator under this view model. The amplitude panel subclass replaces
 * its Y-scale creation step with an empty override.
 */
using System;
using Agilent.SA;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Evm;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.NR5GEvm
{
	public class NR5GEvmMeasViewModel : MeasurementViewModelBaseEx
	{
        #region Constructor
        public NR5GEvmMeasViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
				: base(meas, parent, locator, serviceContext)
		{
            // ViewData must exist before Initialize runs, because AddViews and every panel method
            // read it; it is built from the measurement with a fresh ValuesInfo and cast to
            // MeasurementViewData.
            ViewData = (MeasurementViewData)new NR5GEvmMeasViewData(Measurement, new ValuesInfo(), ServiceContext).GetInitialized();

            // The exact-type check means that, for a derived type, this constructor does not call
            // Initialize.
            if (GetType() == typeof(NR5GEvmMeasViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region BasicMethod
        protected void Initialize()
        {
            // The base setup runs before any child or panel is added.
            base.Initialize();
            EditModeSupported = false;
            AddViews();
            AddHardkeyPanels();
            // The TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so the
            // interval is 25 ms.
            Interval = new TimeSpan(0, 0, 0, 0, 25);
        }

        void AddViews()
        {
            // The envelope graph takes its trace and trace length by result name and reads trigger
            // source, delay and delay state by setting name. The burst and EVM-calculation bars
            // are hidden, and nulls leave those scale fields unset.
            var rfEnvelopeTraceExport = new RfEnvelopeTraceViewModel.GraphViewInfo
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
                TriggerDelayState = "Trigger Delay State",
            };

            // The locator child name matches ResultName, so the view is found under the same name
            // it is reported with.
            var rfEnvelopeTraceViewModel = new RfEnvelopeTraceViewModel(
                rfEnvelopeTraceExport,
                ViewData,
                this,
                ViewLocator.CreateChild("Raw Main Time"),
                ServiceContext);


            // Each result view is added as a child before it is placed in the result set below.
            var _vm = (IViewModel)rfEnvelopeTraceViewModel;
            AddChild(_vm);

            var exportIqTrace = new IqConstTrcViewModel.GraphViewInfo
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
            var iqTrace = new IqConstTrcViewModel(
                                        exportIqTrace,
                                        ViewData,
                                        this,
                                        ViewLocator.CreateChild("Iq Meas Time (IQ)"),
                                        ServiceContext, true);
            _vm = (IViewModel)iqTrace;
            AddChild(_vm);

            // The error summary and burst info views share the same ViewData and parent as the
            // graphs, so all four read the same measurement results.
            var measErrorVm = new NR5GEvmMetricsResultViewModel(ViewData, this,
                ViewLocator.CreateChild("Error Summary"),
                ServiceContext);
            _vm = measErrorVm;
            AddChild(_vm);

            var measBurstVm = new NR5GEvmBurstInfoResultViewModel(ViewData, this,
                ViewLocator.CreateChild("Burst Info"),
                ServiceContext);
            _vm = measBurstVm;
            AddChild(_vm);

            // create top level results set
            var resultSet = new ResultSetViewModelEx(ViewData, this, ViewLocator.CreateChild(ViewNames.NR5GEvmNormal), ServiceContext);
            resultSet.ResultSetName = ViewNames.NR5GEvmNormal;
            // The layout text splits the area vertically into two horizontal rows of two leaves
            // each, which gives four slots. The index strings below put exactly one result in each
            // slot.
            resultSet.SetLayoutFromText("[V [H [L] [L]] [H [L] [L]]]");
            resultSet.SetResultByIndex(iqTrace, "0, 0");
            resultSet.SetResultByIndex(measBurstVm, "1, 0");
            resultSet.SetResultByIndex(rfEnvelopeTraceViewModel, "0, 1");
            resultSet.SetResultByIndex(measErrorVm, "1, 1");
            // The result set is registered only after all four slots are filled.
            AddResultView(resultSet);
        }

        /// <summary>
        /// The panels are added in a fixed order, and the measurement bar sits between the trigger
        /// and meas setup panels.
        /// </summary>
        void AddHardkeyPanels()
        {
            AddFreqHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddBwHardkeyPanel();
            AddSweepHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddMeasBar();
            AddMeasSetupHardkeyPanel();
        }

        protected void AddMeasBar()
        {
            // The measurement bar's locator is flagged Temporary, unlike the locators of the
            // hardkey panels.
            var measBarVM = new NR5GEvmMeasBarViewModel(ViewData, this,
                ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Temporary),
                ServiceContext);
            AddChild(measBarVM);
        }

        protected void AddFreqHardkeyPanel()
        {
            // Each panel receives only its own section of ViewData, such as Frequency here, rather
            // than the whole object.
            var vm = new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"),
                ServiceContext);
            AddChild(vm);
        }

        protected void AddAmplitudeHardkeyPanel()
        {
            var vm = new NR5GEvmAmptdHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"),
                ServiceContext);
            AddChild(vm);
        }

        protected void AddBwHardkeyPanel()
        {
            var vm = new BwHardkeyPanelViewModel(ViewData.BandWidth,
                this,
                ViewLocator.CreateChild("Bandwidth"),
                ServiceContext);
            AddChild(vm);
        }

        void AddSweepHardkeyPanel()
        {
            var vm = new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"),
                ServiceContext);
            AddChild(vm);
        }

        void AddTriggerHardkeyPanel()
        {
            var vm = new TriggerHardkeyPanelViewModel(ViewData.Trigger,
                this,
                ViewLocator.CreateChild("Trigger"),
                ServiceContext);
            AddChild(vm);
        }

        void AddMeasSetupHardkeyPanel()
        {
            var vm = new MeasSetupHardkeyPanelViewModel(ViewData.MeasSetup,
                this,
                ViewLocator.CreateChild("MeasSetup"),
                ServiceContext);
            AddChild(vm);
        }

        /// <summary>
        /// The recall view is built on demand with the caller's child name and the same ViewData,
        /// so recalled settings apply to this measurement's data.
        /// </summary>
        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new NR5GEvmRecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        #endregion
    }

    /// <summary>
    /// Amplitude hardkey panel for this measurement; it differs from its base only in the Y-scale
    /// creation step.
    /// </summary>
    internal class NR5GEvmAmptdHardkeyPanelViewModel : AmplitudeHardkeyPanelViewModel
	{
		public NR5GEvmAmptdHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
            // As in the measurement constructor, Initialize runs here only when the object is
            // exactly this type.
            if (this.GetType() == typeof(NR5GEvmAmptdHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The empty body means this panel builds nothing at the step where the base would create
        /// its amplitude Y-scale view model.
        /// </summary>
        protected override void CreateAmplitudeYScaleViewModel(IViewDataEx viewData, IViewModel parent, ServiceContext serviceContext)
		{
		}
	}
}
