/*
 * Builds a debug result window that lists audio readings and internal measurement state as named
 * values. Initialize runs from the constructor only when the object is exactly this type. It sets
 * fixed titles, casts the measurement, then registers the values. Each value holds a getter lambda
 * rather than a snapshot, so a reading comes from a typed parameter looked up by name in Data or
 * from a method on the cast measurement each time it is evaluated. Only the first four values
 * carry a label function; the rest are registered by name alone.
 */
using System;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Audio
{
    [View(typeof (AudioDebugView))]
    public class AudioDebugViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Set once in Initialize. The getters for state not held in Data dereference it, so it
        /// must be assigned before any value is read.
        /// </summary>
        private AudioMeasurement _meas;

        public AudioDebugViewModel(IViewDataEx viewData, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext)
        {
            // Initialization runs here only for an exact AudioDebugViewModel; for any derived type
            // this constructor skips it.
            if (GetType() == typeof (AudioDebugViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            // Literal name, number and titles are used here instead of localized resource strings.
            ResultName = "Debug";
            ResultNumber = 999;
            WindowTitle.LabelFunc = () => "Debug";
            Name.GetFunction = () => "Debug";

            // The cast throws InvalidCastException if the measurement is not an AudioMeasurement,
            // so this view works only under that measurement.
            _meas = (AudioMeasurement)Measurement;

            // Values are registered after _meas is assigned, though the getters dereference it
            // only when they are evaluated.
            AddValues();
        }

        private void AddValues()
        {
            var audioFrequencyResult = new ResultValueEx("AudioFrequency");
            audioFrequencyResult.LabelFunc = GetFreqDisplay;
            // SafeGet returns the typed parameter interface. Casting it to IParameter<double>
            // exposes the numeric Value, which is read fresh on every evaluation.
            audioFrequencyResult.GetFunction = () => ((IParameter<double>)this.Data.SafeGet<IFrequencyParameter>("AudioFreq")).Value;
            AddValue(audioFrequencyResult);

            var audioLevelResult = new ResultValueEx("AudioLevel");
            audioLevelResult.LabelFunc = GetLevelDisplay;
            audioLevelResult.GetFunction = () => ((IParameter<double>)this.Data.SafeGet<IAmplitudeParameter>("AudioLevel")).Value;
            AddValue(audioLevelResult);

            var audioDistResult = new ResultValueEx("AudioDistortion");
            audioDistResult.LabelFunc = GetDistDisplay;
            audioDistResult.GetFunction = () => ((IParameter<double>)this.Data.SafeGet<IDoubleParameter>("AudioDist")).Value;
            AddValue(audioDistResult);

            var audioSinadResult = new ResultValueEx("AudioSinad");
            audioSinadResult.LabelFunc = GetSinadDisplay;
            audioSinadResult.GetFunction = () => ((IParameter<double>)this.Data.SafeGet<IDoubleParameter>("AudioSinad")).Value;
            AddValue(audioSinadResult);

            var signalLowResult = new ResultValueEx("SigLowHi");
            // SigLow takes precedence. With GetSigLow true and GetSigHi true the value is
            // "SigLow"; with neither set it is an empty string.
            signalLowResult.GetFunction = () => this._meas.GetSigLow() ? "SigLow" : (this._meas.GetSigHi() ? "SigHi" : "");
            AddValue(signalLowResult);

            var averageState = new ResultValueEx("AverageState");
            averageState.GetFunction = () => ((IParameter<bool>)this.Data.SafeGet<IBooleanParameter>("Average State")).Value;
            AddValue(averageState);

            var averageMode = new ResultValueEx("AverageMode");
            // Average Mode yields the ExpRepeat enum member rather than a number.
            averageMode.GetFunction = () => ((IParameter<ExpRepeatParameter.ExpRepeat>)this.Data.SafeGet<IExpRepeatParameter>("Average Mode")).Value;
            AddValue(averageMode);

            var averageCounter = new ResultValueEx("AverageCounter");
            averageCounter.GetFunction = () => ((IParameter<int>)this.Data.SafeGet<IIntParameter>("Average Counter")).Value;
            AddValue(averageCounter);

            // Unlike AverageCounter above, this count comes from a measurement method, not from
            // the "Average Counter" parameter.
            var audioAverageCounter = new ResultValueEx("AudioAverageCounter");
            audioAverageCounter.GetFunction = () => this._meas.GetAudioAverageCounter();
            AddValue(audioAverageCounter);

            var averageNumber = new ResultValueEx("AverageNumber");
            averageNumber.GetFunction = () => ((IParameter<int>)this.Data.SafeGet<IIntParameter>("Average Number")).Value;
            AddValue(averageNumber);

            var currentMeas = new ResultValueEx("CurrentMeas");
            currentMeas.GetFunction = () => this._meas.GetCurrentMeas();
            AddValue(currentMeas);

            // The ...Mac values mirror the four audio results but come from measurement methods,
            // while the first four values read the published parameters. AudioSinadMac uses
            // GetSinadDbResult instead of a ...FromBebop method.
            var audioFrequencyMac = new ResultValueEx("AudioFrequencyMac");
            audioFrequencyMac.GetFunction = () => this._meas.GetFrequencyResultFromBebop();
            AddValue(audioFrequencyMac);

            var audioLevelMac = new ResultValueEx("AudioLevelMac");
            audioLevelMac.GetFunction = () => this._meas.GetLevelResultFromBebop();
            AddValue(audioLevelMac);

            var audioDistMac = new ResultValueEx("AudioDistortionMac");
            audioDistMac.GetFunction = () => this._meas.GetDistortionResultFromBebop();
            AddValue(audioDistMac);

            var audioSinadMac = new ResultValueEx("AudioSinadMac");
            audioSinadMac.GetFunction = () => this._meas.GetSinadDbResult();
            AddValue(audioSinadMac);

            var numOfMacComplete = new ResultValueEx("NumOfMacComplete");
            numOfMacComplete.GetFunction = () => this._meas.NumOfMacComplete;
            AddValue(numOfMacComplete);

            var numOfPoints = new ResultValueEx("NumPoints");
            numOfPoints.GetFunction = () => this._meas.GetNumOfPoints();
            AddValue(numOfPoints);

            var decimation = new ResultValueEx("Decimation");
            decimation.GetFunction = () => this._meas.GetDecimation();
            AddValue(decimation);

            var samplingRate = new ResultValueEx("SamplingRate");
            samplingRate.GetFunction = () => this._meas.GetSamplingRate();
            AddValue(samplingRate);

            var captureTime = new ResultValueEx("CaptureTime");
            captureTime.GetFunction = () => this._meas.GetCaptureTime();
            AddValue(captureTime);

            var autorangeState = new ResultValueEx("AutorangeState");
            autorangeState.GetFunction = () => this._meas.GetAutorangeState();
            AddValue(autorangeState);

            var macAudioRange = new ResultValueEx("MacAudioRange");
            macAudioRange.GetFunction = () => this._meas.GetMacAudioRange();
            AddValue(macAudioRange);

            var macMeasMode = new ResultValueEx("MacMeasMode");
            macMeasMode.GetFunction = () => this._meas.GetMacMeasMode();
            AddValue(macMeasMode);

            var bebopWarning = new ResultValueEx("BebopWarning");
            bebopWarning.GetFunction = () => this._meas.GetBebopWarning();
            AddValue(bebopWarning);

            var bebopInitWarning = new ResultValueEx("BebopInitWarning");
            bebopInitWarning.GetFunction = () => this._meas.GetBebopInitWarning();
            AddValue(bebopInitWarning);
        }

        /// <summary>
        /// Fixed caption text. Unlike the result view's display methods, no tab or value is
        /// appended.
        /// </summary>
        string GetFreqDisplay()
        {
            return "Audio Frequency:";
        }

        string GetLevelDisplay()
        {
            return "Audio Level:";
        }

        string GetDistDisplay()
        {
            return "Audio Distortion:";
        }

        string GetSinadDisplay()
        {
            return "Audio SINAD:";
        }

        protected override void Refresh()
        {
            base.Refresh();
        }
        
        protected override Type ViewType
        {
            get
            {
                return base.ViewType;
            }
        }
    }
}
