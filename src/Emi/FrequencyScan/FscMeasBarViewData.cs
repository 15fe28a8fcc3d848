/*
 * Builds the measurement-bar entries for the frequency scan: the attenuation, internal preamp,
 * scan type and scan sequence annotations, plus dependency values that follow the active view, the
 * scan counter and the number of scans. The constructor swaps in a mechanical attenuation
 * annotation. InitDataObjects must then run before AddViewValues, because it fetches the three
 * parameters that AddViewValues wires into dependencies. The callbacks keep a snapshot of the scan
 * counter and its surpassed flag. The snapshot is taken only while the active view is "Scan", and
 * it is cleared when that view becomes active or the number of scans changes. GetAverageHold
 * formats the bar text from that snapshot, not from the live counter.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Xsa.Presentation.Utils;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    internal class FscMeasBarViewData : MeasBarViewData
    {
        #region Public Fields

        /// <summary>
        /// Keys of the three dependency values: the active view and number-of-scans callbacks clear
        /// the counter snapshot, and the scan counter callback refreshes it.
        /// </summary>
        public const string ActiveViewNameDependency = "ActiveViewNameDependency"; 
        public const string ScanCounterDependency = "ScanCounterDependency";
        public const string NumberOfScansDependency = "NumberOfScansDependency";
        #endregion Public Fields

        #region Private Fields

        /// <summary>
        /// Cast of the base Measurement; it is read only in OnScanCounterChanged, for
        /// IsCounterSurpassed.
        /// </summary>
        private Agilent.SA.Application.IMeasurement _meas;
        protected IEnumParameter _scanType;
        protected IEnumParameter _scanSeq;
        protected IEnumParameter _remeasType;
        protected IStringParameter _activeViewName;
        protected IIntParameter _scanCounter;
        protected IIntParameter _numberOfScans;
        protected IRelativeAmplitudeParameterArray _scanAtten;
        protected IRelativeAmplitudeParameter _uiAtten;
        protected IBooleanParameterArray _intPreampScan;
        protected IEnumParameterArray _intPreampBandScan;
        /// <summary>
        /// Snapshot from the last counter change seen while the Scan view was active;
        /// GetAverageHold reads both fields, and ResetLatestScanValues sets them back to false and
        /// 0.
        /// </summary>
        private bool _latestCounterIsSurpassed;
        private int _latestScanCounter;

        #endregion Private Fields

        #region Constructor

        public FscMeasBarViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            _meas = Measurement as Agilent.SA.Application.IMeasurement;

            //remove if annotAtten exist
            if (Values.ContainsKey(AttenAnnotationKey))
            {
                // An attenuation annotation already held under this key is removed so that the
                // mechanical attenuation annotation built next replaces it.
                Values.Remove(AttenAnnotationKey);
            }
            AttenAnnotation = MeasBarUtil.SetAttenAnnot(Data, "Mechanical Atten");
            AddValue(AttenAnnotation);
            // InitDataObjects must come first, because AddViewValues hands _activeViewName,
            // _scanCounter and _numberOfScans to the dependency values it creates.
            InitDataObjects();
            AddViewValues();
        }

        #endregion Constructor

        #region Private Methods

        private void InitDataObjects()
        {
            _activeViewName = Data.SafeGet<IStringParameter>("ActiveViewName");
            _scanCounter = Data.SafeGet<IIntParameter>("Average Counter");
            _numberOfScans = Data.SafeGet<IIntParameter>(NameStrings.NumberOfScans);
        }

        private void AddViewValues()
        {
            //atten scan 
            _scanAtten = Data[NameStrings.RangeAtten] as IRelativeAmplitudeParameterArray;
            _uiAtten = Data[NameStrings.UIAttenuation] as IRelativeAmplitudeParameter;
            // Both the per-range attenuation array and the UI attenuation are required; if either
            // is missing, neither attenuation entry is added.
            if (_scanAtten != null && _uiAtten != null)
            {
                // Current Scan Range is 1-based while the attenuation array is 0-based, so range 1
                // reads element 0; the modifier moves the value to the range selected later.
                var currentScanRange = Data.SafeGet<IIntParameter>(ValuesInfo.KeyMap["Current Scan Range"]);
                // Example: with Current Scan Range at 3, the entry reads element 2, and if the
                // range later becomes 1, the modifier moves it to element 0.
                var dvAttenScan = new NumericParamValue(_scanAtten, currentScanRange.Value - 1, "AttenScan")
                    {
                        LabelFunc = SoftpanelResources.Methods.AttenScan,
                        Units = UnitTerminations.DbUnits,
                        Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = currentScanRange.Value - 1, currentScanRange)
                    };
                AddValue(dvAttenScan);

                // The bar annotation shows the single UI attenuation value, not an element of the
                // per-range array; GetAttenuationScan builds its text from _uiAtten.
                var dvAttenScanAnnot = new ComputedValue<string>(Data, AttenScanAnnotationKey, GetAttenuationScan,
                    new object[] { _uiAtten })
                {
                    LabelFunc = SoftpanelResources.Methods.AnnotBar_Atten,
                };
                AddValue(dvAttenScanAnnot);
            }

            // These casts give null when a parameter is missing or has another type, and
            // GetPreampScan checks both arrays before it indexes them.
            _intPreampScan = Data[NameStrings.RangeIntPreampState] as IBooleanParameterArray;
            _intPreampBandScan = Data[NameStrings.RangeIntPreampBand] as IEnumParameterArray;
            // Added even when the preamp arrays are absent; GetPreampScan then returns an empty
            // string. It follows the current scan range too, whose element it shows.
            var intPreampScanAnnot = new ComputedValue<string>(Data, PreampScanAnnotationKey, GetPreampScan,
                new object[] { _intPreampScan, _intPreampBandScan, Data.SafeGet<IIntParameter>(ValuesInfo.KeyMap["Current Scan Range"]) })
            {
                LabelFunc = SoftpanelResources.Methods.AnnotBar_IntPreamp,
            };
            AddValue(intPreampScanAnnot);

            //Annot ScanType
            _scanType = Data[NameStrings.ScanType] as IEnumParameter;
            // Scan type entries are added only when the parameter exists; GetScanType reads
            // _scanType without a null check, so it depends on this guard.
            if(_scanType != null)
            {
                AddEnumValue(NameStrings.ScanType, typeof(ScanType), SoftpanelResources.Methods.ScanType);
                var scanTypeAnnot = new ComputedValue<string>(Data, ScanTypeAnnotationKey, GetScanType, new object[] { _scanType })
                {
                    LabelFunc = SoftpanelResources.Methods.ScanType,
                };
                AddValue(scanTypeAnnot);
            }
            //Annot Scan Sequence
            _scanSeq = Data[NameStrings.ScanSequence] as IEnumParameter;
            _remeasType = Data[NameStrings.RemeasureType] as IEnumParameter;
            if(_scanSeq != null && _remeasType != null)
            {
                AddEnumValue(NameStrings.ScanSequence, typeof(ScanSequence), SoftpanelResources.Methods.ScanSequence);
                // The remeasure type entry starts hidden. Its modifier, tied to _scanSeq, runs
                // UpdateRemeasureTypeVisibility, so the entry appears only for the RemeasureType
                // sequence.
                var EnumRemeasType = new EnumParamValue(Data, NameStrings.RemeasureType)
                {
                    LabelFunc = SoftpanelResources.Methods.RemeasureType,
                    IsVisible = false
                };
                EnumRemeasType.Modifier = new ValueModifier<ParamValue>(UpdateRemeasureTypeVisibility, _scanSeq);

                AddValue(EnumRemeasType);
                var scanSeqAnnot = new ComputedValue<string>(Data, ScanSeqAnnotationKey, GetScanSequence, new object[] { _scanSeq, _remeasType })
                {
                    LabelFunc = SoftpanelResources.Methods.Seq2,
                };
                AddValue(scanSeqAnnot);
            }

            //active view strings dependency
            var activeViewStringDep = new DependencyValue(Data, ActiveViewNameDependency, OnActiveViewNameChanged, _activeViewName);
            AddValue(activeViewStringDep);
            
            // Listed with both the scan counter and _counterSurpassed; OnScanCounterChanged copies
            // the counter and the measurement's surpassed flag.
            var scanCounterDep = new DependencyValue(Data, ScanCounterDependency, OnScanCounterChanged, _scanCounter, _counterSurpassed);
            AddValue(scanCounterDep);
            //need to reset latest counter values when values changed
            var numberOfScanDep = new DependencyValue(Data, NumberOfScansDependency, OnNumberOfScansChanged, _numberOfScans);
            AddValue(numberOfScanDep);
        }

        
        #endregion Private Methods

        #region Private Methods
        private string GetAttenuationScan()
        {
            // Example: a UI attenuation of 10 gives "10 dB".
            return _uiAtten.Value.ToString() + " dB";
        }

        private string GetPreampScan()
        {
            string ret = string.Empty;
            // Read on every call, so the annotation follows the range selected now; range n reads
            // element n - 1 of both preamp arrays, for example range 2 reads element 1.
            var currentScanRange = Data.SafeGet<IIntParameter>(ValuesInfo.KeyMap["Current Scan Range"]);
            // Without both arrays, the result stays an empty string.
            if (_intPreampScan != null && _intPreampBandScan != null)
            {
                // The two high-impedance RF inputs show Off, whatever the preamp setting of the
                // range is.
                switch((SignalInput)_inputPort.Value)
                {
                    case SignalInput.SingleEndedRFHiZ:
                    case SignalInput.DifferentialRFHiZ:
                        ret = SoftpanelResources.Off;
                        break;
                    default:
                        // Off is shown when the band element of the range is null or its preamp
                        // state is false; otherwise the band decides which maximum-frequency text
                        // is looked up in the platform database.
                        if (_intPreampBandScan[currentScanRange.Value - 1] != null && _intPreampScan[currentScanRange.Value - 1].Value)
                        {
                            var _platformDb = Data.SafeGet<System.Collections.Hashtable>("PlatformDatabase");
                            // PreampLowBand shows the low-band maximum frequency; any other band
                            // shows the text from GetPreampMaxFreqStr.
                            ret = _intPreampBandScan[currentScanRange.Value - 1].Value.Equals(PreampBand.PreampLowBand)
                                ? AmplitudePanelUtils.GetPreampLowBandMaxFreqStr(_platformDb)
                                : AmplitudePanelUtils.GetPreampMaxFreqStr(_platformDb);
                        }
                        else
                        {
                            ret = SoftpanelResources.Off;
                        }
                        break;
                }
            }
            return ret; 
        }
        /// <summary>
        /// annot scan type
        /// </summary>
        private string GetScanType()
        {
            // Any value that matches no case, as well as SmoothOriginal itself, shows the
            // SmoothOriginal text.
            switch ((ScanType)_scanType.Value)
            {
                case ScanType.DiscreteOriginal:
                    return SoftpanelResources.DiscreteOriginal;                    
                case ScanType.TimeDomain:
                    return SoftpanelResources.TimeDomain;                  
                case ScanType.SmoothOriginal:
                default:
                    return SoftpanelResources.SmoothOriginal;
            }
        }

        private string GetScanSequence()
        {
            // Values that match no case fall back to the Scan text; the RemeasureType case picks
            // its text from _remeasType.
            switch ((ScanSequence)_scanSeq.Value)
            {
                case ScanSequence.Search:
                    return SoftpanelResources.Search;
                case ScanSequence.ScanSearch:
                    return SoftpanelResources.ScanSearch;
                case ScanSequence.SearchMeasure:
                    return SoftpanelResources.SearchMeasure;
                case ScanSequence.RemeasureType:
                    // RemeasureAll and RemeasureMarked each have their own text, and any other
                    // remeasure type shows the RemeasureCurrent name.
                    if ((RemeasureType)_remeasType.Value == RemeasureType.RemeasureAll)
                    {
                        return SoftpanelResources.RemeasureAll;
                    }
                    else if ((RemeasureType)_remeasType.Value == RemeasureType.RemeasureMarked)
                    {
                        return Agilent.SA.Application.ResourceCatalog.EnumDisplayNames.RemeasureMarked;
                    }
                    else
                    {
                        return Agilent.SA.Application.ResourceCatalog.EnumDisplayNames.RemeasureCurrent;
                    }                    
                case ScanSequence.ScanSearchMeasure:
                    return SoftpanelResources.ScanSearchMeasure;
                case ScanSequence.Scan:
                default:
                    return SoftpanelResources.Scan;
            }
        }

        protected override string GetAverageHold()
        {
            // Uses the snapshot rather than the live counter, so in other views the bar keeps the
            // last Scan-view count against the current number of scans.
            return GetNumberOfScansAnnot(_latestCounterIsSurpassed, _latestScanCounter, _numberOfScans.Value);
        }

        /// <summary>
        /// unify number of scan annot. algorithm 
        /// </summary>
        private string GetNumberOfScansAnnot(bool counterSurpassed, int averageCounter, int averageNumber)
        {
            string ret;
            // Example with 10 scans, each text following the GetAverageHoldAnnot prefix: a
            // surpassed snapshot at counter 10 gives ">10/10", counter 0 gives "--/10", and
            // counter 4 gives "4/10".
            if (counterSurpassed)
                ret = GetAverageHoldAnnot() + ">" + averageCounter + "/" + averageNumber;
            else
            {
                if (averageCounter == 0)
                    ret = GetAverageHoldAnnot() + "--/" + averageNumber;
                else
                    ret = GetAverageHoldAnnot() + averageCounter + "/" + averageNumber;
            }
            return ret;
        }

        private void ResetLatestScanValues()
        {
            // After a reset, GetAverageHold shows "--/N" until the next counter change is captured
            // in the Scan view.
            _latestScanCounter = 0;
            _latestCounterIsSurpassed = false;
        }
        #endregion Private Methods
        #region Protected Methods
        protected override string GetAverageHoldAnnot()
        {
            return SoftpanelResources.NumberOfScans + ": ";
        }
        #endregion
        #region Callback Methods
        void UpdateRemeasureTypeVisibility(ParamValue pv)
        {
            var scanSequence = (ScanSequence)_scanSeq.Value;
            // Shown only for the RemeasureType sequence and hidden for every other sequence.
            if (scanSequence == ScanSequence.RemeasureType)
            {
                pv.IsVisible = true;
            }
            else
            {
                pv.IsVisible = false;
            }
        }
        private void OnActiveViewNameChanged()
        {
            // Entering the Scan view starts the count from "--" instead of showing a value
            // captured on an earlier visit.
            if (_activeViewName.Value == "Scan")
            {
                ResetLatestScanValues();
            }
        }
        private void OnScanCounterChanged()
        {
            // Counter changes while another view is active are ignored, so the snapshot keeps the
            // last value seen in the Scan view.
            if (_activeViewName.Value != "Scan") return;
            _latestScanCounter = _scanCounter.Value;
            _latestCounterIsSurpassed = _meas.IsCounterSurpassed;
        }
        private void OnNumberOfScansChanged()
        {
            // After this, the bar reads "--" against the new number of scans until a counter
            // change is captured.
            ResetLatestScanValues();
        }
        #endregion
    }
}
