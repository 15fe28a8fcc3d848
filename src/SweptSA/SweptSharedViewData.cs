/*
 * Builds the view data shared by the swept spectrum and waveform views. Each Add method fills a
 * ValuesInfo with key mappings from view keys to measurement parameter names, enum choice lists,
 * label delegates and visibility flags. It then wraps the ValuesInfo in a dedicated view-data
 * object and publishes it through the Amplitude or MeasBar property. Whether the pass/fail
 * annotation shows is decided by a delegate that reads the measurement's limit count each time it
 * is evaluated.
 */
using Agilent.SA.Utils;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;

using Keysight.XFramework.Common;
using System;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Xsa.Presentation.Utils;
using Keysight.SA.Data;
using Agilent.SA.Measurements.TxSpur;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SweptSA
{
    class SweptSharedViewData : MeasurementViewDataEx
    {
        #region Constructor
        public SweptSharedViewData(IMeasurementEx meas, ServiceContext serviceContext)
            : base(meas, null, serviceContext)
        {
        }
        #endregion

        #region View Data Plugin

        /// <summary>
        /// Adds to a ValuesInfo supplied by the caller, so entries already in it are kept. It then
        /// builds an AmplitudeViewData from the combined info and publishes it as Amplitude.
        /// </summary>
        protected void AddRestofAmplitudeviewData(ValuesInfo info)
        {
            // Each entry maps a view key to a measurement parameter name; for example,
            // ReferenceLevel is served by YRefValue.
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("YScaleType", "Y Scale Type");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");

            // Handle the Y Scale Type enum list.
            {
                List<object> enumTypes = new List<object>();
                enumTypes.Add(ScaleType.Log);
                enumTypes.Add(ScaleType.Lin);

                // Restricts the Y scale type choices to Log and Lin.
                info.EnumTypeLists.Add("YScaleType", enumTypes);
            }


            // Handle the YAxisUnit enum list.
            {
                List<object> enumTypes = AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries();

                info.EnumTypeLists.Add("YAxisUnit", enumTypes);


            }

            // The mechanical attenuation step list is registered only when RF input power ranging
            // is unavailable. Otherwise no list exists under MechanicalAttenStepEnum.
            if (!IoUtils.RFInputPowerRangingAvailable)
            {
                List<object> mechanicalAttenStepEnumValue = new List<object>();
                mechanicalAttenStepEnumValue.Add(AttenStepSelect.Standard1dbSteps);
                mechanicalAttenStepEnumValue.Add(AttenStepSelect.Standard5dbSteps);

                info.EnumTypeLists.Add("MechanicalAttenStepEnum", mechanicalAttenStepEnumValue);
            }

            // Passed as a delegate, so the label text is fetched when it is needed rather than
            // fixed here.
            info.LabelFuncs.Add("ReferenceLevel", () => (SoftpanelResources.Methods.RefLevel()));
            var item = new AmplitudeViewData(Measurement, info, ServiceContext);

            Amplitude = item as IViewDataEx;


        }
        #region members used by both the spectrum and waveform measurement views

        /// <summary>
        /// Method to add the ViewData to the measBarViewData dictionary.
        /// </summary>
        protected void AddMeasBarViewData()
        {
            // Unlike the amplitude method, this one starts from a fresh ValuesInfo of its own.
            var localInfo = new ValuesInfo();

            localInfo.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            localInfo.MiscItems.Add("UsingGateState", true);

            localInfo.KeyMap.Add("MechanicalAtten", "Mechanical Atten");
            localInfo.KeyMap.Add("MechanicalAttenAuto", "Mechanical Atten Auto");
            localInfo.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            localInfo.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            localInfo.KeyMap.Add("SignalTrackState", "SignalTrackState");
            localInfo.LabelFuncs.Add("SigTrackAnnotation", () => SoftpanelResources.Methods.SigTrack());

            // Provide the Required Enum Types.
            localInfo.EnumTypes.Add("Average Type", typeof(AverageType));
            // Limits the offered averaging types to these three values of AverageType.
            localInfo.EnumTypeLists.Add("Average Type", new List<object>() { AverageType.RMS, AverageType.Log, AverageType.Scalar });


            localInfo.VisibleState.Add("NoiseCorrectionsGui", true);
            // Average State is kept out of this view data.
            localInfo.ExcludeKeys.Add("Average State");


            // SignalTrackState gets its own label delegate, separate from the SigTrackAnnotation
            // label registered above.
            localInfo.LabelFuncs.Add("SignalTrackState", new Func<string>(SoftpanelResources.Methods.SignalTrack));
            InputExtViewData.AddSigIdVisibleState(localInfo, sigIdModeVisible: true);

            // The cast turns the method group into a Func<bool>, so visibility is re-evaluated on
            // each read and follows limits added or removed later.
            localInfo.MiscItems.Add("PassFailVisible", (Func<bool>)IsPassFailAnnotationVisible);

            var item = new MeasBarViewData(Measurement, localInfo, ServiceContext);
            MeasBar = item as IViewDataEx;
        }

        /// <summary>
        /// Registers two boolean values under these names on this view data.
        /// </summary>
        protected void AddMiscViewData()
        {
            AddValue(new LocalBoolValueEx("BarWindowMkrHasTurnedOn"));
            AddValue(new LocalBoolValueEx("ZoomWindowMkrHasTurnedOn"));
        }

        /// <summary>
        /// Returns true only for a GPSAMeasurement whose limit handler reports more than zero
        /// limits. A count of 0, or any other measurement type, gives false.
        /// </summary>
        bool IsPassFailAnnotationVisible()
        {
            bool visible = false;

            if (this.Measurement is Agilent.SA.Measurements.GPSAMeasurement measurement)
            {
                int limitsCount = measurement.Engine.LimitHandler.CLimit();
                visible = limitsCount > 0;
            }

            return visible;
        }

        #endregion members used by both the spectrum and waveform measurement views
        #endregion View Data Plugin
    }
}
