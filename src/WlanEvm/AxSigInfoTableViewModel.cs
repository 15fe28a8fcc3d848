/*
 * Shows the decoded HE-SIG-A fields of an 802.11ax signal, along with the L-SIG fields, as
 * two-column tables of row header and value. Initialize first fetches four measurement parameters
 * and decodes SIG-A once. It then registers the section titles, ties DecodeSigInfo to the status,
 * mode and bit-vector parameters, and builds ten fixed-size tables. DecodeSigInfo uses the
 * standard mode to pick one of three shared info objects (SU/extended-range SU, MU or
 * trigger-based) and raises change notifications for three visibility flags. The table lambdas
 * read those info objects by row index only when a cell is requested, while the L-SIG cells query
 * the data model on demand, gated on the L-SIG status.
 */
using System;
using System.Windows;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Dsp;
using SADataModel = Keysight.SA.Data;
using Agilent.SA.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Every table and title property below looks up Values by a string key that Initialize
    /// registers through AddValue, so the key in each getter must match the key given to the
    /// LocalDataTable or LocalStringValueEx exactly.
    /// </summary>
    [View(typeof(AxSigInfoTableView))]
    internal class AxSigInfoTableViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Each getter casts the entry stored under its key, and it only finds one after the
        /// matching Config method has run inside Initialize.
        /// </summary>
        public LocalDataTable AxSuSigAInfo1Table { get { return (LocalDataTable)Values["AxSuSigAInfo1Table"]; } }
        public LocalDataTable AxSuSigAInfo2Table { get { return (LocalDataTable)Values["AxSuSigAInfo2Table"]; } }
        public LocalDataTable AxSuSigAInfo3Table { get { return (LocalDataTable)Values["AxSuSigAInfo3Table"]; } }

        /// <summary>
        /// MU tables hold six rows each, filled from _muSigAInfo.
        /// </summary>
        public LocalDataTable AxMuSigAInfo1Table { get { return (LocalDataTable)Values["AxMuSigAInfo1Table"]; } }
        public LocalDataTable AxMuSigAInfo2Table { get { return (LocalDataTable)Values["AxMuSigAInfo2Table"]; } }
        public LocalDataTable AxMuSigAInfo3Table { get { return (LocalDataTable)Values["AxMuSigAInfo3Table"]; } }

        /// <summary>
        /// The trigger-based tables split the four spatial-reuse fields: table 1 shows the second,
        /// table 2 the third, and table 3 the first and fourth.
        /// </summary>
        public LocalDataTable AxTriggerBasedSigAInfo1Table { get { return (LocalDataTable)Values["AxTriggerBasedSigAInfo1Table"]; } }
        public LocalDataTable AxTriggerBasedSigAInfo2Table { get { return (LocalDataTable)Values["AxTriggerBasedSigAInfo2Table"]; } }
        public LocalDataTable AxTriggerBasedSigAInfo3Table { get { return (LocalDataTable)Values["AxTriggerBasedSigAInfo3Table"]; } }

        /// <summary>
        /// Backed by the L-SIG status and NameStrings lookups in the data model, not by any of the
        /// decoded SIG-A objects.
        /// </summary>
        public LocalDataTable AxLSigInfoTable { get { return (LocalDataTable)Values["AxLSigInfoTable"]; } }

        /// <summary>
        /// Titles are filled once from SoftpanelResources in Initialize, and nothing in this class
        /// updates them later.
        /// </summary>
        public LocalStringValueEx AxSuSigAInfoTitle { get { return (LocalStringValueEx)Values["AxSuSigAInfoTitle"]; } }
        public LocalStringValueEx AxMuSigAInfoTitle { get { return (LocalStringValueEx)Values["AxMuSigAInfoTitle"]; } }
        public LocalStringValueEx AxTriggerBasedSigAInfoTitle { get { return (LocalStringValueEx)Values["AxTriggerBasedSigAInfoTitle"]; } }
        public LocalStringValueEx AxLSigInfoTitle { get { return (LocalStringValueEx)Values["AxLSigInfoTitle"]; } }

        /// <summary>
        /// After each DecodeSigInfo run exactly one of these three flags is true, and the private
        /// setters mean only decoding changes them.
        /// </summary>
        public bool SuSigInfoVisible { get; private set; }
        public bool MuSigInfoVisible { get; private set; }
        public bool TriggerBasedSigInfoVisible { get; private set; }

        /// <summary>
        /// Parameters fetched by name in GetData. The first three are also handed to the
        /// SigAChanged dependency registered in Initialize.
        /// </summary>
        private SADataModel.IEnumParameter _axHeSigAStat;
        private SADataModel.IEnumParameter _stdMode;
        /// <summary>
        /// Raw SIG-A bit vector handed to the decoders. It is only read when the HE-SIG-A status is
        /// Pass and the mode is one of the three 11ax formats.
        /// </summary>
        private SADataModel.SAListParameter<float> _axSigABitV;
        /// <summary>
        /// L-SIG status. It gates every L-SIG value cell but is not one of the parameters given to
        /// the SigAChanged dependency.
        /// </summary>
        private SADataModel.IEnumParameter _ofdm11nLSigStat;

        /// <summary>
        /// Decoded results shared between DecodeSigInfo, which replaces them, and the row-value
        /// getters, which read them. They start as default-constructed objects so the getters have
        /// something to read before any decode.
        /// </summary>
        private HESigAInfo_SuAndExtendedRangeSu _suSigAInfo = new HESigAInfo_SuAndExtendedRangeSu();
        private HESigAInfo_Mu _muSigAInfo = new HESigAInfo_Mu();
        private HESigAInfo_TriggerBased _triggerBasedSigAInfo = new HESigAInfo_TriggerBased();

        /// <summary>
        /// Builds the base view model, then initializes only when this exact class is being
        /// constructed.
        /// </summary>
        public AxSigInfoTableViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
                : base(viewData, parent, locator, serviceContext)
        {
            // Compares the runtime type, so a derived class skips this call and is left to call
            // Initialize itself once its own construction is done.
            if (GetType() == typeof(AxSigInfoTableViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Parameters must be fetched before the DependencyValue below is built, because it
            // receives the parameter fields directly. Fetching also performs the first decode, so
            // the visibility flags are correct before any table exists.
            GetData();

            // The SU title covers both SU and extended-range SU, which share one section and one
            // info object.
            LocalStringValueEx ax_su_title = new LocalStringValueEx("AxSuSigAInfoTitle");
            ax_su_title.Value = SoftpanelResources.SuExtendedRangeSuSigAFields;
            AddValue(ax_su_title);

            LocalStringValueEx ax_mu_title = new LocalStringValueEx("AxMuSigAInfoTitle");
            ax_mu_title.Value = SoftpanelResources.MuSigAFields;
            AddValue(ax_mu_title);

            LocalStringValueEx ax_trigger_title = new LocalStringValueEx("AxTriggerBasedSigAInfoTitle");
            ax_trigger_title.Value = SoftpanelResources.TriggerbasedSigAFields;
            AddValue(ax_trigger_title);

            LocalStringValueEx ax_l_title = new LocalStringValueEx("AxLSigInfoTitle");
            ax_l_title.Value = SoftpanelResources.OfdmLSigInfo;
            AddValue(ax_l_title);

            // Registers DecodeSigInfo as the ChangedAction of a dependency named SigAChanged over
            // the HE-SIG-A status, standard mode and SIG-A bit vector. The L-SIG status is not
            // among them.
            AddValue(new DependencyValue(Data, "SigAChanged", _axHeSigAStat, _stdMode, _axSigABitV)
            { ChangedAction = DecodeSigInfo });

            // Tables come last. Their lambdas capture this and read the info fields when a cell is
            // requested, not at configuration time.
            ConfigTable();
        }

        /// <summary>
        /// Resolves the parameters this view needs from Data by name, then decodes so the shared
        /// info objects and flags match the current result.
        /// </summary>
        private void GetData()
        {
            _axHeSigAStat = Data.SafeGet<SADataModel.IEnumParameter>(NameStrings.OFDM11axHESIGAStat);
            // Looked up by a literal key. The casts to StdModeEnum in DecodeSigInfo assume its
            // Value holds that enum's values.
            _stdMode = Data.SafeGet<SADataModel.IEnumParameter>("ofdm11acStdMode");
            _axSigABitV = Data.SafeGet<SADataModel.SAListParameter<float>>(NameStrings.OFDM11axSigABitV);
            _ofdm11nLSigStat = Data.SafeGet<SADataModel.IEnumParameter>(NameStrings.OFDM11nLSIGStat);

            DecodeSigInfo();
        }

        /// <summary>
        /// Rebuilds the visible SIG-A section from the current mode and status. Example: mode AX_MU
        /// with status Pass decodes the bit vector into _muSigAInfo and leaves only
        /// MuSigInfoVisible true. AX_MU with any other status stores a new empty HESigAInfo_Mu
        /// instead, so earlier values are not shown. The info objects of the hidden sections keep
        /// whatever they last held.
        /// </summary>
        private void DecodeSigInfo()
        {
            // Flags are cleared first and each branch then sets its own, so exactly one ends up
            // true whichever branch runs.
            SuSigInfoVisible = false;
            MuSigInfoVisible = false;
            TriggerBasedSigInfoVisible = false;

            // SU and extended-range SU share one table layout and one info object.
            if (((StdModeEnum)_stdMode.Value == StdModeEnum.AX_SU) ||
                ((StdModeEnum)_stdMode.Value == StdModeEnum.AX_ERSU))
            {
                SuSigInfoVisible = true;
                MuSigInfoVisible = false;
                TriggerBasedSigInfoVisible = false;

                // Decoding only happens when the receiver reported the HE-SIG-A as passing.
                if ((HdrState11nHTSig)_axHeSigAStat.Value == HdrState11nHTSig.Pass)
                {
                    // Only this decoder also receives the mode parameter, because one result type
                    // serves both AX_SU and AX_ERSU.
                    _suSigAInfo = Utilities.DecodeHESuAndExtendedRangeSuSigA(_axSigABitV.Value, _stdMode);
                }
                else
                {
                    // For any status other than Pass, the field is reset to an empty object rather
                    // than keeping the previous decode.
                    _suSigAInfo = new HESigAInfo_SuAndExtendedRangeSu();
                }
            }
            else if ((StdModeEnum)_stdMode.Value == StdModeEnum.AX_MU)
            {
                SuSigInfoVisible = false;
                MuSigInfoVisible = true;
                TriggerBasedSigInfoVisible = false;

                // Same Pass gate as the SU branch, using the MU decoder and result type.
                if ((HdrState11nHTSig)_axHeSigAStat.Value == HdrState11nHTSig.Pass)
                {
                    _muSigAInfo = Utilities.DecodeHEMuSigA(_axSigABitV.Value);
                }
                else
                {
                    _muSigAInfo = new HESigAInfo_Mu();
                }
            }
            else if ((StdModeEnum)_stdMode.Value == StdModeEnum.AX_TB)
            {
                SuSigInfoVisible = false;
                MuSigInfoVisible = false;
                TriggerBasedSigInfoVisible = true;

                // Same Pass gate, using the trigger-based decoder and result type.
                if ((HdrState11nHTSig)_axHeSigAStat.Value == HdrState11nHTSig.Pass)
                {
                    _triggerBasedSigAInfo = Utilities.DecodeHETriggerBasedSigA(_axSigABitV.Value);
                }
                else
                {
                    _triggerBasedSigAInfo = new HESigAInfo_TriggerBased();
                }
            }
            else
            {
                // Any other mode falls back to the SU section with an empty info object, without
                // reading the status or the bit vector.
                SuSigInfoVisible = true;
                MuSigInfoVisible = false;
                TriggerBasedSigInfoVisible = false;
                _suSigAInfo = new HESigAInfo_SuAndExtendedRangeSu();
            }

            // Notifications are raised once per call after all three flags are set, even when no
            // flag changed value.
            NotifyOfPropertyChange(() => SuSigInfoVisible);
            NotifyOfPropertyChange(() => MuSigInfoVisible);
            NotifyOfPropertyChange(() => TriggerBasedSigInfoVisible);
        }

        /// <summary>
        /// Registers all ten tables. Each Config method adds its table before adding columns to it,
        /// so the calls do not depend on one another.
        /// </summary>
        private void ConfigTable()
        {
            ConfigSuSigAInfo1Table();
            ConfigSuSigAInfo2Table();
            ConfigSuSigAInfo3Table();

            ConfigMuSigAInfo1Table();
            ConfigMuSigAInfo2Table();
            ConfigMuSigAInfo3Table();

            ConfigTriggerBasedSigAInfo1Table();
            ConfigTriggerBasedSigAInfo2Table();
            ConfigTriggerBasedSigAInfo3Table();

            ConfigLSigInfoTable();
        }

        /// <summary>
        /// SU table 1 has 7 rows, indices 0 to 6, matching the seven cases in GetSuSigA1RowHeader
        /// and GetSuSigA1Value. A larger count would reach their default branches, which assert in
        /// debug builds and return an empty string.
        /// </summary>
        private void ConfigSuSigAInfo1Table()
        {
            // The table must be added first, because the AxSuSigAInfo1Table property used on the
            // next lines finds it by key.
            AddValue(new LocalDataTable("AxSuSigAInfo1Table") { RowCountFunction = () => { return 7; } });
            // Column 0 holds the static label and column 1 the live value, and both getters
            // receive the same row index.
            AxSuSigAInfo1Table.AddColumn(new TableResultColumn("AxSuSigAInfo1RowHeader") { GetFunction = i => { return GetSuSigA1RowHeader(i); } });
            AxSuSigAInfo1Table.AddColumn(new TableResultColumn("AxSuSigAInfo1Value") { GetFunction = i => { return GetSuSigA1Value(i); } });
        }

        /// <summary>
        /// 7 rows, matching the seven cases of GetSuSigA2RowHeader and GetSuSigA2Value.
        /// </summary>
        private void ConfigSuSigAInfo2Table()
        {
            AddValue(new LocalDataTable("AxSuSigAInfo2Table") { RowCountFunction = () => { return 7; } });
            AxSuSigAInfo2Table.AddColumn(new TableResultColumn("AxSuSigAInfo2RowHeader") { GetFunction = i => { return GetSuSigA2RowHeader(i); } });
            AxSuSigAInfo2Table.AddColumn(new TableResultColumn("AxSuSigAInfo2Value") { GetFunction = i => { return GetSuSigA2Value(i); } });
        }

        /// <summary>
        /// 6 rows, so the three SU tables show 20 fields in all.
        /// </summary>
        private void ConfigSuSigAInfo3Table()
        {
            AddValue(new LocalDataTable("AxSuSigAInfo3Table") { RowCountFunction = () => { return 6; } });
            AxSuSigAInfo3Table.AddColumn(new TableResultColumn("AxSuSigAInfo3RowHeader") { GetFunction = i => { return GetSuSigA3RowHeader(i); } });
            AxSuSigAInfo3Table.AddColumn(new TableResultColumn("AxSuSigAInfo3Value") { GetFunction = i => { return GetSuSigA3Value(i); } });
        }

        /// <summary>
        /// Trigger-based table 1 has 4 rows, and tables 2 and 3 have 3 each, for 10 trigger-based
        /// fields in all.
        /// </summary>
        private void ConfigTriggerBasedSigAInfo1Table()
        {
            AddValue(new LocalDataTable("AxTriggerBasedSigAInfo1Table") { RowCountFunction = () => { return 4; } });
            AxTriggerBasedSigAInfo1Table.AddColumn(new TableResultColumn("AxTriggerBasedSigAInfo1RowHeader") { GetFunction = i => { return GetTriggerBasedSigA1RowHeader(i); } });
            AxTriggerBasedSigAInfo1Table.AddColumn(new TableResultColumn("AxTriggerBasedSigAInfo1Value") { GetFunction = i => { return GetTriggerBasedSigA1Value(i); } });
        }

        private void ConfigTriggerBasedSigAInfo2Table()
        {
            AddValue(new LocalDataTable("AxTriggerBasedSigAInfo2Table") { RowCountFunction = () => { return 3; } });
            AxTriggerBasedSigAInfo2Table.AddColumn(new TableResultColumn("AxTriggerBasedSigAInfo2RowHeader") { GetFunction = i => { return GetTriggerBasedSigA2RowHeader(i); } });
            AxTriggerBasedSigAInfo2Table.AddColumn(new TableResultColumn("AxTriggerBasedSigAInfo2Value") { GetFunction = i => { return GetTriggerBasedSigA2Value(i); } });
        }

        private void ConfigTriggerBasedSigAInfo3Table()
        {
            AddValue(new LocalDataTable("AxTriggerBasedSigAInfo3Table") { RowCountFunction = () => { return 3; } });
            AxTriggerBasedSigAInfo3Table.AddColumn(new TableResultColumn("AxTriggerBasedSigAInfo3RowHeader") { GetFunction = i => { return GetTriggerBasedSigA3RowHeader(i); } });
            AxTriggerBasedSigAInfo3Table.AddColumn(new TableResultColumn("AxTriggerBasedSigAInfo3Value") { GetFunction = i => { return GetTriggerBasedSigA3Value(i); } });
        }

        /// <summary>
        /// MU tables each have 6 rows, 18 fields in all, indexed 0 to 5 in both their header and
        /// value getters.
        /// </summary>
        private void ConfigMuSigAInfo1Table()
        {
            AddValue(new LocalDataTable("AxMuSigAInfo1Table") { RowCountFunction = () => { return 6; } });
            AxMuSigAInfo1Table.AddColumn(new TableResultColumn("AxMuSigAInfo1RowHeader") { GetFunction = i => { return GetMuSigA1RowHeader(i); } });
            AxMuSigAInfo1Table.AddColumn(new TableResultColumn("AxMuSigAInfo1Value") { GetFunction = i => { return GetMuSigA1Value(i); } });
        }

        private void ConfigMuSigAInfo2Table()
        {
            AddValue(new LocalDataTable("AxMuSigAInfo2Table") { RowCountFunction = () => { return 6; } });
            AxMuSigAInfo2Table.AddColumn(new TableResultColumn("AxMuSigAInfo2RowHeader") { GetFunction = i => { return GetMuSigA2RowHeader(i); } });
            AxMuSigAInfo2Table.AddColumn(new TableResultColumn("AxMuSigAInfo2Value") { GetFunction = i => { return GetMuSigA2Value(i); } });
        }

        private void ConfigMuSigAInfo3Table()
        {
            AddValue(new LocalDataTable("AxMuSigAInfo3Table") { RowCountFunction = () => { return 6; } });
            AxMuSigAInfo3Table.AddColumn(new TableResultColumn("AxMuSigAInfo3RowHeader") { GetFunction = i => { return GetMuSigA3RowHeader(i); } });
            AxMuSigAInfo3Table.AddColumn(new TableResultColumn("AxMuSigAInfo3Value") { GetFunction = i => { return GetMuSigA3Value(i); } });
        }

        /// <summary>
        /// 5 rows in order: rate, reserved, length, parity, tail.
        /// </summary>
        private void ConfigLSigInfoTable()
        {
            AddValue(new LocalDataTable("AxLSigInfoTable") { RowCountFunction = () => { return 5; } });
            AxLSigInfoTable.AddColumn(new TableResultColumn("AxLSigInfoRowHeader") { GetFunction = i => { return GetLSigRowHeader(i); } });
            AxLSigInfoTable.AddColumn(new TableResultColumn("AxLSigInfoValue") { GetFunction = i => { return GetLSigValue(i); } });
        }

        #region Row Headers
        /// <summary>
        /// Row labels are static resource strings. Index i here must name the same field as index i
        /// in the matching value getter, so adding a row means changing the row count, this switch
        /// and the value switch together.
        /// </summary>
        private string GetSuSigA1RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.Format;
                case 1:
                    return SoftpanelResources.Mcs;
                case 2:
                    return SoftpanelResources.SpatialReuse;
                case 3:
                    return SoftpanelResources.Nsts;
                case 4:
                    return SoftpanelResources.LdpcExtraSymbolSegment;
                case 5:
                    return SoftpanelResources.PrefecPaddingFactor;
                case 6:
                    return SoftpanelResources.Crc;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for su siga table 1.", false);
                    return "";
            }
        }
        
        private string GetSuSigA2RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.BeamChange1;
                case 1:
                    return SoftpanelResources.Dcm;
                case 2:
                    return SoftpanelResources.BandWidth2;
                case 3:
                    return SoftpanelResources.TxopDuration;
                case 4:
                    return SoftpanelResources.Stbc;
                case 5:
                    return SoftpanelResources.PeDisambiguity;
                case 6:
                    return SoftpanelResources.Tail;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for ht sig table 1.", false);
                    return "";
            }
        }

        private string GetSuSigA3RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.UlDl;
                case 1:
                    return SoftpanelResources.BssColor;
                case 2:
                    return SoftpanelResources.GiLtfSize;
                case 3:
                    return SoftpanelResources.Coding;
                case 4:
                    return SoftpanelResources.Txbf;
                case 5:
                    return SoftpanelResources.Doppler;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for LSig table 1.", false);
                    return "";
            }
        }

        /// <summary>
        /// MU table 1 labels; case 2 covers a field that holds either a SIG-B symbol count or an
        /// MU-MIMO user count.
        /// </summary>
        private string GetMuSigA1RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.UlDl;
                case 1:
                    return SoftpanelResources.BssColor;
                case 2:
                    return SoftpanelResources.NumberofHeSigBSymbolsOrMuMimoUsers;
                case 3:
                    return SoftpanelResources.Doppler;
                case 4:
                    return SoftpanelResources.LdpcExtraSymbol;
                case 5:
                    return SoftpanelResources.PeDisambiguity;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for mu siga table 1.", false);
                    return "";
            }
        }

        private string GetMuSigA2RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.SigBMcs;
                case 1:
                    return SoftpanelResources.SpatialReuse;
                case 2:
                    return SoftpanelResources.SigBCompression;
                case 3:
                    return SoftpanelResources.TxopDuration;
                case 4:
                    return SoftpanelResources.Stbc;
                case 5:
                    return SoftpanelResources.Crc;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for mu siga table 2.", false);
                    return "";
            }
        }

        private string GetMuSigA3RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.SigBDcm;
                case 1:
                    return SoftpanelResources.BandWidth2;
                case 2:
                    return SoftpanelResources.GiLtfSize;
                case 3:
                    return SoftpanelResources.NumberofHeLtfSymbols;
                case 4:
                    return SoftpanelResources.PrefecPaddingFactor;
                case 5:
                    return SoftpanelResources.Tail;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for mu siga table 3.", false);
                    return "";
            }
        }

        /// <summary>
        /// Trigger-based labels reuse shared resources, with a numeric suffix where a field
        /// repeats.
        /// </summary>
        private string GetTriggerBasedSigA1RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.Format;
                case 1:
                    // The suffix numbers the spatial-reuse field, and the trigger-based value
                    // getters pick SpatialReuse1 to SpatialReuse4 to match.
                    return SoftpanelResources.SpatialReuse + " 2";
                case 2:
                    return SoftpanelResources.BandWidth2;
                case 3:
                    return SoftpanelResources.Tail;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for trigger based sig a table 1.", false);
                    return "";
            }
        }

        private string GetTriggerBasedSigA2RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.BssColor;
                case 1:
                    return SoftpanelResources.SpatialReuse + " 3";
                case 2:
                    return SoftpanelResources.TxopDuration;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for trigger based sig a table 2.", false);
                    return "";
            }
        }

        private string GetTriggerBasedSigA3RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.SpatialReuse + " 1";
                case 1:
                    return SoftpanelResources.SpatialReuse + " 4";
                case 2:
                    return SoftpanelResources.Crc;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for trigger based sig a table 3.", false);
                    return "";
            }
        }

        /// <summary>
        /// Labels for the five L-SIG rows, in the order GetLSigValue returns them.
        /// </summary>
        private string GetLSigRowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.Rate;
                case 1:
                    return SoftpanelResources.Reserved;
                case 2:
                    return SoftpanelResources.Length;
                case 3:
                    return SoftpanelResources.Parity;
                case 4:
                    return SoftpanelResources.Tail;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for LSig table 1.", false);
                    return "";
            }
        }
        #endregion

        #region Value
        /// <summary>
        /// Every value comes from the data model through GetLSigInfo or GetLSigInfoHex, so an L-SIG
        /// status other than Pass yields Constants.InvalidResult from each of them.
        /// </summary>
        private string GetLSigValue(int i)
        {
            switch (i)
            {
                case 0:
                    // The rate row appends a fixed unit suffix to whatever GetLSigInfo returns.
                    return GetLSigInfo(NameStrings.LDataRate) + " MBits/s";
                case 1:
                    return GetLSigInfo(NameStrings.LReserved);
                case 2:
                    return GetLSigInfo(NameStrings.LDataLen);
                case 3:
                    return GetLSigInfo(NameStrings.LParity);
                case 4:
                    // Only the tail row is formatted as hex.
                    return GetLSigInfoHex(NameStrings.LSigTail);
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for LSig table.", false);
                    return "";
            }
        }

        /// <summary>
        /// Reads the shared SU object. When the status was not Pass, DecodeSigInfo has replaced it
        /// with a new empty object, so these cells show that object's defaults.
        /// </summary>
        private string GetSuSigA1Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _suSigAInfo.Format;
                case 1:
                    return _suSigAInfo.Mcs;
                case 2:
                    return _suSigAInfo.SpatialReuse;
                case 3:
                    return _suSigAInfo.Nsts;
                case 4:
                    return _suSigAInfo.LDPCExtraSymbolSegment;
                case 5:
                    return _suSigAInfo.PreFecPaddingFactor;
                case 6:
                    return _suSigAInfo.Crc;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for su siga table 1.", false);
                    return "";
            }
        }

        private string GetSuSigA2Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _suSigAInfo.BeamChange;
                case 1:
                    return _suSigAInfo.Dcm;
                case 2:
                    return _suSigAInfo.Bandwidth;
                case 3:
                    return _suSigAInfo.TXOPDuration;
                case 4:
                    return _suSigAInfo.Stbc;
                case 5:
                    return _suSigAInfo.PeDisambiguity;
                case 6:
                    return _suSigAInfo.Tail;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for ht sig table 1.", false);
                    return "";
            }
        }

        private string GetSuSigA3Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _suSigAInfo.UlDl;
                case 1:
                    return _suSigAInfo.BssColor;
                case 2:
                    return _suSigAInfo.GILtfSize;
                case 3:
                    return _suSigAInfo.Coding;
                case 4:
                    return _suSigAInfo.TxBF;
                case 5:
                    return _suSigAInfo.Doppler;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for LSig table 1.", false);
                    return "";
            }
        }

        /// <summary>
        /// Reads the shared MU object, which DecodeSigInfo sets only in AX_MU mode. In other modes
        /// it keeps its last value while its section is hidden.
        /// </summary>
        private string GetMuSigA1Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _muSigAInfo.UlDl;
                case 1:
                    return _muSigAInfo.BssColor;
                case 2:
                    return _muSigAInfo.NumOfSigbOrMuUsers;
                case 3:
                    return _muSigAInfo.Doppler;
                case 4:
                    return _muSigAInfo.LDPCExtraSymbol;
                case 5:
                    return _muSigAInfo.PeDisambiguity;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for mu siga table 1.", false);
                    return "";
            }
        }

        private string GetMuSigA2Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _muSigAInfo.SigbMcs;
                case 1:
                    return _muSigAInfo.SpatialReuse;
                case 2:
                    return _muSigAInfo.SigbCompression;
                case 3:
                    return _muSigAInfo.TXOPDuration;
                case 4:
                    return _muSigAInfo.Stbc;
                case 5:
                    return _muSigAInfo.Crc;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for mu siga table 2.", false);
                    return "";
            }
        }

        private string GetMuSigA3Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _muSigAInfo.SigbDcm;
                case 1:
                    return _muSigAInfo.Bandwidth;
                case 2:
                    return _muSigAInfo.GILtfSize;
                case 3:
                    return _muSigAInfo.NumofHeLtfSymbols;
                case 4:
                    return _muSigAInfo.PreFecPaddingFactor;
                case 5:
                    return _muSigAInfo.Tail;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for mu siga table 3.", false);
                    return "";
            }
        }

        /// <summary>
        /// Reads the shared trigger-based object, which DecodeSigInfo sets only in AX_TB mode.
        /// </summary>
        private string GetTriggerBasedSigA1Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _triggerBasedSigAInfo.Format;
                case 1:
                    return _triggerBasedSigAInfo.SpatialReuse2;
                case 2:
                    return _triggerBasedSigAInfo.Bandwidth;
                case 3:
                    return _triggerBasedSigAInfo.Tail;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for trigger based sig a table 1.", false);
                    return "";
            }
        }

        private string GetTriggerBasedSigA2Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _triggerBasedSigAInfo.BssColor;
                case 1:
                    return _triggerBasedSigAInfo.SpatialReuse3;
                case 2:
                    return _triggerBasedSigAInfo.TXOPDuration;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for trigger based sig a table 2.", false);
                    return "";
            }
        }

        private string GetTriggerBasedSigA3Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _triggerBasedSigAInfo.SpatialReuse1;
                case 1:
                    return _triggerBasedSigAInfo.SpatialReuse4;
                case 2:
                    return _triggerBasedSigAInfo.Crc;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for trigger based sig a table 3.", false);
                    return "";
            }
        }
        #endregion

        /// <summary>
        /// Returns the formatted data-model value for name only when the L-SIG status is Pass, and
        /// Constants.InvalidResult otherwise. The status is read on every call, so each cell
        /// reflects the status at the moment the table asks for it.
        /// </summary>
        private string GetLSigInfo(string name)
        {
            if ((HdrState11nLSig)_ofdm11nLSigStat.Value == HdrState11nLSig.Pass)
            {
                return Utilities.GetFormattedValue(Data, name);
            }
            return Constants.InvalidResult;
        }

        /// <summary>
        /// Same Pass gate as GetLSigInfo, but formats the value as hex.
        /// </summary>
        private string GetLSigInfoHex(string name)
        {
            if ((HdrState11nLSig)_ofdm11nLSigStat.Value == HdrState11nLSig.Pass)
            {
                return Utilities.GetFormattedHexValue(Data, name);
            }
            return Constants.InvalidResult;
        }
    }
}
