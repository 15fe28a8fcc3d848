using System;
using System.IO;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Apd;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Measurements.IFMonitorSpectrum;
using Agilent.SA.Serialize;
using Xsa.Presentation.SaveRecall;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.SaveRecall
{
    // The sole solitary reason for these derived classes to exist is that
    // they vary in a single method definition: the GetDefaultDirectory function.

    [Keysight.XFramework.Presentation.View(typeof(RecallUserLimitView))]
    public class EmiRecallLimitViewModel : RecallFixedCountLimitViewModel
    {
        public EmiRecallLimitViewModel(IViewDataEx model,
                                    Keysight.XFramework.Presentation.IViewModel parent,
                                    Keysight.XFramework.Common.Locator viewLocator,
                                    Keysight.XFramework.Common.ServiceContext serviceContext,
                                    int numberOfLimits,
                                    bool zeroBased = false,
                                    Func<string> selectionLabelFunc = null) :
            base(model, parent, viewLocator, serviceContext, numberOfLimits, zeroBased, selectionLabelFunc)
        {
            // Initialize runs only for this exact type; a derived class must call it from its own
            // constructor.
            if (this.GetType() == typeof(EmiRecallLimitViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The "Emi Import Limit Def Directory" setting decides the folder: Emi gives the
        /// per-measurement folder under global data, any other value gives the instrument folder
        /// for the current application.
        /// </summary>
        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            // Use the defautl directory setting
            if ((Agilent.SA.Measurements.DefaultDirectory)Data.SafeGet<Keysight.SA.Data.IEnumParameter>("Emi Import Limit Def Directory")
                    .Value == Agilent.SA.Measurements.DefaultDirectory.Emi)
            {
                // This path must match the one the save view model builds, so recall opens where
                // limits were saved.
                return Path.Combine(_saveRecallService.GetDataDefaultDirectory(Agilent.SA.Serialize.DataContainerType.Global, null), GetMeasurementPath()); 
            }
            // else it must be set to "Instrument", for which the current directory is the whole memory setting
            return _saveRecallService.GetDataDefaultDirectory(((Agilent.SA.Serialize.DataContainerType)(Agilent.SA.Serialize.DataContainerType.Instrument | Agilent.SA.Serialize.DataContainerType.Emi)), appInfo);
        }

        // Each measurement has it's own default directory, under the global data directory
        private string GetMeasurementPath()
        {
            // Exact type match; derived measurement types get the plain "Limits" folder.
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

    [Keysight.XFramework.Presentation.View(typeof(RecallUserAmpCorView))]
    public class EmiRecallAmpCorViewModel : RecallAmpCorViewModel
    {
        public EmiRecallAmpCorViewModel(IViewDataEx model,
                                     Keysight.XFramework.Presentation.IViewModel parent,
                                     Keysight.XFramework.Common.Locator viewLocator,
                                     Keysight.XFramework.Common.ServiceContext serviceContext) :
            base(model, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(EmiRecallAmpCorViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The "Emi Import Amptd Corr Def Directory" setting chooses between the shared amplitude
        /// correction folder and the base class default.
        /// </summary>
        protected override string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            // Use the defautl directory setting
            if ((Agilent.SA.Measurements.DefaultDirectory)Data.SafeGet<Keysight.SA.Data.EnumParameter>("Emi Import Amptd Corr Def Directory")
                    .Value == Agilent.SA.Measurements.DefaultDirectory.Emi)
            {
                return _saveRecallService.AmpCorDefaultDirectory;
            }
            // else it must be set to "Instrument", for which the current directory is the whole memory setting
            return base.GetDefaultDirectory(appInfo);
        }
    }
}
