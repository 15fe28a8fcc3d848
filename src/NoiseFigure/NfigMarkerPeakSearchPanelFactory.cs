/*
 * Extends the marker peak search panel factory with a continuous peak search toggle bound to a
 * boolean parameter chosen by key.
 */
using System;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.NoiseFigure
{
    class NfigMarkerPeakSearchPanelFactory : MarkerPeakSearchPanelFactory
    {
        public NfigMarkerPeakSearchPanelFactory(IDataDictionary dataDictionary) : base(dataDictionary)
        {
        }

        public void RegisterNfigContinuousPeakSearchKey(string keyOfDataObject)
        {
            // The creator is stored now and runs later, once for each marker number it is given.
            // The number is ignored, so every marker gets a toggle bound to the same parameter,
            // which is looked up only when the creator runs.
            Func<int, ParamValue> func = (int markerNumber) =>
            {
                var label = new BooleanParamValue(DataDictionary.SafeGet<IBooleanParameter>(keyOfDataObject), "ContinuousPeak", BoolLabelType.UiDisplay2)
                {
                    InitLabelType = BoolLabelType.Grid,
                    LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ContinuousPeakSearch2,
                };
                return label;
            };
            ParamValueCreators.Add(func);
        }
    }
}
