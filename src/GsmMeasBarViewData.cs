/*
 * Builds the GSM measurement-bar view data: annotations for the ARFCN, the radio standard and
 * band, the burst type and, when marked visible, the burst sync. Each annotation has a label and a
 * getter that formats live parameters from Data. The constructor runs the whole build once the
 * base constructor returns. Each annotation brings its matching setup value with it, either by
 * handing this object to GsmFrequencyViewData or GsmMeasSetupBurstSyncViewData, or by merging in a
 * GsmMeasSetupRadioViewData.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    class GsmMeasBarViewData : ViewData
    {
        #region Properties
        public const string GsmARFCNAnnotationKey = "GsmARFCNAnnotationKey";
        public const string GsmRadioStandardBandAnnotationKey = "GsmRadioStandardBandAnnotationKey";
        public const string GsmBurstTypeAnnotationKey = "GsmBurstTypeAnnotationKey";
        public const string GsmBurstSyncAnnotationKey = "GsmBurstSyncAnnotationKey";
        #endregion // Properties

        public GsmMeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddGsmComponents();
        }

        #region Private Methods
        /// <summary>
        /// Adds the annotations in a fixed order: ARFCN, radio, burst type, then sync; the sync
        /// entry is optional and always comes last.
        /// </summary>
        private void AddGsmComponents()
        {
            AddArfcnAnnotation();
            AddRadioStandardAnnotation();
            AddBurstTypeAnnotation();

            if (IsBurstSyncAnnotationVisible())
            {
                AddBurstSyncAnnotation();
            }
        }

        private bool IsBurstSyncAnnotationVisible()
        {
            // True only when VisibleState exists, holds the burst-sync key and maps it to true; a
            // null map or a missing key both mean hidden, and the ContainsKey check keeps the
            // indexer from throwing on an absent key.
            return (ValuesInfo.VisibleState != null)
                    && ValuesInfo.VisibleState.ContainsKey(GsmBurstSyncAnnotationKey)
                    && ValuesInfo.VisibleState[GsmBurstSyncAnnotationKey];
        }

        private void AddBurstTypeAnnotation()
        {
            var valueEx = new ResultValueEx(GsmBurstTypeAnnotationKey);
            valueEx.LabelFunc = SoftpanelResources.Methods.Burst;
            // The getter is a lambda, so the text is rebuilt from the current BurstType parameter
            // each time the value is read rather than fixed at construction.
            valueEx.GetFunction = () => GetBurstTypeAnnotaionString();
            AddValue(valueEx);

            GsmMeasSetupBurstSyncViewData.AddBurstTypeViewValue(this);
        }

        private string GetBurstTypeAnnotaionString()
        {
            string key = string.Empty;

            // Casts the BurstType enum parameter to GsmBurstType and picks a resource key; for
            // example, Sync gives GsmBurstTypeSyncMeasBar. Any value outside the five cases throws
            // ArgumentException, whose message is the still-empty key.
            switch ((GsmBurstType)Data.SafeGet<IEnumParameter>("BurstType").Value)
            {
                case GsmBurstType.Normal:
                    key = "GsmBurstTypeNormalMeasBar";
                    break;
                case GsmBurstType.Sync:
                    key = "GsmBurstTypeSyncMeasBar";
                    break;
                case GsmBurstType.Access:
                    key = "GsmBurstTypeAccessMeasBar";
                    break;
                case GsmBurstType.HSR:
                    key = "GsmBurstTypeHsrMeasBar";
                    break;
                case GsmBurstType.Mixed:
                    key = "GsmBurstTypeMixedMeasBar";
                    break;
                default:
                    throw new ArgumentException(key);
            }

            return EnumDisplayNames.ResourceManager.GetString(key, EnumDisplayNames.Culture);
        }

        private void AddArfcnAnnotation()
        {
            var valueEx = new ResultValueEx(GsmARFCNAnnotationKey);
            valueEx.LabelFunc = SoftpanelResources.Methods.ARFCN;
            valueEx.GetFunction = () => GetArfcnMeasBarAnnotation();
            AddValue(valueEx);

            GsmFrequencyViewData.AddArfcnViewValue(this);
        }

        private void AddRadioStandardAnnotation()
        {
            var value = new ResultValueEx(GsmRadioStandardBandAnnotationKey);
            value.LabelFunc = SoftpanelResources.Methods.Radio;
            value.GetFunction = () => GetRadioStandardBandAnnotation();
            AddValue(value);

            // Besides the annotation, pulls in the radio setup values by merging a
            // GsmMeasSetupRadioViewData built over the same measurement, ValuesInfo and context,
            // with true as its last argument.
            Merge(new GsmMeasSetupRadioViewData(Measurement, ValuesInfo, ServiceContext, true), null, null);
        }

        private string GetArfcnMeasBarAnnotation()
        {
            // Text is the ARFCN computed from the center frequency, an ideographic space (U+3000),
            // then the center frequency's formatted value in parentheses.
            GsmFrequencyPanelUtilities utilites = new GsmFrequencyPanelUtilities(Data);
            IFrequencyParameter centerFrequency = Data.SafeGet<IFrequencyParameter>("Center Frequency");
            return string.Format("{0}\u3000({1})", utilites.GetArfcnString(centerFrequency.Value), centerFrequency.FormattedValue);
        }

        private string GetRadioStandardBandAnnotation()
        {
            IEnumParameter radioDevice = Data.SafeGet<IEnumParameter>("Radio Device");
            IEnumParameter btsType = Data.SafeGet<IEnumParameter>("BTSType");
            IEnumParameter radioBand = Data.SafeGet<IEnumParameter>("RadioBand");

            // For a BTS the BTS type is prefixed, giving "<BTSType> <device>, <band>"; any other
            // device gives "<device>, <band>". All three parameters are read up front, even when
            // BTSType goes unused.
            if (radioDevice.Value.Equals(RadioDevice.BTS))
            {
                return string.Format("{0} {1}, {2}", btsType.FormattedValue, radioDevice.FormattedValue, radioBand.FormattedValue);
            }
            else
            {
                return string.Format("{0}, {1}", radioDevice.FormattedValue, radioBand.FormattedValue);
            }
        }

        private void AddBurstSyncAnnotation()
        {
            var valueEx = new ResultValueEx(GsmBurstSyncAnnotationKey);
            valueEx.LabelFunc = SoftpanelResources.Methods.Sync;
            valueEx.GetFunction = () => GetBurstSyncAnnotationString();
            AddValue(valueEx);
        }

        private string GetBurstSyncAnnotationString()
        {
            string stringKey = string.Empty;

            // Maps the Burst Sync parameter to a resource key, with None using the plain key None.
            // There is no default branch, so an unlisted value does not throw here and the lookup
            // runs with the empty starting key.
            switch ((GsmBurstSyncType)Data.SafeGet<IEnumParameter>("Burst Sync").Value)
            {
                case GsmBurstSyncType.Tsc:
                    stringKey = "GsmBurstTSC";
                    break;
                case GsmBurstSyncType.Rfamplitude:
                    stringKey = "GsmBurstRfAmplitude";
                    break;
                case GsmBurstSyncType.EDgePmod:
                    stringKey = "GsmBurstPolarModulation";
                    break;
                case GsmBurstSyncType.None:
                    stringKey = "None";
                    break;
            }

            return EnumDisplayNames.ResourceManager.GetString(stringKey, EnumDisplayNames.Culture);
        }
        #endregion // Private Methods
    }
}
