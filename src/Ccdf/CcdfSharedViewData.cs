/*
 * Shared base for CCDF view data variants, used by `CaldemexCcdfViewData` and `LteCcdfViewData`.
 * It supplies the sweep, amplitude and input/output panels, each built from its own `ValuesInfo`.
 * The sweep panel maps continuous mode and X scale per division in dB. The amplitude panel maps
 * the BBIQ range keys plus the default amplitude keys and limits the mechanical attenuation step
 * to two choices.
 */
using System;
using System.Collections.Generic;

using Agilent.SA.Types;
using Agilent.SA.Measurements.Ccdf;
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.Ccdf
{
    class CcdfSharedViewData : MeasurementViewDataEx
    {
        #region Constructors

        public CcdfSharedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        #endregion

        #region ViewData

        protected override void AddSweepViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // `"Restart"` and `"Pause"` map to `null` rather than to a parameter name.
            info.KeyMap.Add("Restart", null);
            info.KeyMap.Add("Pause", null);
            info.KeyMap.Add("XScalePerDiv", NameStrings.XScalePerDiv);
            // The X scale per division takes a dB termination, matching `CcdfMarkerAdapter`, which
            // formats marker X values in dB.
            info.MiscItems.Add("XScalePerDiv", UnitTerminations.DbTermination);

            this.Sweep = new SweepViewData(this.Measurement, info, this.ServiceContext);
        }

        protected void AddAmplitudeViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("Range", "BBIQ Range Auto");
            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");
            // The default amplitude key map is added on top of the four BBIQ entries already in
            // `info`.
            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);
            List<object> enums = new List<object>();
            enums.Add(MechAttenStep.FiveDb);
            enums.Add(MechAttenStep.TenDb);
            // Only the 5 dB and 10 dB steps are listed for the mechanical attenuation step enum.
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", enums);
            this.Amplitude = new AmplitudeViewData(this.Measurement, info, this.ServiceContext);
        }

        /// <summary>
        /// Read-only by default; the input/output panel gets an empty `ValuesInfo`.
        /// </summary>
        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            InputOutput = CreateInputOutputViewData(readOnlyState, new ValuesInfo(), false);
        }

        #endregion ViewData
    }
}
