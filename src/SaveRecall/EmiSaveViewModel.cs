/*
 * Supplies two save view models that differ from their bases only in the default directory they
 * offer. The limit variant builds a path under the global data directory from the measurement's
 * type. The amplitude-correction variant returns the service's AmpCorDefaultDirectory. Each
 * constructor calls Initialize only when the object's exact type is the class itself, which leaves
 * that call to any further subclass.
 */
using System;
using System.IO;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Apd;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Measurements.IFMonitorSpectrum;
using Xsa.Presentation;
using Agilent.SA.Vsa;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    // The sole solitary reason for these derived classes to exist is that
    // they vary in a single method definition: the GetDefaultDirectory function.
    
    public class EmiSaveLimitViewModel : SaveFixedCountLimitViewModel
    {
        public EmiSaveLimitViewModel(IViewDataEx model,
                               Keysight.XFramework.Presentation.IViewModel parent,
                               Keysight.XFramework.Common.Locator viewLocator,
                               Keysight.XFramework.Common.ServiceContext serviceContext,
                               int numberOfLimits,
                               bool zeroBased = false,
                               Func<string> selectionLabelFunc = null) :
            base(model, parent, viewLocator, serviceContext, numberOfLimits, zeroBased, selectionLabelFunc)
        {
            if (this.GetType() == typeof(EmiSaveLimitViewModel))
            {
                Initialize();
            }
        }

        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            // Global data directory plus GetMeasurementPath. For example, a FreqScanMeasurement
            // gives the global directory plus FSCan\Limits. Null is passed as the application
            // info, so appInfo goes unused.
            return Path.Combine(_saveRecallService.GetDataDefaultDirectory(Agilent.SA.Serialize.DataContainerType.Global, null), GetMeasurementPath()); 
        }

        // Each measurement has it's own default directory, under the global data directory
        private string GetMeasurementPath()
        {
            // Exact runtime types are compared, so a subclass of any of these measurements falls
            // through to plain Limits.
            var measType = Measurement.GetType();
            if (measType == typeof(FreqScanMeasurement))
            {
                return "FSCan\\Limits";
            }
            if (measType == typeof(MonitorSpectrumMeasurement))
            {
                return "MON\\Limits";
            }
            if (measType == typeof(ApdMeasurement))
            {
                return "APD\\Limits";
            }
            return "Limits";        // default
        }
    }

    public class EmiSaveAmpCorViewModel : SaveAmpCorViewModel
    {
        public EmiSaveAmpCorViewModel(IViewDataEx model,
                                   Keysight.XFramework.Presentation.IViewModel parent,
                                   Keysight.XFramework.Common.Locator viewLocator,
                                   Keysight.XFramework.Common.ServiceContext serviceContext) :
            base(model, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(EmiSaveAmpCorViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// appInfo is ignored, and the service value is returned unchanged.
        /// </summary>
        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            // Use AmpCorDefaultDirectory
            return _saveRecallService.AmpCorDefaultDirectory;
        }
    }
}
