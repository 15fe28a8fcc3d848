/*
 * Supplies the trace hardkey manager with ACP-specific trace and detector panel factories. It
 * passes along the inherited measurement, values info and service context, so trace and detector
 * controls follow the ACP measurement method.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation
{
    public class AcpTraceHardkeyViewDataManager : TraceHardkeyViewDataManager
    {
        public AcpTraceHardkeyViewDataManager(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context) { }

        /// <summary>
        /// The restart action labels are passed unchanged to the ACP trace panel factory.
        /// </summary>
        protected override TracePanelViewDataFactory CreateTracePanelViewDataManager(int numOfTraces, Dictionary<object, Func<string>> clearRestartActionLabel)
        {
            var tracePanelDataManager = new AcpTracePanelViewDataFactory(Measurement, ValuesInfo, ServiceContext, numOfTraces, clearRestartActionLabel);
            return tracePanelDataManager;
        }

        /// <summary>
        /// Returns the ACP detector factory, which locks detector controls under the GSM and
        /// Cdma2000 methods.
        /// </summary>
        protected override DetectorPanelViewDataFactory CreateDetectorPanelViewDataManager(int numOfTraces, IEnumerable<KeyValuePair<object, LabelProvider>> detctorEnumLabels)
        {
            var detectorPanelDataManager = new AcpDetectorPanelViewDataFactory(Measurement, ValuesInfo, ServiceContext, numOfTraces, detctorEnumLabels);
            return detectorPanelDataManager;
        }
    }
}
