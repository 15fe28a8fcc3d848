/*
 * Abstract step in the save-panel chain that fixes the data type to MeasurementDataType and adds
 * the save-recall panel. Its Initialize runs the base initialization first, so the trace manager
 * already exists when the save-to-file panel is set up.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    [View(typeof(SaveMeasurementDataView))]
    public abstract class ADemodSaveMeasurementDataViewModel : ADemodSaveBaseMeasDataViewModel<MeasurementDataType>
    {
        
        public ADemodSaveMeasurementDataViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, DemodType demodType) : base(model, parent, viewLocator, serviceContext,  demodType)
        {
            if (GetType() == typeof(ADemodSaveMeasurementDataViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
            InitializeSaveRecallPanel(@"SaveMeasDataSaveRecallPanel", @"SaveMeasDataSaveToFile", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SaveAs_Slider);
        }

        /// <summary>
        /// Follows the currently selected data type, so switching between Measurement and Trace
        /// changes the file kind.
        /// </summary>
        protected override SaveRecallKind FileKind
        {
            get { return SaveRecallUtils.ToSaveRecallKind(SelectedDataType); }
        }

        protected override String DataTypeSettingName
        {
            get { return "AvailableDataTypes"; }
        }

        protected override Func<String> DataTypeSettingLabelFunc
        {
            get { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.DataType; }
        }
    }
}
