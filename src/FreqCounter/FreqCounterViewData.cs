/*
 * Assembles the frequency counter's view-data tree. Initialize runs the base setup, then creates
 * each sub-view-data (measurement setup, sweep, display, amplitude, input/output, measurement bar)
 * and stores it on the matching property. Each one gets its own ValuesInfo describing labels, enum
 * choices or exclusions. The view model later reads these properties to build its panels and
 * measurement bar.
 */
using System.Collections.Generic;

using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Xsa.Presentation.Utils;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.FreqCounter
{
    public class FreqCounterViewData : MeasurementViewDataEx
    {
        public FreqCounterViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Each helper below assigns a freshly built instance to its property; the sweep and
            // input/output helpers come from the base class.
            AddMeasSetupViewData();
            AddSweepViewData();
            AddDisplayViewData();
            AddAmplitudeViewData();
            AddInputOutputViewData(false);
            AddMeasBarViewData();
        }

        private void AddMeasSetupViewData()
        {
            ValuesInfo info = new ValuesInfo();
            FreqCounterMeasSetupViewData fcmvd = new FreqCounterMeasSetupViewData(Measurement, info, ServiceContext);
            MeasSetup = fcmvd;
        }

        private void AddDisplayViewData()
        {
            ValuesInfo info = new ValuesInfo();
            DisplayViewData vd = new DisplayViewData(Measurement, info, ServiceContext);
            Display = vd;
        }

        private void AddAmplitudeViewData()
        {
            ValuesInfo imainfo = new ValuesInfo();
            // KeyMap pairs each parameter key with its display text; the preamp-band and
            // microwave-path choices are built from the current Data, as a label dictionary and an
            // ordered list respectively.
            imainfo.KeyMap.Add("InternalPreampBand", "Internal Preamp Band");
            imainfo.KeyMap.Add("InternalPreamp", "Internal Preamp");
            Dictionary<object, LabelProvider> preampenumd =
                AmplitudePanelUtils.ConstructPreampEntries(Data);
            imainfo.EnumTypeDictionary.Add("InternalPreampBand", preampenumd);
            imainfo.KeyMap.Add("MicrowavePathControl", "Microwave Path Control");
            List<object> mpcList = AmplitudePanelUtils.ConstructMicrowavePathControlEntries(Data);
            imainfo.EnumTypeLists.Add("MicrowavePathControl", mpcList);

            MmrAmptdViewData mavd = new MmrAmptdViewData(Measurement, imainfo, ServiceContext);
            Amplitude = mavd;
        }

        private void AddMeasBarViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // Keeps the IfGainAnnotation value off the frequency-counter measurement bar.
            info.ExcludeKeys.Add("IfGainAnnotation");
            FreqCounterMeasBarViewData fcmbvd = new FreqCounterMeasBarViewData(Measurement, info, ServiceContext);
            MeasBar = fcmbvd;
        }
    }
}
