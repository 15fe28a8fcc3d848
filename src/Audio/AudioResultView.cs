/*
 * Defines result windows for an audio measurement, each showing one main reading plus the other
 * three as auxiliary lines. The abstract base fetches the frequency, level, distortion, SINAD and
 * display-mode parameters once. It then adds a signal proximity label and a ratio reference label,
 * and calls AddMainAuxValues so each derived class picks which reading is main. Every label's
 * modifier is tied to a shared boolean tick that Refresh flips. Only the main line switches to
 * ratio values when the display mode is Ratio; auxiliary lines always show absolute values.
 */
using System;
using System.Linq;
using System.Text;
using Keysight.SA.Data;
using Agilent.SA.Instrument;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Audio
{
    [View(typeof(AudioResultView))]
    public abstract class AudioResultViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Value names shared by all derived views. MainResult always holds whichever reading a
        /// subclass promotes, and each subclass uses three of the four Aux names.
        /// </summary>
        public const string MainResult = "MainResult";
        public const string AuxFreq = "AuxFreq";
        public const string AuxLevel = "AuxLevel";
        public const string AuxDist = "AuxDist";
        public const string AuxSinad = "AuxSinad";
        protected AudioMeasurement _meas;
        /// <summary>
        /// Flipped on every Refresh. The ValueModifiers below take it as their trigger, so its
        /// value matters only by changing.
        /// </summary>
        protected LocalBoolValueEx _updateTick;

        protected IFrequencyParameter _audioFreq;
        protected IAmplitudeParameter _audioLevel;
        protected IDoubleParameter _audioDist;
        protected IDoubleParameter _audioSinad;
        protected IEnumParameter<DisplayMode> _displayMode;

        /// <summary>
        /// Called by Initialize after AddValues, so the proximity and reference labels are
        /// registered before the main and auxiliary results.
        /// </summary>
        protected abstract void AddMainAuxValues();

        #region Public
        /// <summary>
        /// Reused by GetReference and cleared at the start of each call, so no text carries over
        /// between calls.
        /// </summary>
        private StringBuilder _sb = new StringBuilder();
        public AudioResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext)
        {
            // Because the class is abstract, initialization is left to the derived constructors.
            // Each calls Initialize only when it is the exact runtime type, after all constructors
            // have run.
            if (GetType() == typeof(AudioResultViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            ResultName = SoftpanelResources.Result;
            ResultNumber = 1;
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Result);
            Name.GetFunction = SoftpanelResources.Methods.Result;
            // The cast throws if the measurement is not an AudioMeasurement. The proximity
            // modifier and GetReference dereference _meas.
            _meas = (AudioMeasurement)Measurement;

            // create updateTick used by all LocalLabelEx
            _updateTick = new LocalBoolValueEx("UpdateTick") { Value = false };

            // These parameters are looked up once and kept, while the ratio parameters in the
            // Get...Display methods are looked up on every call.
            _audioFreq = Data.SafeGet<IFrequencyParameter>("AudioFreq");
            _audioLevel = Data.SafeGet<IAmplitudeParameter>("AudioLevel");
            _audioDist = Data.SafeGet<IDoubleParameter>("AudioDist");
            _audioSinad = Data.SafeGet<IDoubleParameter>("AudioSinad");
            _displayMode = Data.SafeGet<IEnumParameter<DisplayMode>>("DisplayMode");

            AddValues();
            AddMainAuxValues();
        }

        protected void AddValues()
        {
            var proximityResult = new LocalLabelEx("SigLowHi")
            {
                LabelFunc = SoftpanelResources.Methods.SigLow,
                Modifier = new ValueModifier<LocalLabelEx>((pv) =>
                {
                    // Shown for low signal, ADC over range or FIR out of range. For example,
                    // SigLow false with ADC over range true shows the label with SigHi text, since
                    // only the low-signal case picks SigLow.
                    pv.IsVisible = _meas.GetSigLow() || _meas.GetAdcOverRange() || _meas.GetFirOutOfRange();
                    if (_meas.GetSigLow())
                    {
                        pv.LabelFunc = SoftpanelResources.Methods.SigLow;
                    }
                    else
                    {
                        pv.LabelFunc = SoftpanelResources.Methods.SigHi;
                    }
                    pv.RefreshMetadata();
                }, _updateTick),
            };
            AddValue(proximityResult);

            var displayMode = new LocalLabelEx("Reference")
            {
                LabelFunc = GetReference,
                Modifier = new ValueModifier<LocalLabelEx>(Data, (lb) =>
                {
                    // The reference label is visible only in Ratio mode. GetReference also leaves
                    // out the value outside that mode.
                    lb.IsVisible = _displayMode.Value == DisplayMode.Ratio;
                    lb.RefreshMetadata();
                }, _updateTick),
            };

            AddValue(displayMode);
        }

        /// <summary>
        /// isMain is captured by the closure, so the label recomputes with the same flag each time
        /// it is evaluated. The modifier only refreshes metadata on each tick.
        /// </summary>
        protected LocalLabelEx CreateResult(string resultName, Func<bool, string> labelFunc, bool isMain = false)
        {
            var result = new LocalLabelEx(resultName)
            {
                LabelFunc = () => labelFunc(isMain),
                Modifier = new ValueModifier<LocalLabelEx>((pv) => { pv.RefreshMetadata(); }, _updateTick),
            };
            return result;
        }

        // these resides here for convenience
        protected string GetFreqDisplay(bool isMain = false)
        {
            // Fetched on every call even when unused; it matters only for the main line in Ratio
            // mode.
            var audioRatioFreq = Data.SafeGet<IDoubleParameter>("AudioRatioFreq");

            string ret = "Audio Frequency:\t";

            // Ratio text is used only for the main line in Ratio mode. For example, in Ratio mode
            // an auxiliary frequency line still shows AudioFreq, while the main line shows
            // AudioRatioFreq.
            if ((_displayMode.Value == DisplayMode.Ratio) && isMain)
            {
                return ret + audioRatioFreq.FormattedValue;
            }

            return ret + _audioFreq.FormattedValue;
        }

        protected string GetLevelDisplay(bool isMain = false)
        {
            var audioRatioLevel = Data.SafeGet<IDoubleParameter>("AudioRatioLevel");
            string ret = "Audio Level:\t";
            // Same rule as frequency: main line in Ratio mode shows AudioRatioLevel, every other
            // case shows AudioLevel.
            if ((_displayMode.Value == DisplayMode.Ratio) && isMain)
            {
                return ret + audioRatioLevel.FormattedValue;
            }

            return ret + _audioLevel.FormattedValue;
        }

        protected string GetDistDisplay(bool isMain = false)
        {
            var audioRationDist = Data.SafeGet<IDoubleParameter>("AudioRatioDist");
            string ret = "Audio Distortion:\t";
            if ((_displayMode.Value == DisplayMode.Ratio) && isMain)
            {
                return ret + audioRationDist.FormattedValue;
            }

            return ret + _audioDist.FormattedValue;
        }

        protected string GetSinadDisplay(bool isMain = false)
        {
            var audioRationSinad = Data.SafeGet<IDoubleParameter>("AudioRatioSinad");
            string ret = "Audio SINAD:\t";
            if ((_displayMode.Value == DisplayMode.Ratio) && isMain)
            {
                return ret + audioRationSinad.FormattedValue;
            }
            return ret + _audioSinad.FormattedValue;
        }

        // helper to display reference value
        private string GetReference()
        {
            var loReference = Data.SafeGet<IDoubleParameter>("RatioReference");

            _sb.Clear();
            _sb.Append("(");
            _sb.Append(SoftpanelResources.Ref);
            _sb.Append(" ");
            // Ratio mode gives "(" + Ref + " " + converted value + ")"; any other mode gives just
            // "(" + Ref + " )". The value is formatted by the measurement's
            // AudioConversionHandler.
            if (_displayMode.Value == DisplayMode.Ratio)
            {
                _sb.Append(_meas.AudioConversionHandler.GetRefValue(loReference));
            }
            _sb.Append(")");

            return _sb.ToString();
        }

        protected override void Refresh()
        {
            base.Refresh();
            // update tick to tell refresh other stuffs
            _updateTick.Value = !_updateTick.Value;
         }

        protected override Type ViewType
        {
            get
            {
                return base.ViewType;
            }
        }
    }
        #endregion

        #region Derived View
    /// <summary>
    /// Frequency is the main reading; level, distortion and SINAD are auxiliary.
    /// </summary>
    public class AudioFreqResultViewModel : AudioResultViewModel
    {
        public AudioFreqResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs only when not further subclassed, so it happens once, after every
            // constructor in the chain.
            if (this.GetType() == typeof(AudioFreqResultViewModel))
            {
                Initialize();
            }
        }

        protected override void AddMainAuxValues()
        {
            AddValue(CreateResult(MainResult, GetFreqDisplay, true));
            AddValue(CreateResult(AuxLevel, GetLevelDisplay));
            AddValue(CreateResult(AuxDist, GetDistDisplay));
            AddValue(CreateResult(AuxSinad, GetSinadDisplay));
        }
    }

    /// <summary>
    /// Level is the main reading; frequency, distortion and SINAD are auxiliary.
    /// </summary>
    public class AudioLevelResultViewModel : AudioResultViewModel
    {
        public AudioLevelResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(AudioLevelResultViewModel))
            {
                Initialize();
            }
        }

        protected override void AddMainAuxValues()
        {
            AddValue(CreateResult(MainResult, GetLevelDisplay, true));
            AddValue(CreateResult(AuxFreq, GetFreqDisplay));
            AddValue(CreateResult(AuxDist, GetDistDisplay));
            AddValue(CreateResult(AuxSinad, GetSinadDisplay));
        }
    }

    /// <summary>
    /// SINAD is the main reading; frequency, level and distortion are auxiliary.
    /// </summary>
    public class AudioSinadResultViewModel : AudioResultViewModel
    {
        public AudioSinadResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(AudioSinadResultViewModel))
            {
                Initialize();
            }
        }

        protected override void AddMainAuxValues()
        {
            AddValue(CreateResult(MainResult, GetSinadDisplay, true));
            AddValue(CreateResult(AuxFreq, GetFreqDisplay));
            AddValue(CreateResult(AuxLevel, GetLevelDisplay));
            AddValue(CreateResult(AuxDist, GetDistDisplay));
        }
    }

    /// <summary>
    /// Distortion is the main reading; frequency, level and SINAD are auxiliary.
    /// </summary>
    public class AudioDistResultViewModel : AudioResultViewModel
    {
        public AudioDistResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(AudioDistResultViewModel))
            {
                Initialize();
            }
        }

        protected override void AddMainAuxValues()
        {
            AddValue(CreateResult(MainResult, GetDistDisplay, true));
            AddValue(CreateResult(AuxFreq, GetFreqDisplay));
            AddValue(CreateResult(AuxLevel, GetLevelDisplay));
            AddValue(CreateResult(AuxSinad, GetSinadDisplay));
        }
    }
    #endregion
}
