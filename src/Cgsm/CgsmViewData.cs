/*
 * Builds the panel view data for the measurement. Initialize runs the base setup and then fills
 * the amplitude, frequency, measurement setup, sweep, trigger, input/output, display and
 * measurement bar groups. Several groups are made by merging GSM-specific view data into a generic
 * one, so that one panel carries both sets of values. Most groups are built from the measurement's
 * shared ValuesInfo. The sweep group is the exception: it is given its own small key map.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Keysight.XFramework;

namespace Xsa.Presentation.Cgsm
{
    //----------------------------------------------------------------------
    class CgsmViewData : MeasurementViewDataEx
    {
        //----------------------------------------------------------------------
        public CgsmViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        //----------------------------------------------------------------------
        protected override void Initialize()
        {
            // The base setup runs before any group is built, and the groups below read
            // Measurement, ValuesInfo and ServiceContext.
            base.Initialize();

            this.AddAmplitudeViewData();
            this.AddFrequencyViewData();
            this.AddMeasSetupViewData();
            this.AddSweepViewData();
            this.AddTriggerViewData();
            this.AddInputOutputViewData(true);
            this.AddDisplayViewData();
            this.AddMeasBarViewData();
        }

        //----------------------------------------------------------------------
        private void AddAmplitudeViewData()
        {
            AmplitudePanelUtils.AddDefaultKeyMap(this.ValuesInfo, this.Measurement.DataDictionary, true);
            // The allowed values for MechanicalAttenStepEnum are limited to Step1 and Step2. The
            // list is added to the shared ValuesInfo before AmplitudeViewData is constructed from
            // that same object, so the list is already there when the amplitude data is built.
            this.ValuesInfo.EnumTypeLists.Add(
                "MechanicalAttenStepEnum",
                new List<object>(new object[] { MechAttenStep.Step1, MechAttenStep.Step2 }));

            Amplitude = new AmplitudeViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
        }

        //----------------------------------------------------------------------
        private void AddFrequencyViewData()
        {
            GsmFrequencyViewData freqView = new GsmFrequencyViewData(this.Measurement, this.ValuesInfo,this.ServiceContext);
            // Merging the radio setup into the frequency data places those radio values on the
            // frequency panel as well.
            freqView.Merge(new GsmMeasSetupRadioViewData(this.Measurement, ValuesInfo, this.ServiceContext, true), null, null);
            this.Frequency = freqView;
        }

        //----------------------------------------------------------------------
        private void AddMeasSetupViewData()
        {
            MeasSetupViewData measSetupView = new MeasSetupViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
            // The measurement setup combines the generic setup with radio and carrier setup
            // values. A new radio view data instance is created here; the one merged into
            // Frequency is not reused.
            measSetupView.Merge(new GsmMeasSetupRadioViewData(this.Measurement, ValuesInfo, this.ServiceContext, true), null, null);
            measSetupView.Merge(new GsmMeasSetupCarrierSetupViewData(this.Measurement, ValuesInfo, this.ServiceContext), null, null);

            this.MeasSetup = measSetupView;
        }

        //----------------------------------------------------------------------
        protected override void AddSweepViewData()
        {
            // default key map
            ValuesInfo cgsmValuesInfo = new ValuesInfo();
            // A fresh ValuesInfo is used instead of the shared one, so the sweep data is built
            // from these three entries alone. SweepMeasure is mapped to "Continuous Mode", while
            // Restart and Pause are mapped to null.
            cgsmValuesInfo.KeyMap.Add("SweepMeasure", "Continuous Mode");
            cgsmValuesInfo.KeyMap.Add("Restart", null);
            cgsmValuesInfo.KeyMap.Add("Pause", null);

            this.Sweep = new SweepViewData(this.Measurement, cgsmValuesInfo, this.ServiceContext);
        }

        //----------------------------------------------------------------------
        private void AddDisplayViewData()
        {
            this.Display = new DisplayViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
        }

        //----------------------------------------------------------------------
        protected void AddMeasBarViewData()
        {
            this.MeasBar = new MeasBarViewData(this.Measurement, this.ValuesInfo, this.ServiceContext);
            // MeasBar is cast to ViewData so that Merge can be called. If MeasBar were not a
            // ViewData, the as-cast would give null and the Merge call would throw.
            ViewData myMeasBarviewData = this.MeasBar as ViewData;
            // The GSM bar data is built from the merged object's own ValuesInfo rather than the
            // shared one.
            myMeasBarviewData.Merge(new GsmMeasBarViewData(this.Measurement, myMeasBarviewData.ValuesInfo, this.ServiceContext), null, null);
        }
    }
}
