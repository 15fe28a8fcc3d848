/*
 * Builds the disturbance analyzer's panel data: one top-level object creates the frequency, setup,
 * amplitude, bandwidth, I/O, measurement-bar, sweep, display and trigger sections. Each section
 * gets a ValuesInfo that renames, drops or decorates parameters before that section's view data is
 * built. The sweep section adds Start/Stop, Start Analysis, Pause/Resume and full-scale actions.
 * These are linked by the shared m_isStart, m_isResume and ShowAnalysisGraph parameters, so each
 * button's label and read-only state follow the running state. The measurement bar shows the
 * pass/fail annotation only after a click test has produced a positive result.
 */
namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.DisturbanceAnalyzer;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Common.Utilities;
    using Keysight.XFramework.Presentation;
    using System;
    using Xsa.Presentation.Utils;

    public class DisturbanceAnalzyerViewData : MeasurementViewDataEx
    {
        public DisturbanceAnalzyerViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            // The base setup runs first, then the sections are built in this fixed order.
            base.Initialize();
            AddFrequencyViewData();
            AddMeasSetupViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddInputOutputViewData();
            AddMeasBarViewData();
            AddSweepViewData();
            AddDisplayViewData();
            AddTriggerViewData();
        }

        #region Helper View Data Functions
        /// <summary>
        /// Adds nothing, so no bandwidth values are created.
        /// </summary>
        private void AddBwViewData()
        {
        }

        private void AddDisplayViewData()
        {
            ValuesInfo vi = new ValuesInfo();
            Display = new DisplayViewData(this.Measurement, vi, base.ServiceContext);
        }

        private void AddAmplitudeViewData()
        {
            ValuesInfo vi = new ValuesInfo();
            vi.KeyMap.Add("ReferenceLevel", "ReferenceLevel");
            // Exposes the measurement's YScalePerDiv parameter under the ScalePerDivision key
            // expected by the amplitude view data.
            vi.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            Amplitude = new AmplitudeViewData(this.Measurement, vi, base.ServiceContext);
        }

        private void AddMeasSetupViewData()
        {
            ValuesInfo vi = new ValuesInfo();
            vi.KeyMap.Add("UseGlobalEMCStd", "UseGlobalEMCStd");
            MeasSetup = new DanMeasSetupViewData(this.Measurement, vi, base.ServiceContext);
        }

        private void AddFrequencyViewData()
        {
        }

        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            // readOnlyState defaults to true, so a call without arguments builds a read-only I/O
            // section.
            InputOutput = CreateInputOutputViewData(readOnlyState, new ValuesInfo(), true, false, true);
        }

        private void AddMeasBarViewData()
        {
            ValuesInfo vi = new ValuesInfo();
            // These three annotations are left out of the measurement bar, and EMCStdAnnotation is
            // mapped to null.
            vi.ExcludeKeys.Add("PreampAnnotation");
            vi.ExcludeKeys.Add("PhaseAnnotation");
            vi.ExcludeKeys.Add("IfGainAnnotation");
            vi.KeyMap.Add("EMCStdAnnotation", null);
            // Attenuation is shown under the MechanicalAttenWithoutAuto key with the Atten label.
            vi.KeyMap.Add("MechanicalAttenWithoutAuto", NameStrings.Attenuation);
            vi.LabelFuncs.Add("MechanicalAttenWithoutAuto", SoftpanelResources.Methods.Atten);
            // The bar calls this delegate to decide whether the pass/fail annotation is visible.
            vi.MiscItems.Add("PassFailVisible", new Func<bool>(IsPassFailAnnotationVisible));
            DanMeasBarViewData dmbvd = new DanMeasBarViewData(this.Measurement, vi, base.ServiceContext);
            MeasBar = dmbvd;
        }

        protected override void AddSweepViewData()
        {
            ValuesInfo vi = new ValuesInfo();
            // Pause is mapped to null here; the Pause/Resume button comes from the AddPauseResume
            // override below instead.
            vi.KeyMap.Add("Pause", null);
            vi.KeyMap.Add("XScaleRef", NameStrings.XRefLevel);
            vi.KeyMap.Add("XScalePerDiv", NameStrings.XScalePerDiv);
            // Both X-scale entries accept time unit terminations.
            vi.MiscItems.Add("XScaleRef", UnitTerminations.TimeTerminations);
            vi.MiscItems.Add("XScalePerDiv", UnitTerminations.TimeTerminations);
            base.Sweep = new DanSweepViewData(this.Measurement, vi, base.ServiceContext);
        }

        // return true if Remeasured PASS/FAIL has a value
        private bool IsPassFailAnnotationVisible()
        {
            // Stays false when the measurement is not a DanMeasurement. Example: a ClickTestResult
            // of 0 or -1 hides the annotation, while 1 shows it.
            bool isOk = false;
            var meas = this.Measurement as DanMeasurement;
            if (meas != null)
            {
                int remeasuredtResult = meas.DanClickAnalysis.ClickTestResult;
                isOk = (remeasuredtResult > 0);
            }

            return isOk;
        }

        #endregion
    }

    public class DanSweepViewData : SweepViewData
    {
        private DanMeasurement _meas;
        private IBooleanParameter _isStart;
        private ImmediateAction _actionStartStop;
        private IBooleanParameter _isResume;
        private IBooleanParameter _showAnalysisGraph;

        public DanSweepViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // A direct cast, so any other measurement type throws here. The SafeGet lookups can
            // each return null.
            _meas = (DanMeasurement)meas;
            _isStart = Data.SafeGet<IBooleanParameter>(NameStrings.m_isStart);
            _actionStartStop = Data.SafeGet<ImmediateAction>(NameStrings.StartStop);
            _isResume = Data.SafeGet<IBooleanParameter>(NameStrings.m_isResume);
            _showAnalysisGraph = Data.SafeGet<IBooleanParameter>(NameStrings.ShowAnalysisGraph);

            ImmediateAction action;
            ActionValue actionValue;
            // Start/Stop is only offered when the m_isStart parameter exists.
            if (_isStart != null)
            {
                actionValue = new ActionValue("Start");
                actionValue.LabelFunc = SoftpanelResources.Methods.Start;
                actionValue.Action = () => { EmiDisplayUtil.OnStartStop(_actionStartStop, _isStart.Value, this.Measurement); };
                // The modifier runs again whenever _isStart changes, which is the dependency
                // listed in the object array.
                actionValue.Modifier = new ValueModifier<ActionValue>(av =>
                {
                    if (_isStart.Value)
                    {
                        av.LabelFunc = SoftpanelResources.Methods.Stop;
                        // Starting a sweep hides the analysis graph.
                        _showAnalysisGraph.Value = false;
                    }
                    else
                        av.LabelFunc = SoftpanelResources.Methods.Start;
                    // Every start or stop change clears the resume flag, so the Pause button goes
                    // back to reading Pause.
                    _isResume.Value = false;
                }, new object[] { _isStart });
                AddValue(actionValue);
            }

            actionValue = new ActionValue("StartAnalysis");
            actionValue.LabelFunc = SoftpanelResources.Methods.StartAnalysis;
            // Shows the analysis graph before calling the StartAnalysis callback, and skips the
            // callback if the action or its delegate is missing.
            actionValue.Action = () => { this._showAnalysisGraph.Value = true; var startAnalysis = Data.SafeGet<ImmediateAction>(NameStrings.StartAnalysis); if (startAnalysis != null && startAnalysis.CallbackDelegate != null) startAnalysis.CallbackDelegate.DynamicInvoke(); };
            actionValue.Modifier = new ValueModifier<ActionValue>(av =>
            {
                // Start Analysis stays read-only while a sweep is running.
                av.IsReadOnly = _isStart.Value;
            }, new object[] { _isStart });
            AddValue(actionValue);

            action = Data.SafeGet<ImmediateAction>(NameStrings.FullScale);
            EmiDisplayUtil.AddFullScale(this, action);
        }

        protected override void AddPauseResume(ValuesInfo info, Action actionMethod = null)
        {
            // Builds the Pause/Resume button straight from the m_isResume and m_isStart
            // parameters, without using info or actionMethod.
            IBooleanParameter isResume = Data.SafeGet<IBooleanParameter>(NameStrings.m_isResume);
            IBooleanParameter isStart = Data.SafeGet<IBooleanParameter>(NameStrings.m_isStart);

            if (isResume != null)
            {
                var av = new ActionValue("Pause");
                av.LabelFunc = SoftpanelResources.Methods.Pause;
                av.Action = () => { OnResumePause(); };
                av.Modifier = new ValueModifier<ActionValue>(av2 =>
                {
                    // While m_isResume is true the button reads Resume. It is read-only whenever
                    // no sweep is started.
                    if (isResume.Value)
                        av2.LabelFunc = SoftpanelResources.Methods.Resume;
                    else
                        av2.LabelFunc = SoftpanelResources.Methods.Pause;
                    av2.IsReadOnly = !isStart.Value;
                }, new object[] { isResume, isStart });
                AddValue(av);
            }
        }

        private void OnResumePause()
        {
            bool isResume;
            IBooleanParameter isResumed = Data.SafeGet<IBooleanParameter>(NameStrings.m_isResume);
            // Passes the opposite of the current flag to the callback. Example: m_isResume false
            // leads to invoking ResumePause with true.
            if (isResumed.Value)
                isResume = false;
            else
                isResume = true;
            ImmediateAction action = Data.SafeGet<ImmediateAction>(NameStrings.ResumePause);
            if (action != null && action.CallbackDelegate != null)
                action.CallbackDelegate.DynamicInvoke(isResume);
        }
    }

}
