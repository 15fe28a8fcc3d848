/*
 * Amplitude view data with an extra attenuation sub-view, built from the same constructor
 * arguments and added to ViewDataCollection.
 */
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation
{
    internal class MmrAmptdViewData : AmplitudeViewData
    {
        #region Constructors

        public MmrAmptdViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            Atten = new AmplitudeAttenViewData(meas, info, serviceContext);
            ViewDataCollection.Add(Atten);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Set only in the constructor; the hardkey panel reads it to build its attenuation child.
        /// </summary>
        public AmplitudeAttenViewData Atten { get; private set; }

        #endregion
    }
}
