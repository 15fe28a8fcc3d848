/*
 * Concrete analog-demod save panel that offers two data types, the whole measurement and a single
 * trace, and sets up the file dialog for the trace case. Its constructor starts the Initialize
 * chain when it is the concrete type, then refreshes the trace manager once.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    public class ADemodSaveMeasDataViewModel : ADemodSaveMeasurementDataViewModel
    {
        public ADemodSaveMeasDataViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, DemodType demodType) : base(model, parent, viewLocator, serviceContext, demodType)
        {
            if (GetType() == typeof(ADemodSaveMeasDataViewModel))
            {
                Initialize();
            }
        }

        public new void Initialize()
        {
            base.Initialize();
            RefreshOnReentry();
        }
        protected override void InitializeDataTypeDefinition()
        {
            // The trace entry wraps the manager that the base class created for this demod type,
            // so the entry's DataIndex follows the user's trace selection. Measurement stays the
            // default data type.
            AddDataTypeEntry(new SaveRecallDataTypeEntry<MeasurementDataType>(MeasurementDataType.Measurement, DataContainerType.Measurement));
            if(_demodType == DemodType.FM_Stereo)
            {
                AddDataTypeEntry(new FmStereoSaveTraceDataTypeEntry(FmStereoTraceViewDataManager));
            }
            else
            {
                AddDataTypeEntry(new ADemodSaveTraceDataTypeEntry(TraceViewDataManager));
            }
            DefaultDataType = MeasurementDataType.Measurement;
        }

        protected override FileBrowserConfiguration CreateDefaultSaveRecallInfo(FileBrowserShortcutCollection fileBrowserShortcuts)
        {
            FileBrowserConfiguration retval = base.CreateDefaultSaveRecallInfo(fileBrowserShortcuts);
            // Trace saves offer only a CSV filter, with .csv as the default extension; other data
            // types keep the base configuration unchanged.
            if (SelectedDataType == MeasurementDataType.Trace)
            {
                retval.FileFilterDescription = String.Empty;
                retval.FileFilterDescriptions = new string[] { "CSV Files (*.csv)" };
                retval.DefaultFileFilterIndex = 0;
                retval.FileFilter = null;
                retval.DefaultExtension = ".csv";
            }
            return retval;
        }
    }

}
