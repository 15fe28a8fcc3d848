/*
 * Backs the external mixer setup page by exposing mixer bias, table type and status values, plus a
 * harmonic table with one row per band of the current mixer setup. Two dependency values drive the
 * page. Changes to the mixer parameter set rebuild the selection text and the per-band row lists.
 * Changes to the connection flag switch the page between locked and editable states. Both handlers
 * run on the dispatcher thread, inline when already there and queued otherwise. The table columns
 * hold or read the same row lists that the handlers rebuild, so a rebuild shows without
 * re-creating the table.
 */
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Keysight.XFramework;
using System.Windows.Threading;

namespace Xsa.Presentation
{
    class InputExtMixerSetupPageViewData : ViewData
    {
        /// <summary>
        /// Keys under which the page's values are registered; the change handlers later look them
        /// up in Values by these keys and cast them to concrete types.
        /// </summary>
        public const string MixerParameterSet = "MixerParameterSet";
        public const string ExtMixConnected = "ExtMixConnected";
        public const string MixerDetected = "MixerDetected";
        public const string MixerSel = "MixerSel";
        public const string ConnectionText = "ConnectionText";
        public const string DetectedStatusImage = "DetectedStatusImage";

        /// <summary>
        /// Row sources for the Harmonic and LoDoubler columns. They are cleared in place and never
        /// replaced, because AddTable hands these exact list instances to the columns.
        /// </summary>
        public List<IParameter> _harmonicList { get; set; }
        public List<IParameter> _loDoublerList { get; set; }
        /// <summary>
        /// Formatted frequency limits, one string per band. They are replaced on each rebuild,
        /// which the MinFreq and MaxFreq columns still see because their getters read the field at
        /// call time.
        /// </summary>
        public List<string> _minFreqList { get; set; }
        public List<string> _maxFreqList { get; set; }

        public LocalDataTable HarmonicTable { get; private set; }

        /// <summary>
        /// Local parameters shown in rows of bands that do not match the live harmonic. They end
        /// every rebuild disabled, and the disconnect path skips them when it re-enables rows.
        /// </summary>
        private IIntParameter _harmonicParam;
        private IBooleanParameter _doublerParam;
        /// <summary>
        /// Snapshot of the UI mixer setup, refreshed by both handlers; its NumBands and per-band
        /// arrays size and fill the table.
        /// </summary>
        private MixerSetup _mixerSetup;
        private IBooleanParameter _usbMixerReady;
        private IEnumParameter _mixerBand;

        public InputExtMixerSetupPageViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            _mixerSetup = ExtMixUtil.GetUIMixerSetup();
            _usbMixerReady = Data.SafeGet<IBooleanParameter>("External Mixer Ready");
            _mixerBand = Data.SafeGet<IEnumParameter>("ExtMixBand");

            _harmonicList = new List<IParameter>();
            _loDoublerList = new List<IParameter>();

            _harmonicParam = new IntParameter();
            _harmonicParam.Key = "Harmonic";

            _doublerParam = new BooleanParameter();
            _doublerParam.Key = "LoDoubler";

            AddEnumValue("HarmonicTableType", typeof(HarmonicTableType), Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TableType, null, null);
            AddOnOffValue("ExtMixBiasState", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MixerBias, null, null);
            AddNumericValue("ExtMixBias", Units.ParseWithoutSemantics(UnitTerminations.MilliAmpereTermination), Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MixerBias, null, null, new SingleUnitConverter("mA", "{0:f2}"));

            // Any change to these measurement parameters re-runs OnExtMixParameterSetChanged,
            // which rebuilds the selection text and the rows.
            AddValue(new DependencyValue(meas.DataDictionary, MixerParameterSet, false, "Harmonic", "LoDoubler", "ExtMixFreqLimits",
                "ExtMixBand", "ExtMixBias", "ExtMixBiasState", "ExtMixCableIFLoss", "Sweep Type", "ExtMixIFType") { ChangedAction = OnExtMixParameterSetChanged });

