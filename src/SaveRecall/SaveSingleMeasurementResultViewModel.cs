using Agilent.SA.Serialize;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// The measurement data page of a measurement that saves its results as one container.
    /// </summary>
    public class SaveSingleMeasurementResultViewModel : SaveMeasurementDataViewModel
    {
        private readonly DataContainerType _dataContainerType;

        /// <param name="dataContainerType">The container the measurement's results are saved in.</param>
        public SaveSingleMeasurementResultViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext,
                                                    DataContainerType dataContainerType = default(DataContainerType))
            : base(model, parent, viewLocator, serviceContext)
        {
            _dataContainerType = dataContainerType;
            if (GetType() == typeof(SaveSingleMeasurementResultViewModel))
            {
                Initialize();
            }
        }

        /// <summary>Offers the measurement results, which are also the default.</summary>
        protected override void InitializeDataTypeDefinition()
        {
            AddDataTypeEntry(new SaveRecallDataTypeEntry<MeasurementDataType>(MeasurementDataType.Measurement, _dataContainerType));
            DefaultDataType = MeasurementDataType.Measurement;
        }
    }
}
