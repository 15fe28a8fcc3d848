/*
 * View model for a tab that sets up inner offset bandwidth settings. Its constructor starts setup
 * only for this exact type. Setup then runs the base setup and adds three parameter values and an
 * offset detector. Last, it registers one results table per table type.
 */
using System.Xml.Serialization;

using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;


using Agilent.SA.Dsp;
using Keysight.SA.Data;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.GpsaEngine;

using Agilent.SA.Types;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Sem
{
    #region ■■■■■■■■ SemInnerOffsetBWTabViewModel ■■■■■■■■
    [View(typeof(SemOffsetBWTabView))]
    internal class SemInnerOffsetBWTabViewModel : SemOffsetBWTabViewModelBase
    {
        public SemInnerOffsetBWTabViewModel(IViewDataEx viewData,
             ValuesInfo valuesInfo,
            IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, valuesInfo, parent, viewLocator, serviceContext)
        {
            // A derived type skips setup here and must call Initialize itself, so setup never runs
            // twice.
            if (this.GetType() == typeof(SemInnerOffsetBWTabViewModel)) this.Initialize(valuesInfo);
    
        }

        #region ====初期化
        protected void Initialize(ValuesInfo valuesInfo)
        {
            // Base setup goes first so that the inherited members used below are ready.
            base.Initialize(valuesInfo);

            this.Name.GetFunction = SoftpanelResources.Methods.SemInnerOffsetBandwidth;
            // Only the frequency define value also takes valuesInfo; the two cumulate mask values
            // are built from Data alone.
            this.AddValue(SemMeasSetupViewData.GetInnerOffsetFrequencyDefineParamValue(valuesInfo, Data));
            this.AddValue(SemMeasSetupViewData.GetInnerOffsetCumulateMaskStateParamValue(Data));
            this.AddValue(SemMeasSetupViewData.GetInnerOffsetCumulateMaskStopFreqParamValue(Data));
            this.AddOffsetDetector();

            // Bts and Ms results each get their own table, built from their own set of key names.
            this.AddLocalDataTable(ResultsTableType.Bts, this.CreateDataTable("SemInnerOffsetBWBts", SemKeyNames.NamesForBtsInnerOffset));
            this.AddLocalDataTable(ResultsTableType.Ms, this.CreateDataTable("semInnerOffsetBWMs", SemKeyNames.NamesForMsInnerOffset));
        }
        #endregion
    }
    #endregion ■■■■■■■■ SemInnerOffsetBWTabViewModel ■■■■■■■■
}
