/*
 * Populates the service diagnostics settings panel with enumerated correction switches. Each
 * switch is added only when the measurement data contains a parameter of that name, and takes its
 * label from the softpanel resource catalog. The baseband IQ entries are shown according to the
 * IoUtils license flag. The two nulling entries are shown according to license info from the
 * logical license handler. Read-only properties return the registered values by the same keys.
 */
using System;
using System.Linq;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Model.Common;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Utils;

namespace Xsa.Presentation
{
    /// <summary>
    /// View model for the Service Diagnostics panel.
    /// </summary>
    [View(typeof (ServiceDiagnosticsPanelView))]

    internal class ServiceDiagnosticsPanelViewModel : SettingsPanelViewModelEx
    {
        
        public ServiceDiagnosticsPanelViewModel(IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) 
            : base (meas, parent, viewLocator,serviceContext)
        {
            // Initialization runs here only when the object is exactly this type; a derived type
            // is left to call Initialize itself.
            if (GetType() == typeof(ServiceDiagnosticsPanelViewModel))
            {
                Initialize();
            }
        }
        
        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = () =>
                Agilent.SA.Application.ResourceCatalog.SoftpanelResources.ServiceDiagnostics;

            //RF Flatness Video Shift
            if (Data.Contains("RFFlatnessVideoShift"))
            {
                var methodEnum = new EnumParamValue(Data, "RFFlatnessVideoShift");
                methodEnum.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RfFlatnessVideoShift;

                AddValue(methodEnum);
            }

            //RF Flatness Temperature Gain and Tilt
            if (Data.Contains("RFFlatnessTemperatureGainAndTilt"))
            {
                var methodEnum = new EnumParamValue(Data, "RFFlatnessTemperatureGainAndTilt");
                methodEnum.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TemperatureGainAndTilt;

                AddValue(methodEnum);
            }

            //IF Flatness Corrections
            if (Data.Contains("IFFlatnessCorrections"))
            {
                var methodEnum = new EnumParamValue(Data, "IFFlatnessCorrections");
                methodEnum.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.IFFlatness;

                AddValue(methodEnum);
            }

            //Snapshot alignments
            if (Data.Contains("SnapshotAlignments"))
            {
                var methodEnum = new EnumParamValue(Data, "SnapshotAlignments");
                methodEnum.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SnapshotAlignments;

                AddValue(methodEnum);
            }

            // Bbiq Cal
            if (Data.Contains("BBIQ Cal FreqCorrections"))
            {
                EnumParamValue methodEnum = new EnumParamValue(Data, "BBIQ Cal FreqCorrections");
                methodEnum.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.IqFreqResponse;
                // Visibility is taken from the license flag once, when the value is created;
                // nothing in this class updates it afterwards.
                methodEnum.IsVisible = IoUtils.BbiqIsLicensed;

                AddValue(methodEnum);
            }
            // The gain corrections entry is independent of the frequency one: either can be
            // present without the other, and both share the same license visibility.
            if (Data.Contains("BBIQ Cal GainCorrections"))
            {
                EnumParamValue methodEnum = new EnumParamValue(Data, "BBIQ Cal GainCorrections");
                methodEnum.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.IqGain;
                methodEnum.IsVisible = IoUtils.BbiqIsLicensed;

                AddValue(methodEnum);
            }
            //LoNulling
            ILogicalLicenseHandler licenseHandler = LicenseHandlerHelper.GetLicenseHandler();
            ILogicalLicenseInfo licinfoLONulling = licenseHandler.GetLicenseInfo("LoNulling");
            if (Data.Contains("LoNulling"))
            {
                EnumParamValue methodEnum = new EnumParamValue(Data, "LoNulling");
                methodEnum.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.LoFeedthruNulling;
                // As with the IQ entries, visibility comes from State as read during
                // initialization.
                methodEnum.IsVisible = licinfoLONulling.State;

                AddValue(methodEnum);
            }
            //ImNulling
            ILogicalLicenseInfo licinfoImNulling = licenseHandler.GetLicenseInfo("ImNulling");
            if (Data.Contains("ImNulling"))
            {
                EnumParamValue methodEnum = new EnumParamValue(Data, "ImNulling");
                methodEnum.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.IntermodNulling;
                methodEnum.IsVisible = licinfoImNulling.State;

                AddValue(methodEnum);
            }
        }

        public EnumParamValue RFFlatnessVideoShift
        {
            // Each getter indexes Values with the key passed to AddValue and casts, so it depends
            // on the matching Data.Contains check having succeeded during Initialize.
            get { return (EnumParamValue)Values["RFFlatnessVideoShift"]; }
        }

        public EnumParamValue RFFlatnessTemperatureGainAndTilt
        {
            get { return (EnumParamValue)Values["RFFlatnessTemperatureGainAndTilt"]; }
        }

        public EnumParamValue IFFlatnessCorrections
        {
            get { return (EnumParamValue)Values["IFFlatnessCorrections"]; }
        }

        public EnumParamValue SnapshotAlignments
        {
            get { return (EnumParamValue)Values["SnapshotAlignments"]; }
        }

        //BBIQ Cal
        public EnumParamValue BbiqCalFreqCorrections
        {
            // These property names differ from their keys, which contain spaces; the string here
            // must stay identical to the one used in Initialize.
            get { return (EnumParamValue)Values["BBIQ Cal FreqCorrections"]; }
        }

        public EnumParamValue BbiqCalGainCorrections
        {
            get { return (EnumParamValue)Values["BBIQ Cal GainCorrections"]; }
        }

        public EnumParamValue LoNulling
        {
            get { return (EnumParamValue)Values["LoNulling"]; }
        }

        public EnumParamValue ImNulling
        {
            get { return (EnumParamValue)Values["ImNulling"]; }
        }
    }
}
