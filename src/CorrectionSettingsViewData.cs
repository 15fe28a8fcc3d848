/*
 * Builds the correction settings view from the measurement's data dictionary. The constructor adds
 * one enum value for choosing the selected correction, with one choice for each element of the
 * AmpcorState array. It then creates one slice for each element of the LimitControlInterpolate
 * array and collects the slices in CorrectionSettingsPropertyCollection.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Vsa;
using Keysight.XFramework;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    internal class CorrectionSettingsViewData: ViewData
    {
        public List<IViewDataEx> CorrectionSettingsPropertyCollection { get; private set; }

        public CorrectionSettingsViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
            : base(meas, info, context)
        {
            Data = meas.DataDictionary;

            CorrectionSettingsPropertyCollection = new List<IViewDataEx>();

            var ampcorStates = Data.SafeGet<Keysight.SA.Data.IBooleanParameterArray>("AmpcorState");
            var localCorrectionCounts = ampcorStates.Size;
            var ampcorSelected = Data.SafeGet<Keysight.SA.Data.IIntParameter>("AmpcorSelected");
            if (ampcorSelected != null)
            {
                var map = new Dictionary<object, LabelProvider>();
                // Keys run from 1 to the array size inclusive, so a size of 3 gives choices 1, 2
                // and 3, each labelled through CorrectionFormat.
                for (int idx = 1; idx <= localCorrectionCounts; idx++)
                {
                    // Each lambda needs its own copy, because a for-loop variable is shared across
                    // iterations and every label would otherwise show the final value, size + 1.
                    int idxFinal = idx;
                    map.Add(idx, new LabelProvider { LabelFunc = () => string.Format(SoftpanelResources.CorrectionFormat, idxFinal) });
                }

                var val = new EnumParamValue(ampcorSelected, map);
                val.LabelFunc = SoftpanelResources.Methods.SelectCorrection1;
                AddValue(val);
            }

            // If the entry is missing or is not an enum array, no slices are built and the
            // collection stays empty.
            var interpolationTypes = Data["LimitControlInterpolate"] as Keysight.SA.Data.IEnumParameterArray;
            if (interpolationTypes != null)
            {
                var d = interpolationTypes.Size;
                for (var i = 0; i < d; i++)
                {
                    var vd = new CorrectionSettingsViewDataSlice(meas, i, info, context);
                    CorrectionSettingsPropertyCollection.Add(vd);
                }
            }
        }

        private class CorrectionSettingsViewDataSlice: ViewDataSlice
        {
            public CorrectionSettingsViewDataSlice(IMeasurementEx meas, int index, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
                : base(meas, index, info, context)
            {
                // Shows the interpolation setting at this slice's index as an EnumLogLin choice.
                AddEnumValue(meas.DataDictionary.SafeGet<Keysight.SA.Data.IEnumParameterArray>("LimitControlInterpolate"), index, typeof(EnumLogLin), SoftpanelResources.Methods.LimitInterpolation);
            }
        }
    }
}
