/*
 * Presents two settings tables for an audio measurement. The left table has five rows (detector,
 * filters, de-emphasis) and the right has three (input ranging and range). Each table has a
 * RowHeader column and a ResultColumn column, and their GetFunction is called per row index, so
 * cell text is computed on demand from the current parameters in Data. The enum-to-display-name
 * maps are filled once in Initialize, and the SettingsTable properties reach the tables through
 * Values by their keys.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Audio
{
    [View(typeof(AudioMetricsView))]
    public class AudioMetricsViewModel : ResultViewModelEx
    {
        #region Member variables
        /// <summary>
        /// These are the keys under which the two tables are added to Values; the SettingsTable
        /// properties cast the entries back using the same keys.
        /// </summary>
        private string _settingsTable = "SettingsTable";
        private string _settingsTableRight = "SettingsTableRight";

        /// <summary>
        /// These maps give each filter or de-emphasis enum value its display name. PopulateStrings
        /// fills them once and GetLeftColumnResult reads them.
        /// </summary>
        private Dictionary<LowPassFilter, string> _lpfStrings = new Dictionary<LowPassFilter, string>();
        private Dictionary<HighPassFilter, string> _hpfStrings = new Dictionary<HighPassFilter, string>();
        private Dictionary<BandPassFilter, string> _bpfStrings = new Dictionary<BandPassFilter, string>();
        private Dictionary<MmrDeEmphasis, string> _deemphasisStrings = new Dictionary<MmrDeEmphasis, string>();
        #endregion

        #region AudioMetricsViewModel
        public AudioMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof (AudioMetricsViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The string maps are filled before the tables are added, so they are ready before any
        /// cell function can read them.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            ResultName = SoftpanelResources.Settings;
            ResultNumber = 2;
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Settings);
            Name.GetFunction = SoftpanelResources.Methods.Settings;

            PopulateStrings();
            ConfigureLeftTable();
            ConfigureRightTable();
        }

        /// <summary>
        /// Valid only after ConfigureLeftTable has added the table; the cast throws if the entry
        /// under this key is of another type.
        /// </summary>
        public LocalDataTable SettingsTable { get { return (LocalDataTable)Values[_settingsTable]; } }

        public LocalDataTable SettingsTableRight { get { return (LocalDataTable)Values[_settingsTableRight]; } }

        #endregion AudioMetricsViewModel

        #region Helper Functions

        /// <summary>
        /// Each Add throws ArgumentException on a duplicate key, so this must run once per
        /// instance. Here it is called only from Initialize.
        /// </summary>
        private void PopulateStrings()
        {
            _lpfStrings.Add(LowPassFilter.None, EnumDisplayNames.None);
            _lpfStrings.Add(LowPassFilter.LPF_3kHz, EnumDisplayNames.LPF3KHz);
            _lpfStrings.Add(LowPassFilter.LPF_15kHz, EnumDisplayNames.LPF15KHz);
            _lpfStrings.Add(LowPassFilter.LPF_30kHz, EnumDisplayNames.LPF30KHz);
            _lpfStrings.Add(LowPassFilter.LPF_80kHz, EnumDisplayNames.LPF80KHz);

            _hpfStrings.Add(HighPassFilter.None, EnumDisplayNames.None);
            _hpfStrings.Add(HighPassFilter.HPF_50Hz, EnumDisplayNames.HPF50Hz);
            _hpfStrings.Add(HighPassFilter.HPF_300Hz, EnumDisplayNames.HPF300Hz);
            _hpfStrings.Add(HighPassFilter.HPF_400Hz, EnumDisplayNames.HPF400Hz);

            _bpfStrings.Add(BandPassFilter.None, EnumDisplayNames.None);
            _bpfStrings.Add(BandPassFilter.CCITT, EnumDisplayNames.FilterCcitt);

            _deemphasisStrings.Add(MmrDeEmphasis.Off, EnumDisplayNames.Off);
            _deemphasisStrings.Add(MmrDeEmphasis.Deemphasis25us, EnumDisplayNames.Deemphasis25us);
            _deemphasisStrings.Add(MmrDeEmphasis.Deemphasis50us, EnumDisplayNames.Deemphasis50us);
            _deemphasisStrings.Add(MmrDeEmphasis.Deemphasis75us, EnumDisplayNames.Deemphasis75us);
            _deemphasisStrings.Add(MmrDeEmphasis.Deemphasis750us, EnumDisplayNames.Deemphasis750us);
        }

        private void ConfigureLeftTable()
        {
            // RowCountFunction fixes the left table at five rows, matching cases 0 to 4 in both
            // its header function and its result function.
            AddValue(new LocalDataTable(_settingsTable) { RowCountFunction = () => 5 });
            SettingsTable.AddColumn(new TableResultColumn("RowHeader") { GetFunction = (i) => GetLeftColumnHeader(i) });
            SettingsTable.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = (i) => GetLeftColumnResult(i) });
        }

        private string GetLeftColumnHeader(int rowNumber)
        {
            switch (rowNumber)
            {
                case 0: return SoftpanelResources.Methods.Detector();
                case 1: return SoftpanelResources.Methods.LowpassFilter();
                case 2: return SoftpanelResources.Methods.HighpassFilter();
                case 3: return SoftpanelResources.Methods.BandpassFilter();
                case 4: return SoftpanelResources.Methods.DeEmphasis();
                default: return string.Empty;
            }
        }

        /// <summary>
        /// All four parameters are fetched on every cell request, whichever row is asked. Rows 1 to
        /// 4 index a map with the parameter's current value: for example, LPFilter holding
        /// LPF_15kHz gives EnumDisplayNames.LPF15KHz. A value absent from its map makes the indexer
        /// throw KeyNotFoundException.
        /// </summary>
        private string GetLeftColumnResult(int rowNumber)
        {
            IEnumParameter<LowPassFilter> lpf = Data.SafeGet<IEnumParameter<LowPassFilter>>("LPFilter");
            IEnumParameter<HighPassFilter> hpf = Data.SafeGet<IEnumParameter<HighPassFilter>>("HPFilter");
            IEnumParameter<BandPassFilter> bpf = Data.SafeGet<IEnumParameter<BandPassFilter>>("BPFilter");
            IEnumParameter<MmrDeEmphasis> deEmphasis = Data.SafeGet<IEnumParameter<MmrDeEmphasis>>("Deemphasis");

            switch (rowNumber)
            {
                // Row 0 is constant text; no parameter is read for the detector row.
                case 0: return SoftpanelResources.Methods.RmsUpperCase();
                case 1: return _lpfStrings[lpf.Value];
                case 2: return _hpfStrings[hpf.Value];
                case 3: return _bpfStrings[bpf.Value];
                case 4: return _deemphasisStrings[deEmphasis.Value];
                default: return string.Empty;
            }
        }

        private void ConfigureRightTable()
        {
            // Three rows: ranging on or off, the audio range name, and the voltage range text.
            AddValue(new LocalDataTable(_settingsTableRight) { RowCountFunction = () => 3 });
            SettingsTableRight.AddColumn(new TableResultColumn("RowHeader") { GetFunction = (i) => GetRightColumnHeader(i) });
            SettingsTableRight.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = (i) => GetRightColumnResult(i) });
        }

        /// <summary>
        /// Only rows 0 and 1 have their own header. Row 2 takes the default, so its header is empty
        /// beside the voltage-range text from GetRightColumnResult.
        /// </summary>
        private string GetRightColumnHeader(int rowNumber)
        {
            switch (rowNumber)
            {
                case 0: return SoftpanelResources.Methods.AudioInputRanging();
                case 1: return SoftpanelResources.Methods.AudioRange();
                default: return string.Empty;
            }
        }

        private string GetRightColumnResult(int rowNumber)
        {
            IBooleanParameter audioRanging = Data.SafeGet<IBooleanParameter>("AudioInputRanging");

            switch (rowNumber)
            {
                case 0: return (audioRanging.Value) ? SoftpanelResources.Methods.On() : SoftpanelResources.Methods.Off();
                case 1: return GetAudioRangeString();
                case 2: return GetVoltageRangeString();
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Any AudioRange value outside Range_0 to Range_4 falls back to the Range0 text.
        /// </summary>
        private string GetAudioRangeString()
        {
            IEnumParameter<AudioRange> rangeParam = Data.SafeGet<IEnumParameter<AudioRange>>("AudioRange");
            switch (rangeParam.Value)
            {
                case AudioRange.Range_0: return SoftpanelResources.Methods.Range0();
                case AudioRange.Range_1: return SoftpanelResources.Methods.Range1();
                case AudioRange.Range_2: return SoftpanelResources.Methods.Range2();
                case AudioRange.Range_3: return SoftpanelResources.Methods.Range3();
                case AudioRange.Range_4: return SoftpanelResources.Methods.Range4();
                default: return SoftpanelResources.Methods.Range0();
            }
        }

        /// <summary>
        /// Same switch on AudioRange as GetAudioRangeString, but it returns the voltage-range
        /// texts; unknown values also fall back to the Range_0 entry.
        /// </summary>
        private string GetVoltageRangeString()
        {
            IEnumParameter<AudioRange> rangeParam = Data.SafeGet<IEnumParameter<AudioRange>>("AudioRange");
            switch (rangeParam.Value)
            {
                case AudioRange.Range_0: return SoftpanelResources.Methods.AudioRange0();
                case AudioRange.Range_1: return SoftpanelResources.Methods.AudioRange1();
                case AudioRange.Range_2: return SoftpanelResources.Methods.AudioRange2();
                case AudioRange.Range_3: return SoftpanelResources.Methods.AudioRange3();
                case AudioRange.Range_4: return SoftpanelResources.Methods.AudioRange4();
                default: return SoftpanelResources.Methods.AudioRange0();
            }
        }

        #endregion
    }
}
