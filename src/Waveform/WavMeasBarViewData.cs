/*
 * Provides the waveform measurement bar data, overriding only how the averaging type becomes
 * display text. GetAverageType reads the inherited _averageType value, casts it to the average
 * type enumeration and returns the matching resource string.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Agilent.SA.Instrument.Shared;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// WAV specialization of <see cref="MeasBarViewData"/>
    /// </summary>
    internal class WavMeasBarViewData : MeasBarViewData
    {
        #region Constructors and Setup

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        public WavMeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        #endregion

        /// <summary>
        /// Get the averaging type
        /// </summary>
        /// <returns>The average type text</returns>
        public override string GetAverageType()
        {
            // Starts empty, so an unexpected type falls through to the default branch and the
            // method returns an empty string.
            string avgType = string.Empty;

            // Ample note: WAV measurement supports Log Pwr average type
            switch((AverageStateFactory.AverageType)_averageType.Value)
            {
                // Five types are mapped. For example, an RMS setting returns the Power resource
                // text and LogPwr returns LogPower.
                case AverageStateFactory.AverageType.LogPwr:
                    avgType = SoftpanelResources.LogPower;
                    break;
                case AverageStateFactory.AverageType.RMS:
                    avgType = SoftpanelResources.Power;
                    break;
                case AverageStateFactory.AverageType.Voltage:
                    avgType = SoftpanelResources.Voltage;
                    break;
                case AverageStateFactory.AverageType.Max:
                    avgType = SoftpanelResources.MaxAvg;
                    break;
                case AverageStateFactory.AverageType.Min:
                    avgType = SoftpanelResources.MinAvg;
                    break;
                default:
                    // After the assertion call, the method returns the empty string set at the
                    // start.
                    AssertUtil.DebugAssert("Unexpected Average Type");
                    break;
            }
            return avgType;
        }
    }
}
