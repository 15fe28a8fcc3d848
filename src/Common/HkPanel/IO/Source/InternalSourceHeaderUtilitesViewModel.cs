/*
 * Shows the header of the selected internal-source ARB waveform file next to the source's live
 * settings, and lets the user clear that header or overwrite it from the current settings.
 * Initialize registers every table row as a named value. File-setting rows are strings formatted
 * from an ArbFileInformation, found in the control's ArbFileList by the lowercased ArbWaveform
 * name. Current-setting rows wrap the control's DataDictionary parameters. The _fileInfo field is
 * the state these methods share: RefreshTheTable fetches it again and rewrites every file-setting
 * row, on each activation and after a clear or save that succeeds. Public properties read rows
 * back by the same keys passed to AddValue, so those keys must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.InternalSource;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    /// <summary>
    /// The attribute ties this viewmodel to its view type. The view binds to the public properties
    /// at the end of the class, and each of those properties fetches a value from Values by the key
    /// it was registered under.
    /// </summary>
    [View(typeof(InternalSourceHeaderUtilitesView))]
    internal class InternalSourceHeaderUtilitesViewModel
    : DialogPageViewModelEx
    {
        private InternalSourceCtrl _internalSourceCtrl; // Instrument Layer - Source Control Object.
        private ArbFileInformation _fileInfo; // Holds information about the currently selected file.
        /// <summary>
        /// The ArbWaveform string parameter from the control's DataDictionary. Its Value is the
        /// selected file name, which is lowercased to key into ArbFileList. It stays null if the
        /// dictionary has no ArbWaveform entry.
        /// </summary>
        private IStringParameter _waveformName;
        private bool _awgnSupported; // Do we build for Awgn support?

        /// <summary>
        /// Shown when there is no file information to format, when AWGN is not supported for a
        /// current-setting row, and in place of a blank file description.
        /// </summary>
        private const string UnknownString = "----";
        /// <summary>
        /// Shown when a header field holds the value that marks it as not set, such as -1.0 for the
        /// sample rate or 255 for the AWGN state.
        /// </summary>
        private const string UnspecifiedString = "Unspecified";

        /// <summary>
        /// Initialize a new instance of the viewmodel class.
        /// </summary>
        /// <param name="model">The model to associate with this viewmodel.</param>
        /// <param name="parent">The parent viewmodel.</param>
        /// <param name="viewLocator">The path you use to access this view.</param>
		/// <param name="serviceContext">The shared service container.</param>
        public InternalSourceHeaderUtilitesViewModel(
            IViewDataEx model,
            IViewModel parent,
            Locator viewLocator,
			ServiceContext serviceContext)
        : base(model, parent, viewLocator, serviceContext)
        {
            // Setup runs here only when the runtime type is exactly this class. A derived type
            // skips it and is left to call Initialize itself.
            if (GetType() == typeof(InternalSourceHeaderUtilitesViewModel))
            {
                Initialize();
            }
            
            // The page title is a function rather than a fixed string, so it is read from the
            // resources each time it is needed.
            Name.GetFunction = () => SoftpanelResources.SourceArbHeaderUtilities;
        }

        // Initializer
        protected void Initialize()
        {
            // The base setup runs before any value is added, so the value collection exists before
            // the AddValue calls below use it.
            base.Initialize();

            // Create/Initialize the automated parameter values.
            _internalSourceCtrl = InstrumentServiceProvider.GetService<IInternalSourceCtrl>() as InternalSourceCtrl;
            // Read once here. It decides whether the AWGN current-setting rows show dictionary
            // values or the unknown marker.
            _awgnSupported = IntSrcCommonFunctions.CheckAwgnSupported();

            // The waveform row and _waveformName are created only when both the control service
            // and its ArbWaveform entry are present. Later lookups go through _waveformName.
            if (_internalSourceCtrl != null && _internalSourceCtrl.DataDictionary.Contains("ArbWaveform"))
            {
                StringParamValue paramVal = new StringParamValue(_internalSourceCtrl.DataDictionary,"ArbWaveform")
                {
                    LabelFunc = ()=> SoftpanelResources.Methods.SourceFileHeaderInformation(),
                };

                // Registers the waveform selector under the key ArbWaveform, which the ArbWaveform
                // property later reads back.
                this.AddValue(paramVal);

                // Keep a local copy of the waveform name for ease...
                _waveformName = _internalSourceCtrl.DataDictionary["ArbWaveform"] as IStringParameter;
            }
          
            // These three values carry fixed column and heading text for the table, not instrument
            // data.
            var concatenator = new LocalStringValue("FileSettings") { LabelFunc = ()=> "Field", Value = "File Settings" };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("CurrentSettings") {Value = "Current Settings"};
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("CurrentSettingDescription") {Value = "CurrentSettingDescription"};
            this.AddValue(concatenator);

            // The clear action has no backing parameter. Invoking it runs OnClearHeader.
            var actionValue = new ActionValue("ClearHeaderAction", null)
            {
                LabelFunc = () => SoftpanelResources.Methods.SourceArbClearHeader(),
                Action = OnClearHeader
            };

            this.AddValue(actionValue);

            // The save action also has no backing parameter. Invoking it runs OnSaveHeader.
            actionValue = new ActionValue("SaveHeaderAction", null)
            {
                LabelFunc = () => SoftpanelResources.Methods.SourceArbSaveHeader(),
                Action = OnSaveHeader
            };

            this.AddValue(actionValue);

            // Order matters: the file-settings rows read _waveformName, which is set just above.
            // Both helpers use _internalSourceCtrl directly, so they rely on the control service
            // having been found.
            AddFileSetingsValues();
            // Current-setting rows are added only for keys present in the DataDictionary, so some
            // of these rows may not exist on a given instrument.
            AddCurrentSetingsValues();
        }

        // Activated
        protected override void Activated(object view)
        {
            // The header is read again every time the page is shown, so a waveform selected or
            // changed since Initialize shows up before the base activation runs.
            RefreshTheTable();
            base.Activated(view);
        }

        // Returns the "File Setting Sample Rate" string representation. 
        private string GetFileSettingSampleRate()
        {
            // The null check keeps every formatter usable before any file information has been
            // loaded.
            if (_fileInfo == null)
                return UnknownString;

            // -1.0 in the header marks the sample rate as not set, so the row shows Unspecified
            // instead of a negative rate.
            if (_fileInfo.Header.Platform_SampleRate == -1.0)
                return UnspecifiedString;

            // The header stores hertz; the row shows megahertz. For example, 150000000 / 1000000.0
            // = 150 gives "150 MHz". Default double-to-string formatting is used, so the decimal
            // separator follows the current culture.
            double SampleRate = _fileInfo.Header.Platform_SampleRate / 1000000.0;
            return SampleRate + " MHz";
        }

        // Returns the "File Setting Runtime Scaling" string representation. 
        private string GetFileSettingRuntimeScaling()
        {
            if (_fileInfo == null)
                return UnknownString;

            // The header stores this field as a float, so the not-set check compares against
            // -1.0f.
            if (_fileInfo.Header.Platform_RuntimeScaling == -1.0f)
                return UnspecifiedString;

            // The stored number is shown as-is with a percent sign, for example 70 becomes "70 %".
            // No scaling or rounding is applied.
            return _fileInfo.Header.Platform_RuntimeScaling + " %";
        }

        // Returns the "File Setting RMS" string representation. 
        private string GetFileSettingRMS()
        {
            if (_fileInfo == null)
                return UnknownString;

            if (_fileInfo.Header.Platform_RMS == -1.0)
                return UnspecifiedString;

            // "F1" rounds to one decimal place in the current culture, so 0.7071 is shown as
            // "0.7".
            return _fileInfo.Header.Platform_RMS.ToString("F1");
        }

        // Returns the "File Setting Marker N Polarity" string representation. 
        private string GetFileSettingMarkerPolarity(int markerIndex)
        {
            if (_fileInfo == null)
                return UnknownString;

            // Each marker owns one bit of the polarity field: marker 1 uses mask 1, marker 2 mask
            // 2, marker 3 mask 4 and marker 4 mask 8. markerIndex is expected to start at 1.
            int polarityMask = (int)Math.Pow(2, (markerIndex - 1));

            // A set bit means Negative. For example, with polarity 5 (binary 0101), marker 3's
            // mask is 4 and 5 & 4 = 4, so the result is Negative; marker 2's mask is 2 and 5 & 2 =
            // 0, so the result is Positive. This field has no Unspecified case.
            if ((_fileInfo.Header.Platform_MarkerPolarity & polarityMask) == polarityMask)
                return "Negative";

            return "Positive";
        }

        // Returns the "File Setting ALC Hold Routing" string representation. 
        private string GetFileSettingALCHoldRounting()
        {
            if (_fileInfo == null)
                return UnknownString;

            // 0 means no marker is routed. Any other value is taken as the marker number, so 2 is
            // shown as "Marker 2".
            if (_fileInfo.Header.Platform_AlcHoldRouting == 0)
                return "None";

            // The number is not range-checked, so a value outside 1 to 4 is still shown as "Marker
            // N".
            return "Marker " + _fileInfo.Header.Platform_AlcHoldRouting;
        }

        // Returns the "File Setting RF Blanking Routing" string representation. 
        private string GetFileSettingRFBlankingRouting()
        {
            if (_fileInfo == null)
                return UnknownString;

            // RF blanking routing uses the same rule as ALC hold: 0 shows None, and N shows
            // "Marker N".
            if (_fileInfo.Header.Platform_PulseRouting == 0)
                return "None";

            return "Marker " + _fileInfo.Header.Platform_PulseRouting;
        }

        // Returns the "File Setting Frequency Offset" string representation. 
        private string GetFileSettingFrequencyOffset()
        {
            if (_fileInfo == null)
                return UnknownString;

            // 9e+99 is the not-set marker for the offset. It is compared exactly, so only that
            // exact double shows Unspecified.
            if (_fileInfo.Header.Platform_FrequencyOffset == 9e+99)
                return UnspecifiedString;

            // The offset is already in hertz and is shown unscaled with current-culture
            // formatting.
            return _fileInfo.Header.Platform_FrequencyOffset + " Hz";
        }

        // Returns the "File Setting AWGN State" string representation. 
        private string GetFileSettingAWGNState()
        {
            if (_fileInfo == null)
                return UnknownString;

            // 255 marks the noise state as not set. Any other value is shown as its number, not as
            // an on or off word.
            if (_fileInfo.Header.Platform_RealtimeNoiseState == 255)
                return UnspecifiedString;

            return _fileInfo.Header.Platform_RealtimeNoiseState.ToString();
        }

        // Returns the "File Setting AWGN C/N Ratio" string representation. 
        private string GetFileSettingAWGNCNRatio()
        {
            if (_fileInfo == null)
                return UnknownString;

            // The C/N ratio is a float field whose not-set marker is 1.0E+37f, so both sides are
            // widened from the same float type before they are compared.
            float o = _fileInfo.Header.Platform_NoiseCnRatio;
            // A stored value of exactly 1.0E+37f gives d = 0. Floats near 1e37 are about 1.27e30
            // apart, so any other stored value lands far outside the tolerance of 2, and the test
            // behaves like an exact match.
            double d = (double)o - (double)1.0E+37f;
            d = Math.Abs(d);
            // Real ratios are formatted with the invariant culture, so the decimal point is always
            // '.'.
            return d < 2 ? UnspecifiedString : _fileInfo.Header.Platform_NoiseCnRatio.ToString(CultureInfo.InvariantCulture);
        }

        // Returns the "File Setting AWGN Carrier BW" string representation. 
        private string GetFileSettingAWGNCarrierBW()
        {
            if (_fileInfo == null)
                return UnknownString;

            // The AWGN bandwidth and carrier RMS rows below all use -1.0 as their not-set marker
            // and format real values with the invariant culture.
            if (_fileInfo.Header.Platform_CarrierBandwidth == -1.0)
                return UnspecifiedString;

            return _fileInfo.Header.Platform_CarrierBandwidth.ToString(CultureInfo.InvariantCulture);
        }
        
        // Returns the "File Setting AWGN Noise BW" string representation. 
        private string GetFileSettingAWGNNoiseBW()
        {
            if (_fileInfo == null)
                return UnknownString;

            if (_fileInfo.Header.Platform_NoiseBandwidth == -1.0)
                return UnspecifiedString;

            return _fileInfo.Header.Platform_NoiseBandwidth.ToString(CultureInfo.InvariantCulture);
        }

        // Returns the "File Setting AWGN Carrier RMS" string representation. 
        private string GetFileSettingAWGNCarrierRMS()
        {
            if (_fileInfo == null)
                return UnknownString;

            if (_fileInfo.Header.Platform_RealtimeNoiseCarrierRmsOverride == -1.0)
                return UnspecifiedString;

            return _fileInfo.Header.Platform_RealtimeNoiseCarrierRmsOverride.ToString(CultureInfo.InvariantCulture);
        }

        // Returns the "File Setting Over range Protection" string representation. 
        private string GetFileSettingOverRangeProtection()
        {
            if (_fileInfo == null)
                return UnknownString;

            // The protection field is a tri-state: 0 is Off, 1 is On, and any other value is
            // Unspecified.
            if (_fileInfo.Header.Platform_DacOverflowProtection == 0)
                return "Off";

            if (_fileInfo.Header.Platform_DacOverflowProtection == 1)
                return "On";

            return UnspecifiedString;
        }

        /// <summary>
        /// Writes a default header into the selected file. It refreshes the table only if the write
        /// succeeds; any failure is reported in a dialog.
        /// </summary>
        private void OnClearHeader()
        {
            // An empty file name stops the action with an error dialog before the control is used.
            if (_waveformName.Value=="")
            {
                XMessageBox msg = new XMessageBox()
                {
                    Title = "Clear Header Error",
                    TitleVisible = true,
                    Message = "Waveform file not selected",
                    Placement = Placement.CursorPosition,
                    Buttons = DialogButtons.Ok,
                    TakeFocus = true,
                    CloseAction = () => { },
                };
                // The dialog service is resolved from the shared service context at the moment the
                // message is shown.
                ServiceContext.Get<IDialogService>().Show(msg);
                // Returning here skips the header write, so nothing changes when no file is
                // selected.
                return;
            }

            try
            {
                // Call the functions that we need to clear the waveform header.
                WaveformHeader desiredHeader = _internalSourceCtrl.GetDefaultHeader();
                // ArbFileList is keyed by lowercase file names, so the selected name is lowercased
                // both for the lookup and for the write.
                var fileName = (_waveformName.Value).ToLowerInvariant();
                // A name missing from the list throws here, and that failure reaches the catch
                // block below as a dialog.
                var fileInfo = _internalSourceCtrl.ArbFileList[fileName];

                // The default header is written to the file first.
                _internalSourceCtrl.DoUpdateWaveformHeader(desiredHeader, fileName, fileInfo);
                // The cached entry gets the new header only after the write has returned. If the
                // write throws, the cached header stays unchanged.
                fileInfo.Header = desiredHeader;
                // The refresh reads the entry that was just updated, so the file-setting rows
                // immediately show the cleared values.
                RefreshTheTable();

            }
            catch (Exception ex)
            {
                // Every exception from the lookup, the header build or the write ends up here. Its
                // message is appended to a fixed prefix and shown with an OK button.
                XMessageBox msg = new XMessageBox()
                {
                    Title = "Clear Header Exception",
                    TitleVisible = true,
                    Message = "Exception in ClearWaveformHeader: " + ex.Message,
                    Placement = Placement.CursorPosition,
                    Buttons = DialogButtons.Ok,
                    TakeFocus = true,
                    CloseAction = () => { },
                };
                ServiceContext.Get<IDialogService>().Show(msg);
            }
        }

        /// <summary>
        /// Builds a header from the source's current settings, writes it to the selected file, and
        /// then updates the cached entry and the table.
        /// </summary>
        private void OnSaveHeader()
        {
            // Uses the same empty-name guard and dialog as the clear action.
            if (_waveformName.Value == "")
            {
                XMessageBox msg = new XMessageBox()
                {
                    Title = "Save Header Error",
                    TitleVisible = true,
                    Message = "Waveform file not selected",
                    Placement = Placement.CursorPosition,
                    Buttons = DialogButtons.Ok,
                    TakeFocus = true,
                    CloseAction = () => { },
                };
                ServiceContext.Get<IDialogService>().Show(msg);
                return;
            }
            
            // Call the functions that we need to update the waveform header.
            try
            {
                // The file entry is fetched first because the control builds the new header from
                // it.
                var fileInfo = _internalSourceCtrl.ArbFileList[_waveformName.Value.ToLowerInvariant()];
                // The header to write is built by the control from the file entry and the source's
                // current settings. As with clear, the cached entry is then given the new header.
                WaveformHeader desiredHeader = _internalSourceCtrl.GetWaveformHeader(fileInfo);
                // This is the same lowercased key used for the lookup above, and it is passed on
                // to the write.
                string fileName = _waveformName.Value.ToLowerInvariant();

                // As with clear, the header is written before the cached entry is changed, so a
                // failed write leaves the cached entry as it was.
                _internalSourceCtrl.DoUpdateWaveformHeader(desiredHeader, fileName, fileInfo);
                fileInfo.Header = desiredHeader;

                // Refreshing shows the saved header in the file-setting rows.
                RefreshTheTable();
            }
            catch (Exception ex)
            {
                XMessageBox msg = new XMessageBox()
                {
                    Title = "Save Header Exception",
                    TitleVisible = true,
                    Message = "Exception in SaveWaveformHeader: " + ex.Message,
                    Placement = Placement.CursorPosition,
                    Buttons = DialogButtons.Ok,
                    TakeFocus = true,
                    CloseAction = () => { },
                };
                // Save failures are reported the same way as clear failures, with the exception
                // message in the dialog body.
                ServiceContext.Get<IDialogService>().Show(msg);
            }
        }

        // Adds the table 'Source Setting' values to the table.
        private void AddCurrentSetingsValues()
        {
            // We need units for source settings.
            var _sourceFrequencyUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            // The frequency units are shared by the sample-rate and baseband-offset rows. The
            // percent units are used only by the runtime-scaling row.
            var _sourceRMSUnits = Units.ParseWithoutSemantics(UnitTerminations.PercentTerminations);

            // Unknown String
            var concatenator = new LocalStringValue("Unknown") { Value = UnknownString, Visibility = VisibilityType.Hidden };
            // A hidden row holding the unknown marker, registered under the key Unknown and
            // exposed through the Unknown property.
            this.AddValue(concatenator);

            // Each current-setting row below is created only if its key exists in the
            // DataDictionary. On an instrument that lacks a key, that row is simply absent.
            if (_internalSourceCtrl.DataDictionary.Contains("SampleRate"))
            {
                // The typed parameter is fetched only to read its limits for the read-only
                // decision below.
                var sr = _internalSourceCtrl.DataDictionary["SampleRate"] as IFrequencyParameter;

                var SampleRate = new NumericParamValue(_internalSourceCtrl.DataDictionary, "SampleRate", null, true)
                {
                    Units = _sourceFrequencyUnits,
                    Visibility = VisibilityType.Hidden,
                    Modifier = sr.MinValue == sr.MaxValue ? new ValueModifier<ParamValue>(s => { s.IsReadOnly = true; }) : null,
                };
                this.AddValue(SampleRate);                
            }

            if (_internalSourceCtrl.DataDictionary.Contains("RunTimeScaling"))
            {
                var RunTimeScaling = new NumericParamValue(_internalSourceCtrl.DataDictionary, "RunTimeScaling", null, true)
                {
                    Units = _sourceRMSUnits,
                    Visibility = VisibilityType.Hidden,
                };
                this.AddValue(RunTimeScaling);
            }

            if (_internalSourceCtrl.DataDictionary.Contains("RMS"))
            {
                var RMS = new NumericParamValue(_internalSourceCtrl.DataDictionary, "RMS", null, true)
                {
                    Units = Units.NoUnits,
                    Visibility = VisibilityType.Hidden,
                };
                this.AddValue(RMS);
            }

            var enumList = new List<object>();
            // The choice list for the marker polarity rows comes from the members of the Marker 1
            // polarity parameter.
            var enumParm = _internalSourceCtrl.DataDictionary.SafeGet<IEnumParameter>(("ArbMkr1Polarity"));
            if (enumParm != null)
            {
                foreach (EnumMemberInfo item in enumParm.Members.GetEnumMemberInfo())
                {
                    // Members with Order 999 are left out of the choice list; every other member
                    // is offered.
                    if (item.Order != 999)
                    {
                        enumList.Add(item.EnumValue);
                    }
                }
            }

            // All four marker polarity rows use the same choice list. Each becomes read-only when
            // the control reports that trigger-out polarity is not allowed.
            if (_internalSourceCtrl.DataDictionary.Contains("ArbMkr1Polarity"))
            {
                var ArbMkr1Polarity = new EnumParamValue(_internalSourceCtrl.DataDictionary, "ArbMkr1Polarity", enumList)
                {
                    Visibility = VisibilityType.Hidden,
                    Modifier = (!_internalSourceCtrl.IsTriggerOutPolarityAllowed) ? new ValueModifier<ParamValue>(s => { s.IsReadOnly = true; }) : null,
                };
                this.AddValue(ArbMkr1Polarity);
            }

            if (_internalSourceCtrl.DataDictionary.Contains("ArbMkr2Polarity"))
            {
                var ArbMkr2Polarity = new EnumParamValue(_internalSourceCtrl.DataDictionary, "ArbMkr2Polarity", enumList)
                {
                    Visibility = VisibilityType.Hidden,
                    Modifier = (!_internalSourceCtrl.IsTriggerOutPolarityAllowed) ? new ValueModifier<ParamValue>(s => { s.IsReadOnly = true; }) : null,
                };
                this.AddValue(ArbMkr2Polarity);
            }

            if (_internalSourceCtrl.DataDictionary.Contains("ArbMkr3Polarity"))
            {
                var ArbMkr3Polarity = new EnumParamValue(_internalSourceCtrl.DataDictionary, "ArbMkr3Polarity", enumList)
                {
                    Visibility = VisibilityType.Hidden,
                    Modifier = (!_internalSourceCtrl.IsTriggerOutPolarityAllowed) ? new ValueModifier<ParamValue>(s => { s.IsReadOnly = true; }) : null,
                };
                this.AddValue(ArbMkr3Polarity);
            }

            if (_internalSourceCtrl.DataDictionary.Contains("ArbMkr4Polarity"))
            {
                var ArbMkr4Polarity = new EnumParamValue(_internalSourceCtrl.DataDictionary, "ArbMkr4Polarity", enumList)
                {
                    Visibility = VisibilityType.Hidden,
                    Modifier = (!_internalSourceCtrl.IsTriggerOutPolarityAllowed) ? new ValueModifier<ParamValue>(s => { s.IsReadOnly = true; }) : null,
                };
                this.AddValue(ArbMkr4Polarity);
            }

            // The same list object is emptied and refilled with the ALC routing members, which
            // serve as the choices for the two routing rows.
            enumList.Clear();
            enumParm = _internalSourceCtrl.DataDictionary.SafeGet<IEnumParameter>(("ArbALCRouting"));
            if (enumParm != null)
            {
                foreach (EnumMemberInfo item in enumParm.Members.GetEnumMemberInfo())
                {
                    if (item.Order != 999)
                    {
                        enumList.Add(item.EnumValue);
                    }
                }
            }

            // The ALC hold routing row becomes read-only under the same flag as the RF blanking
            // row.
            if (_internalSourceCtrl.DataDictionary.Contains("ArbALCRouting"))
            {
                var ArbALCRouting = new EnumParamValue(_internalSourceCtrl.DataDictionary, "ArbALCRouting", enumList)
                {
                    Visibility = VisibilityType.Hidden,
                    Modifier = (!_internalSourceCtrl.IsRFBlankingAllowed) ? new ValueModifier<ParamValue>(s => { s.IsReadOnly = true; }) : null,
                };
                this.AddValue(ArbALCRouting);
            }

            if (_internalSourceCtrl.DataDictionary.Contains("ArbRfBlankRouting"))
            {
                // RF blank routing is offered the ALC routing member list, not a list taken from
                // its own parameter.
                var ArbRfBlankRouting = new EnumParamValue(_internalSourceCtrl.DataDictionary, "ArbRfBlankRouting", enumList)
                {
                    Visibility = VisibilityType.Hidden,
                    Modifier = (!_internalSourceCtrl.IsRFBlankingAllowed) ? new ValueModifier<ParamValue>(s => { s.IsReadOnly = true; }) : null,
                };
                this.AddValue(ArbRfBlankRouting);
            }

            if (_internalSourceCtrl.DataDictionary.Contains("BaseBandFreqOffset"))
            {
                // The baseband offset row is editable only when the control reports that the
                // feature is supported.
                var BaseBandFreqOffset = new NumericParamValue(_internalSourceCtrl.DataDictionary, "BaseBandFreqOffset", null, true)
                {
                    Units = _sourceFrequencyUnits,
                    Visibility = VisibilityType.Hidden,
                    Modifier = (!_internalSourceCtrl.IsBBFreqOffsetSupported) ? new ValueModifier<ParamValue>(s => { s.IsReadOnly = true; }) : null,
                };
                this.AddValue(BaseBandFreqOffset);
            }

            if (_internalSourceCtrl.DataDictionary.Contains("ArbAwgnState"))
            {
                // The AWGN rows are plain strings taken once from the dictionary entry's ToString
                // when the page is built. RefreshTheTable never rewrites them.
                var ArbAwgnState = new LocalStringValue("ArbAwgnState")
                {
                    Value = _awgnSupported ? _internalSourceCtrl.DataDictionary["ArbAwgnState"].ToString() : UnknownString,
                    Visibility = VisibilityType.Hidden
                };

                this.AddValue(ArbAwgnState);
            }

            if (_internalSourceCtrl.DataDictionary.Contains("ArbAwgnCNRatio"))
            {
                var ArbAwgnCNRatio = new LocalStringValue("ArbAwgnCNRatio")
                {
                    Value = _awgnSupported ? _internalSourceCtrl.DataDictionary["ArbAwgnCNRatio"].ToString() : UnknownString,
                    Visibility = VisibilityType.Hidden
                };

                this.AddValue(ArbAwgnCNRatio);
            }

            if (_internalSourceCtrl.DataDictionary.Contains("ArbAwgnNoiseBW"))
            {
                var ArbAwgnNoiseBW = new LocalStringValue("ArbAwgnNoiseBW")
                {
                    Value = _awgnSupported ? _internalSourceCtrl.DataDictionary["ArbAwgnNoiseBW"].ToString() : UnknownString,
                    Visibility = VisibilityType.Hidden
                };

                this.AddValue(ArbAwgnNoiseBW);
            }

            if (_internalSourceCtrl.DataDictionary.Contains("ArbAwgnCarrierBW"))
            {
                var ArbAwgnCarrierBW = new LocalStringValue("ArbAwgnCarrierBW")
                {
                    Value = _awgnSupported ? _internalSourceCtrl.DataDictionary["ArbAwgnCarrierBW"].ToString() : UnknownString,
                    Visibility = VisibilityType.Hidden
                };

                this.AddValue(ArbAwgnCarrierBW);
            }
        }

        // Adds the table 'File Setting' values to the table.
        private void AddFileSetingsValues()
        {
            // Looking up the entry can fail, for example when the name is null or the file is not
            // in the list.
            try
            {
                _fileInfo = _internalSourceCtrl.ArbFileList[_waveformName.Value.ToLowerInvariant()];
            }
            catch
            {
                // Any lookup failure gets an empty ArbFileInformation, so the formatters below
                // still run on a default header instead of throwing.
                _fileInfo = new ArbFileInformation();
            }
            
            // Description, no units.
            var concatenator = new LocalStringValue("FileSettingDescription")
            {
                LabelFunc = ()=>"Waveform File Description",
                Value = _fileInfo.Header.Platform_Description,
            };
            this.AddValue(concatenator);

            // File Setting values
            concatenator = new LocalStringValue("FileSettingSampleRate")
            {
                LabelFunc = ()=>"Sample Rate",
                Value = GetFileSettingSampleRate(),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingRuntimeScaling")
            {
                LabelFunc = ()=>"Runtime Scaling",
                Value = GetFileSettingRuntimeScaling(),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingRMS")
            {
                LabelFunc = ()=>"RMS",
                Value = GetFileSettingRMS(),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingMarker1Polarity")
            {
                LabelFunc = ()=>"Marker 1 Polarity",
                Value = GetFileSettingMarkerPolarity(1),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingMarker2Polarity")
            {
                LabelFunc = ()=>"Marker 2 Polarity",
                Value = GetFileSettingMarkerPolarity(2),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingMarker3Polarity")
            {
                LabelFunc = ()=>"Marker 3 Polarity",
                Value = GetFileSettingMarkerPolarity(3),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingMarker4Polarity")
            {
                LabelFunc = ()=>"Marker 4 Polarity",
                Value = GetFileSettingMarkerPolarity(4),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingALCHoldRounting")
            {
                LabelFunc = ()=>"ALC Hold Rounting",
                Value = GetFileSettingALCHoldRounting(),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingRFBlankingRouting")
            {
                LabelFunc = ()=>"RF Blanking Routing",
                Value = GetFileSettingRFBlankingRouting(),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingFrequencyOffset")
            {
                LabelFunc = ()=>"BB Frequency Offset",
                Value = GetFileSettingFrequencyOffset(),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingAWGNState")
            {
                LabelFunc = ()=>"AWGN State",
                Value = GetFileSettingAWGNState(),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingAWGNCNRatio")
            {
                LabelFunc = ()=>"AWGN C/N Ratio",
                Value = GetFileSettingAWGNCNRatio(),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingAWGNCarrierBW")
            {
                LabelFunc = ()=>"AWGN Carrier BW",
                Value = GetFileSettingAWGNCarrierBW(),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingAWGNNoiseBW")
            {
                LabelFunc = ()=>"AWGN Noise BW",
                Value = GetFileSettingAWGNNoiseBW(),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingAWGNCarrierRMS")
            {
                LabelFunc = ()=>"AWGN Carrier RMS",
                Value = GetFileSettingAWGNCarrierRMS(),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingOverRangeProtection")
            {
                LabelFunc = ()=>"Over Range Protection",
                Value = GetFileSettingOverRangeProtection(),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingUniqueWaveformID")
            {
                LabelFunc = ()=>"Unique Waveform ID",
                Value = _fileInfo.Header.Base_UniqueWaveformId.ToString(),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);

            concatenator = new LocalStringValue("FileSettingLicenseRequired")
            {
                LabelFunc = ()=>"License Required",
                Value = _internalSourceCtrl.getLicenseInfoString(ref _fileInfo),
                Visibility = VisibilityType.Hidden,
            };
            this.AddValue(concatenator);
        }

        // Refresh the current and file settings.
        private void RefreshTheTable()
        {
            try
            {
                // This lookup matches the one in AddFileSetingsValues, so a selection that has
                // gone missing falls back to an empty entry here too.
                _fileInfo = _internalSourceCtrl.ArbFileList[(_waveformName.Value).ToLowerInvariant()];
            }
            catch
            {
                _fileInfo = new ArbFileInformation();
            }
            
            // Description, no units.
            this.Values["FileSettingDescription"].Value = string.IsNullOrEmpty(_fileInfo.Header.Platform_Description.Replace(" ", ""))
                ? UnknownString : _fileInfo.Header.Platform_Description;

            // File Setting values
            this.Values["FileSettingSampleRate"].Value = GetFileSettingSampleRate();
            this.Values["FileSettingRuntimeScaling"].Value = GetFileSettingRuntimeScaling();
            this.Values["FileSettingRMS"].Value = GetFileSettingRMS();

            // The polarity of all four markers is read from the same header field, each through
            // its own bit.
            this.Values["FileSettingMarker1Polarity"].Value = GetFileSettingMarkerPolarity(1);
            this.Values["FileSettingMarker2Polarity"].Value = GetFileSettingMarkerPolarity(2);
            this.Values["FileSettingMarker3Polarity"].Value = GetFileSettingMarkerPolarity(3);
            this.Values["FileSettingMarker4Polarity"].Value = GetFileSettingMarkerPolarity(4);

            this.Values["FileSettingALCHoldRounting"].Value = GetFileSettingALCHoldRounting();
            this.Values["FileSettingRFBlankingRouting"].Value = GetFileSettingRFBlankingRouting();

            this.Values["FileSettingFrequencyOffset"].Value = GetFileSettingFrequencyOffset();

            this.Values["FileSettingAWGNState"].Value = GetFileSettingAWGNState();
            this.Values["FileSettingAWGNCNRatio"].Value = GetFileSettingAWGNCNRatio();
            this.Values["FileSettingAWGNCarrierBW"].Value = GetFileSettingAWGNCarrierBW();
            this.Values["FileSettingAWGNNoiseBW"].Value = GetFileSettingAWGNNoiseBW();
            this.Values["FileSettingAWGNCarrierRMS"].Value = GetFileSettingAWGNCarrierRMS();

            this.Values["FileSettingOverRangeProtection"].Value = GetFileSettingOverRangeProtection();
            // The unique ID is written again from the header that was just fetched, without any
            // not-set handling.
            this.Values["FileSettingUniqueWaveformID"].Value = _fileInfo.Header.Base_UniqueWaveformId.ToString();

            // Called last, because by ref it can replace _fileInfo after all the other rows have
            // been formatted from it.
            this.Values["FileSettingLicenseRequired"].Value = _internalSourceCtrl.getLicenseInfoString(ref _fileInfo);
        }


        /// <summary>
        /// Gets the ArbWaveform property.
        /// </summary>
        public StringParamValue ArbWaveform => (StringParamValue)this.Values["ArbWaveform"];

        /// <summary>
        /// Gets the FileSettings property.
        /// </summary>
        public LocalStringValue FileSettings => (LocalStringValue)this.Values["FileSettings"];

        /// <summary>
        /// Gets the CurrentSettings property.
        /// </summary>
        public LocalStringValue CurrentSettings => (LocalStringValue)this.Values["CurrentSettings"];

        /// <summary>
        /// Gets the CurrentSettingDescription property.
        /// </summary>
        public LocalStringValue CurrentSettingDescription => (LocalStringValue)this.Values["CurrentSettingDescription"];

        /// <summary>
        /// Gets the ClearHeaderAction property.
        /// </summary>
        public ActionValue ClearHeaderAction => (ActionValue)this.Values["ClearHeaderAction"];
        
        /// <summary>
        /// Gets the SaveHeaderAction property.
        /// </summary>
        public ActionValue SaveHeaderAction => (ActionValue)this.Values["SaveHeaderAction"];

        // Current Settings Values.

        /// <summary>
        /// Gets the Unknown property.
        /// </summary>
        public LocalStringValue Unknown => (LocalStringValue)this.Values["Unknown"];

        /// <summary>
        /// Gets the SampleRate property.
        /// </summary>
        public NumericParamValue SampleRate => (NumericParamValue)this.Values["SampleRate"];

        /// <summary>
        /// Gets the RunTimeScaling property.
        /// </summary>
        public NumericParamValue RunTimeScaling => (NumericParamValue)this.Values["RunTimeScaling"];

        /// <summary>
        /// Gets the RMS property.
        /// </summary>
        public NumericParamValue RMS => (NumericParamValue)this.Values["RMS"];

        /// <summary>
        /// Gets the ArbMkr1Polarity property.
        /// </summary>
        public EnumParamValue ArbMkr1Polarity => (EnumParamValue)this.Values["ArbMkr1Polarity"];

        /// <summary>
        /// Gets the ArbMkr2Polarity property.
        /// </summary>
        public EnumParamValue ArbMkr2Polarity => (EnumParamValue)this.Values["ArbMkr2Polarity"];

        /// <summary>
        /// Gets the ArbMkr3Polarity property.
        /// </summary>
        public EnumParamValue ArbMkr3Polarity => (EnumParamValue)this.Values["ArbMkr3Polarity"];

        /// <summary>
        /// Gets the ArbMkr4Polarity property.
        /// </summary>
        public EnumParamValue ArbMkr4Polarity => (EnumParamValue)this.Values["ArbMkr4Polarity"];

        /// <summary>
        /// Gets the ArbALCRouting property.
        /// </summary>
        public EnumParamValue ArbALCRouting => (EnumParamValue)this.Values["ArbALCRouting"];

        /// <summary>
        /// Gets the ArbRfBlankRouting property.
        /// </summary>
        public EnumParamValue ArbRfBlankRouting => (EnumParamValue)this.Values["ArbRfBlankRouting"];

        /// <summary>
        /// Gets the BaseBandFreqOffset property.
        /// </summary>
        public NumericParamValue BaseBandFreqOffset => (NumericParamValue)this.Values["BaseBandFreqOffset"];

        /// <summary>
        /// Gets the ArbAwgnState property.
        /// </summary>
        public LocalStringValue ArbAwgnState => (LocalStringValue)this.Values["ArbAwgnState"];

        /// <summary>
        /// Gets the ArbAwgnCNRatio property.
        /// </summary>
        public LocalStringValue ArbAwgnCNRatio => (LocalStringValue)this.Values["ArbAwgnCNRatio"];

        /// <summary>
        /// Gets the ArbAwgnNoiseBW property.
        /// </summary>
        public LocalStringValue ArbAwgnNoiseBW => (LocalStringValue)this.Values["ArbAwgnNoiseBW"];

        /// <summary>
        /// Gets the ArbAwgnCarrierBW property.
        /// </summary>
        public LocalStringValue ArbAwgnCarrierBW => (LocalStringValue)this.Values["ArbAwgnCarrierBW"];

        /// <summary>
        /// Gets the Description property.
        /// </summary>
        public LocalStringValue FileSettingDescription => (LocalStringValue)this.Values["FileSettingDescription"];


        // File Settings Values.
        /// <summary>
        /// Gets the FileSettingSampleRate property.
        /// </summary>
        public LocalStringValue FileSettingSampleRate => (LocalStringValue)this.Values["FileSettingSampleRate"];

        /// <summary>
        /// Gets the FileSettingRuntimeScaling property.
        /// </summary>
        public LocalStringValue FileSettingRuntimeScaling => (LocalStringValue)this.Values["FileSettingRuntimeScaling"];

        /// <summary>
        /// Gets the FileSettingRMS property.
        /// </summary>
        public LocalStringValue FileSettingRMS => (LocalStringValue)this.Values["FileSettingRMS"];

        /// <summary>
        /// Gets the FileSettingMarker1Polarity property.
        /// </summary>
        public LocalStringValue FileSettingMarker1Polarity => (LocalStringValue)this.Values["FileSettingMarker1Polarity"];

        /// <summary>
        /// Gets the FileSettingMarker2Polarity property.
        /// </summary>
        public LocalStringValue FileSettingMarker2Polarity => (LocalStringValue)this.Values["FileSettingMarker2Polarity"];

        /// <summary>
        /// Gets the FileSettingMarker3Polarity property.
        /// </summary>
        public LocalStringValue FileSettingMarker3Polarity => (LocalStringValue)this.Values["FileSettingMarker3Polarity"];

        /// <summary>
        /// Gets the FileSettingMarker4Polarity property.
        /// </summary>
        public LocalStringValue FileSettingMarker4Polarity => (LocalStringValue)this.Values["FileSettingMarker4Polarity"];

        /// <summary>
        /// Gets the FileSettingALCHoldRounting property.
        /// </summary>
        public LocalStringValue FileSettingALCHoldRounting => (LocalStringValue)this.Values["FileSettingALCHoldRounting"];

        /// <summary>
        /// Gets the FileSettingRFBlankingRouting property.
        /// </summary>
        public LocalStringValue FileSettingRFBlankingRouting => (LocalStringValue)this.Values["FileSettingRFBlankingRouting"];

        /// <summary>
        /// Gets the FileSettingFrequencyOffset property.
        /// </summary>
        public LocalStringValue FileSettingFrequencyOffset => (LocalStringValue)this.Values["FileSettingFrequencyOffset"];

        /// <summary>
        /// Gets the FileSettingAWGNState property.
        /// </summary>
        public LocalStringValue FileSettingAWGNState => (LocalStringValue)this.Values["FileSettingAWGNState"];

        /// <summary>
        /// Gets the FileSettingAWGNCNRatio property.
        /// </summary>
        public LocalStringValue FileSettingAWGNCNRatio => (LocalStringValue)this.Values["FileSettingAWGNCNRatio"];

        /// <summary>
        /// Gets the FileSettingAWGNCarrierBW property.
        /// </summary>
        public LocalStringValue FileSettingAWGNCarrierBW => (LocalStringValue)this.Values["FileSettingAWGNCarrierBW"];

        /// <summary>
        /// Gets the FileSettingAWGNNoiseBW property.
        /// </summary>
        public LocalStringValue FileSettingAWGNNoiseBW => (LocalStringValue)this.Values["FileSettingAWGNNoiseBW"];
        
        /// <summary>
        /// Gets the FileSettingAWGNCarrierRMS property.
        /// </summary>
        public LocalStringValue FileSettingAWGNCarrierRMS => (LocalStringValue)this.Values["FileSettingAWGNCarrierRMS"];

        /// <summary>
        /// Gets the FileSettingOverRangeProtection property.
        /// </summary>
        public LocalStringValue FileSettingOverRangeProtection => (LocalStringValue)this.Values["FileSettingOverRangeProtection"];

        /// <summary>
        /// Gets the FileSettingUniqueWaveformID property.
        /// </summary>
        public LocalStringValue FileSettingUniqueWaveformID => (LocalStringValue)this.Values["FileSettingUniqueWaveformID"];

        /// <summary>
        /// Gets the FileSettingLicenseRequired property.
        /// </summary>
        public LocalStringValue FileSettingLicenseRequired => (LocalStringValue)this.Values["FileSettingLicenseRequired"];
    }
}
