/*
 * Supplies the capture-buffer variants of the save and recall screens. The save and recall view
 * models each build a child measurement-data view model through CreateMeasDataViewModel, passing
 * it the same model and service context and a child locator. The recall side offers only
 * LteCaptureData in a CustDsp container. The save side offers Traces as MATLAB plus LteCaptureData
 * as CustDsp. Every constructor runs Initialize only when the object is exactly its own type,
 * which leaves a subclass to call it after its own constructor body.
 */
using Agilent.SA.Serialize;
using Xsa.Presentation.SaveRecall;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public class CaptureBufRecallMeasDataViewModel : RecallMeasurementDataViewModel
    {
        public CaptureBufRecallMeasDataViewModel(IViewDataEx model,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(CaptureBufRecallMeasDataViewModel)) { Initialize(); }
        }

        protected override void InitializeDataTypeDefinition()
        {
            // This is the only entry registered, so recall lists a single data type, and that type
            // is also made the default below.
            AddDataTypeEntry(new SaveRecallDataTypeEntry<MeasurementDataType>(MeasurementDataType.LteCaptureData, DataContainerType.CustDsp, 0));

            DefaultDataType = MeasurementDataType.LteCaptureData;
        }
    }

    internal class CaptureBufRecallViewModel : RecallViewModel
    {
        public CaptureBufRecallViewModel(IViewDataEx model,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext,
            bool hasTraces = false,
            bool hasCorrections = false)
            : base(model, parent, viewLocator, serviceContext, hasTraces, hasCorrections)
        {
            if (this.GetType() == typeof(CaptureBufRecallViewModel)) { Initialize(); }
        }

        protected override bool HasMeasData
        {
            get
            {
                // Returns true for every instance, while the save counterpart leaves this to its
                // base class.
                return true;
            }
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            // Model is cast with as, so a model that is not IViewDataEx reaches the child as null.
            return new CaptureBufRecallMeasDataViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), base.ServiceContext);
        }
    }

    internal class CaptureBufSaveViewModel : SaveViewModel
    {
        public CaptureBufSaveViewModel(IViewDataEx model,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext,
            bool hasTraces = false,
            bool hasCorrections = false)
            : base(model, parent, viewLocator, serviceContext, hasTraces, hasCorrections)
        {
            if (this.GetType() == typeof(CaptureBufSaveViewModel)) { Initialize(); }
        }

        protected override IViewModel CreateMeasDataViewModel(string childName)
        {
            return new CaptureBufSaveMeasDataViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), base.ServiceContext);
        }
    }

    public class CaptureBufSaveMeasDataViewModel : SaveMeasurementDataViewModel
    {
        public CaptureBufSaveMeasDataViewModel(IViewDataEx model,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(CaptureBufSaveMeasDataViewModel)) { Initialize(); }
        }

        protected override void InitializeDataTypeDefinition()
        {
            // Entries are registered in order, Traces first and then LteCaptureData, and Traces is
            // made the default below.
            AddDataTypeEntry(new SaveRecallDataTypeEntry<MeasurementDataType>(MeasurementDataType.Traces, DataContainerType.MATLAB, 0));
            AddDataTypeEntry(new SaveRecallDataTypeEntry<MeasurementDataType>(MeasurementDataType.LteCaptureData, DataContainerType.CustDsp, 0));

            DefaultDataType = MeasurementDataType.Traces;
        }
    }
}
