/*
 * Supplies the RF envelope trace view for FSP measurements by reusing the base RF envelope view
 * model with FSP parameter names and a different trace source. The constructor passes the FSP key
 * map to the base and clears the marker adapter the base created. It then runs the shared
 * Initialize, but only when this exact class is instantiated. Initialize ends by calling
 * InitializeContextMenus, and the base version of that method reads MarkerAdapter.Keys, so the
 * empty override here keeps it from running against the null adapter.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Waveform;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// FSP RF envelope trace result view model
    /// </summary>
    public class FSPRfEnvelopeTraceResultViewModel : RfEnvelopeTraceResultViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FSPRfEnvelopeTraceResultViewModel(
            IViewDataEx viewData,
            IViewModel  parent,
            Locator     locator,
            ServiceContext serviceContext) :
                base(viewData, InitValuesInfoFsp(), parent, locator, serviceContext)
        {
            // The base constructor has already created a marker adapter by this point, so this
            // replaces it with null before Initialize runs below.
            MarkerAdapter = null;
            if (GetType() == typeof(FSPRfEnvelopeTraceResultViewModel))
                Initialize(ValuesInfo);
        }

        /// <summary>
        /// Builds the values info with the FSP parameter keys
        /// </summary>
        protected static ValuesInfo InitValuesInfoFsp()
        {
            var info    = new ValuesInfo();

            // These are the same display keys as the base InitValuesInfo, pointed at FSP parameter
            // names; unlike the base map, no YAutoScaling, YAxisUnit or InputZ key and no
            // ReferenceLevel unit list is registered.
            info.KeyMap.Add("XScaleRef",        FSPNameStrings.XRefLevel_RfEnv);
            info.KeyMap.Add("XScalePerDiv",     FSPNameStrings.XScalePerDiv_RfEnv);
            info.KeyMap.Add("XScaleRefPos",     FSPNameStrings.XRefPosition_RfEnv);
            // Info BW is a literal name here rather than an FSPNameStrings entry, and XLeftPopup2
            // reuses it, so both must change together.
            info.KeyMap.Add("XLeftRow2Value", "Info BW");
            info.LabelFuncs.Add("XLeftRow2Value", SoftpanelResources.Methods.DigitalIFBw);
            info.KeyMap.Add("XLeftPopup1",    FSPNameStrings.XRefLevel_RfEnv);
            info.KeyMap.Add("XLeftPopup2",    "Info BW");
            info.KeyMap.Add("XCenterRow1Value", FSPNameStrings.XScalePerDiv_RfEnv);
            info.KeyMap.Add("XCenterPopup1",    FSPNameStrings.XScalePerDiv_RfEnv);
            info.KeyMap.Add("XRightRow2_1Value", FSPNameStrings.ActualAcquisitionTime);
            info.LabelFuncs.Add("XRightRow2_1Value", SoftpanelResources.Methods.MeasTime);
            info.KeyMap.Add("XRightRow2_2Value",   FSPNameStrings.ActualAcquisitionPoints);
            info.KeyMap.Add("XRightPopup1",    FSPNameStrings.XScalePerDiv_RfEnv);
            info.KeyMap.Add("XRightPopup2",    FSPNameStrings.ActualAcquisitionTime);
            info.KeyMap.Add("ReferenceLevel",   FSPNameStrings.YRefLevel_RfEnv);
            info.KeyMap.Add("ScalePerDivision", FSPNameStrings.YScalePerDiv_RfEnv);
            info.KeyMap.Add("YRefPosition",     FSPNameStrings.YRefPosition_RfEnv);

            var yRefPositions = new List<object> { YRefPosition.Top, YRefPosition.Center, YRefPosition.Bottom };
            info.EnumTypes.Add("YRefPosition", typeof(YRefPosition));
            info.EnumTypeLists.Add("YRefPosition", yRefPositions);

            var units = new List<object> { AntennaAmplitudeUnit.RfEnvelope};
            info.EnumTypes.Add("YAxisUnit", typeof(AntennaAmplitudeUnit));
            info.EnumTypeLists.Add("YAxisUnit", units);

            // This identity map for indices 0 to 2 matches the one the base map stores under the
            // same key.
            var map = new Dictionary<int, int> { { 0, 0 }, { 1, 1 }, { 2, 2 } };
            info.MiscItems[XREFPOS_MAP_KEY] = map;
            return info;
        }

        protected override void InitializeContextMenus()
        {
            // Don't populate anything in the ContextMenuViewModel here
        }

        protected override void UpdateTraces()
        {
            var trace = Data.SafeGet<SAListParameter<float>>(FSPNameStrings.RfEnvelopeTrace);
            var interval = Data.SafeGet<ITimeParameter>(FSPNameStrings.SampleInterval).Value;

            // With fewer than two samples the previous trace content and visibility are left as
            // they were.
            if (trace.Value.Length < 2)
                return;

            Traces[0].Update(trace.Value, 0, interval, trace.Value.Length);
            Traces[0].IsVisible = true;

            // Raised after the update so that bindings on Traces refresh.
            NotifyOfPropertyChange(() => Traces);
        }
    }
}
