using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Trace ViewData
    /// </summary>
    internal class TraceViewData : ViewData
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="meas">IMeasurement</param>
        /// <param name="info">Tree information</param>
        /// <param name="serviceContext">ServiceContext</param>
        public TraceViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Parameters are added only for this exact type. A derived class gets none of these
            // parameters unless it adds them itself.
            if (GetType() == typeof(TraceViewData))
            {
                AddParameters(info);
            }
        }
        #endregion

        #region Methods
        // Utility function to add parameters.
        // This is called by the constructor which is also a constructor of the derived class.
        // Beware if the derived class has its own parameters. They will not be added.
        private void AddParameters(ValuesInfo valuesInfo)
        {
            //SmoothTrace
            var stp = new BooleanParamValue(Data, NameStrings.ViewSmoothTrace)
            {
                InitLabelType = BoolLabelType.Full,
                LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.TraceSmoothing
            };
            // The on/off switch and the window length share the TraceSmoothing label.
            AddValue(stp);
            //WindowLength
            var wlp = new NumericParamValue(Data, NameStrings.ViewSmoothWindowLength, null, true)
            {
                LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.TraceSmoothing,
                Units = new Units("symbols"),
                Converter = new SingleUnitConverter("symbols")
            };
            // The window length is given in symbols, and one unit converter is used for both
            // display and entry.
            AddValue(wlp);
        }
        #endregion
    }
}