            // Follows the connection flag so the page locks or unlocks whenever that flag changes.
            AddValue(new DependencyValue(Data, ExtMixConnected, false, "External Mixer Connected") { ChangedAction = OnExternalMixerConnected });
            var temp = new LocalLabel(MixerDetected) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.USBMixerDetected };
            AddValue(temp);
            var tempStrValue = new LocalStringValue(MixerSel) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MixerSelection, Value = "" };
            AddValue(tempStrValue);
            var otherValue = new LocalStringValue("MixerSetupMessage") { Value = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MixerSetupMessage() };
            AddValue(otherValue);
            var connectionStrValue = new LocalStringValue(ConnectionText) { Value = "" };
            AddValue(connectionStrValue);
            var detectedStatusImage = new LocalBoolValue(DetectedStatusImage) { Value = false };
            AddValue(detectedStatusImage);
            AddValue(new ActionValue("MixerPresetsDialogAction", null));
            var usbConnectionAction = new ActionValue("RefreshUsbConnection", null) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RefreshUsbMixerConnection1 };
            usbConnectionAction.Action = () =>
            {
                var bandParam = Data["ExtMixBand"] as IEnumParameter;
                // The band is switched to the USB mixer only when the band parameter exists and
                // the ready flag is present and true; otherwise the action does nothing.
                if (bandParam != null && _usbMixerReady != null && _usbMixerReady.Value)
                {
                    bandParam.Value = ExtMixSelection.USBMixer;
                }
            };

            AddValue(usbConnectionAction);
            // Order matters here. The handlers cast values that must already be registered above.
            // The parameter-set handler also fills the row lists before the connection handler
            // sets their Enabled flags. When this runs off the dispatcher thread, both calls are
            // queued, and AddTable runs first over still-empty lists.
            OnExtMixParameterSetChanged();
            OnExternalMixerConnected();
            AddTable();
        }

        private void OnExtMixParameterSetChanged()
        {
            Action action = () =>
            {
                _mixerSetup = Agilent.SA.Utils.ExtMixUtil.GetUIMixerSetup();
                LocalStringValue mixerSelVal = (LocalStringValue)Values[MixerSel];
                mixerSelVal.Value = Agilent.SA.Utils.ExtMixUtil.GetSelectedMixerSupplementalText(Data, false);
                // Any selection text without "Custom" is marked as a preset; for example, a text T
                // becomes "T (Preset)".
                if (!mixerSelVal.Value.Contains("Custom"))
                {
                    mixerSelVal.Value += " (Preset)";
                }
                GetExtMixDataList();
            };
            // On the dispatcher thread the update runs at once. From another thread it is queued
            // with BeginInvoke, and this method returns before it happens.
            if (Dispatcher.CheckAccess())
            {
                action();
                return;
            }
            Dispatcher.BeginInvoke(action);
        }

        /// <summary>
        /// Rebuilds one row per mixer band. The first band whose harmonic equals the live Harmonic
        /// parameter gets the live Harmonic and LoDoubler parameters, so its row edits the
        /// measurement. Every other band gets the local parameters.
        /// </summary>
        private void GetExtMixDataList()
        {
            _harmonicList.Clear();
            _loDoublerList.Clear();
            _minFreqList = new List<string>();
            _maxFreqList = new List<string>();

			IFrequencyParameter freq = new FrequencyParameter();
            freq.Key = "ExtMixSetup_MinFreq";
            freq.FormatString = "{0:A4}Hz";
            freq.Value = 0.0;

            IFrequencyParameter maxFreq = new FrequencyParameter();
            maxFreq.Key = "ExtMixSetup_MaxFreq";
            maxFreq.FormatString = "{0:A4}Hz";
            maxFreq.Value = 0.0;

            // This flag is cleared after the first match, so if two bands share the live harmonic,
            // only the earlier one gets the live parameters. With no match, every row uses the
            // local parameters.
            bool hasActiveBand = true;
            for (int i = 0; i < _mixerSetup.NumBands; i++)
            {
                if ((hasActiveBand) && (_mixerSetup.Harmonic[i] == Data.SafeGet<IIntParameter>("Harmonic").Value))
                {
                    _harmonicList.Add(Data.SafeGet<IIntParameter>("Harmonic"));
                    _loDoublerList.Add(Data.SafeGet<IBooleanParameter>("LoDoubler"));
                    hasActiveBand = false;
                }
                else
                {
                    // Enabled is raised around the writes and lowered afterwards, so the local
                    // parameter always ends disabled.
                    _harmonicParam.Enabled = true;
                    _harmonicParam.Value = _harmonicParam.DefaultValue = _mixerSetup.Harmonic[i];

                    _harmonicParam.Enabled = false;
                    _harmonicList.Add(_harmonicParam);

                    _doublerParam.Enabled = true;
                    _doublerParam.Value = _doublerParam.DefaultValue = _mixerSetup.LODoubler[i];

                    _doublerParam.Enabled = false;
                    _loDoublerList.Add(_doublerParam);
                }
                // The two frequency parameters serve only as formatters: each band's limits are
                // written in and read back as strings. This keeps both frequency lists the same
                // length as the parameter lists.
                freq.Value = _mixerSetup.MinFreq[i];
                maxFreq.Value = _mixerSetup.MaxFreq[i];
                _minFreqList.Add(freq.FormattedValue);
                _maxFreqList.Add(maxFreq.FormattedValue);
            }
        }

        /// <summary>
        /// Locks or unlocks the page by the External Mixer Connected flag. The External Mixer Ready
        /// flag only decides whether the USB connection text is installed.
        /// </summary>
        private void OnExternalMixerConnected()
        {
            Action action = () =>
            {
                IBooleanParameter usbMixReady = Data.SafeGet<IBooleanParameter>("External Mixer Connected");
                IBooleanParameter mixerReady = Data.SafeGet<IBooleanParameter>("External Mixer Ready");
                bool mixerConnected = usbMixReady.Value;

                bool extUsbMixer = mixerReady.Value;

                LocalLabel mixerDetectedLab = (LocalLabel)Values[MixerDetected];
                LocalStringValue connectionText = (LocalStringValue)Values[ConnectionText];
                ParamValue harmonicTable = (ParamValue)Values["HarmonicTableType"];
                ParamValue mixerBias = (ParamValue)Values["ExtMixBias"];
                ParamValue mixerBiasEnable = (ParamValue)Values["ExtMixBiasState"];
                ActionValue mixerDlg = (ActionValue)Values["MixerPresetsDialogAction"];

                // Read-only flags are reset first because the disconnected path never sets them;
                // this leaves bias, bias state and table type editable there.
                harmonicTable.IsReadOnly = false;
                mixerBias.IsReadOnly = false;
                mixerBiasEnable.IsReadOnly = false;

                if (mixerConnected)
                {
                    _mixerSetup = ExtMixUtil.GetUIMixerSetup();
                    ((LocalBoolValue)Values[DetectedStatusImage]).Value = true;
                    mixerDetectedLab.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.USBMixerDetected;
                    // If this fails, the connection text keeps whatever label function it had
                    // before.
                    if (extUsbMixer && ExtMixUtil.IsUsbMixer(Data))
                    {
                        connectionText.LabelFunc = () => { return ExtMixUtil.GetUSBMixerConnectionText(Data); };
                    }

                    harmonicTable.IsReadOnly = true;
                    mixerBias.IsReadOnly = true;
                    mixerBiasEnable.IsReadOnly = true;
                    foreach (IParameter param in _harmonicList)
                    {
                        param.Enabled = false;
                    }
                    foreach (IParameter param in _loDoublerList)
                    {
                        param.Enabled = false;
                    }
                    mixerDlg.IsReadOnly = true;
                }
                else
                {
                    ((LocalBoolValue)Values[DetectedStatusImage]).Value = false;
                    // Rows holding the local parameters stay disabled; only the live parameters
                    // are re-enabled.
                    foreach (IParameter param in _harmonicList)
                    {
                        if (param != _harmonicParam) param.Enabled = true;
                    }
                    foreach (IParameter param in _loDoublerList)
                    {
                        if (param != _doublerParam) param.Enabled = true;
                    }
                    mixerDetectedLab.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.USBMixerNotDetected;
                    connectionText.LabelFunc = () => { return "Testing external USB mixer description..."; };
                    mixerDlg.IsReadOnly = false;
                }
            };
            if (Dispatcher.CheckAccess())
            {
                action();
                return;
            }
            Dispatcher.BeginInvoke(action);
        }

        private void AddTable()
        {
            // The row count follows the current list; for example, a setup with three bands gives
            // three rows after a rebuild.
            HarmonicTable = new LocalDataTable("HarmonicTable")
            {
                RowCountFunction = () =>
                {
                    return _harmonicList.Count;
                }
            };

            AddValue(HarmonicTable);

            HarmonicTable.AddColumn(new TableNumericViewParameterListColumn("Harmonic", _harmonicList)
            {
                Units = Units.NoUnits,
                LabelFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Harmonic,
                CellVisibilityFunction = (int i) =>
                {
                    // Only the first row shows a harmonic cell; later rows hide it.
                    return (i == 0) ? VisibilityType.Visible : VisibilityType.Hidden;
                }
            });

            IEnumParameter harmonicTableType = Data.SafeGet<IEnumParameter>("HarmonicTableType");

            HarmonicTable.AddColumn(new TableOnOffViewParameterListColumn("LoDoubler", _loDoublerList)
            {
                LabelFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Doubler,
                CellVisibilityFunction = (int i) =>
                {
                    // The doubler cell shows only in the first row, and only while the table type
                    // is not User.
                    return (i == 0 && !harmonicTableType.Value.Equals(HarmonicTableType.User)) ? VisibilityType.Visible : VisibilityType.Hidden;
                },
                Modifier = new ValueModifier<ViewValueWrapperColumnBase>((vvwcb) =>
                {
                    // The modifier is tied to the table type parameter and reinstalls the same
                    // visibility rule on the wrapped column.
                    vvwcb.CellVisibilityFunction = (int i) =>
                    {
                        return (i == 0 && !harmonicTableType.Value.Equals(HarmonicTableType.User)) ? VisibilityType.Visible : VisibilityType.Hidden;
                    };
                }, harmonicTableType)
            });

            // Indexes the string list by row number. This relies on GetExtMixDataList adding one
            // frequency entry for every harmonic row.
            HarmonicTable.AddColumn(new TableResultColumn("MinFreq")
            {
                GetFunction = (int index) => (_minFreqList[index]),
                LabelFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MinFreq
            });

            HarmonicTable.AddColumn(new TableResultColumn("MaxFreq")
            {
                GetFunction = (int index) => (_maxFreqList[index]),
                LabelFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MaxFreq
            });
        }
    }
}
