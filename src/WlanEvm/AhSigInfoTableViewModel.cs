/*
 * Turns the decoded signal-field bits of a WLAN EVM measurement into thirteen two-column tables
 * (row header, value) that the view shows. GetData looks up the measurement parameters by name.
 * DecodeSigInfo uses _ppduFormat and _ahSu to pick one of four layouts, decodes the matching bit
 * vector into an info object when its status reads Ok, and sets the matching visibility flag.
 * ConfigTable registers the tables, whose column delegates read those info objects each time they
 * are called, so replacing an object is how new values reach a table. A dependency value reruns
 * the decode whenever the format, the SU flag or either bit vector changes.
 */
using System;
using System.Linq.Expressions;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

// associate a view with this class

namespace Xsa.Presentation.WlanEvm
{
    [ViewAttribute(typeof(AhSigInfoTableView))]
    internal class AhSigInfoTableViewModel : ResultViewModelEx
    {
        #region common localvalue

        /// <summary>
        /// Each table getter casts the Values entry that its Config method registers under the same
        /// string, so this key and the name passed to new LocalDataTable must stay identical. The
        /// three LongFormatSuSigA tables read _suSigAInfo and belong to the layout shown while
        /// SuSigInfoVisible is true.
        /// </summary>
        public LocalDataTable LongFormatSuSigAInfo1Table
        {
            get { return (LocalDataTable)Values["LongFormatSuSigAInfo1Table"]; }
        }

        public LocalDataTable LongFormatSuSigAInfo2Table
        {
            get { return (LocalDataTable)Values["LongFormatSuSigAInfo2Table"]; }
        }

        public LocalDataTable LongFormatSuSigAInfo3Table
        {
            get { return (LocalDataTable)Values["LongFormatSuSigAInfo3Table"]; }
        }

        /// <summary>
        /// The MHzFormat tables read _hz1MSigInfo and belong to the layout chosen by the final else
        /// branch of DecodeSigInfo, shown while M1SigInfoVisible is true.
        /// </summary>
        public LocalDataTable MHzFormatSigInfo1Table
        {
            get { return (LocalDataTable)Values["MHzFormatSigInfo1Table"]; }
        }

        public LocalDataTable MHzFormatSigInfo2Table
        {
            get { return (LocalDataTable)Values["MHzFormatSigInfo2Table"]; }
        }

        public LocalDataTable MHzFormatSigInfo3Table
        {
            get { return (LocalDataTable)Values["MHzFormatSigInfo3Table"]; }
        }

        /// <summary>
        /// The ShortFormat tables read _shortSigInfo and belong to the layout used when _ppduFormat
        /// is Type1 or Type2, shown while ShortFormatSigInfoVisible is true.
        /// </summary>
        public LocalDataTable ShortFormatSigInfo1Table
        {
            get { return (LocalDataTable)Values["ShortFormatSigInfo1Table"]; }
        }

        public LocalDataTable ShortFormatSigInfo2Table
        {
            get { return (LocalDataTable)Values["ShortFormatSigInfo2Table"]; }
        }

        public LocalDataTable ShortFormatSigInfo3Table
        {
            get { return (LocalDataTable)Values["ShortFormatSigInfo3Table"]; }
        }

        /// <summary>
        /// The LongFormatMuSigA tables and the MuSigB table read _muSigAInfo and _muSigBInfo
        /// respectively, and together make up the layout shown while MuSigInfoVisible is true.
        /// </summary>
        public LocalDataTable LongFormatMuSigAInfo1Table
        {
            get { return (LocalDataTable)Values["LongFormatMuSigAInfo1Table"]; }
        }

        public LocalDataTable LongFormatMuSigAInfo2Table
        {
            get { return (LocalDataTable)Values["LongFormatMuSigAInfo2Table"]; }
        }

        public LocalDataTable LongFormatMuSigAInfo3Table
        {
            get { return (LocalDataTable)Values["LongFormatMuSigAInfo3Table"]; }
        }

        public LocalDataTable LongFormatMuSigBTable
        {
            get { return (LocalDataTable)Values["LongFormatMuSigBTable"]; }
        }

        /// <summary>
        /// Title values are created once in Initialize from SoftpanelResources under these same
        /// keys, and nothing in this class rewrites them afterwards.
        /// </summary>
        public LocalStringValueEx LongFormatSuSigAInfoTitle { get { return (LocalStringValueEx)Values["LongFormatSuSigAInfoTitle"]; } }
        public LocalStringValueEx MHzFormatSigInfoTitle { get { return (LocalStringValueEx)Values["MHzFormatSigInfoTitle"]; } }
        public LocalStringValueEx ShortFormatSigInfoTitle { get { return (LocalStringValueEx)Values["ShortFormatSigInfoTitle"]; } }
        public LocalStringValueEx LongFormatMuSigAInfoTitle { get { return (LocalStringValueEx)Values["LongFormatMuSigAInfoTitle"]; } }
        public LocalStringValueEx LongFormatMuSigBInfoTitle { get { return (LocalStringValueEx)Values["LongFormatMuSigBInfoTitle"]; } }

        /// <summary>
        /// DecodeSigInfo recomputes all four flags together: it clears them, sets exactly one
        /// according to the branch taken, and then raises a change notification for each. The
        /// private setters leave that method as the only place in this class that changes them.
        /// </summary>
        public bool SuSigInfoVisible { get; private set; }
        public bool M1SigInfoVisible { get; private set; }
        public bool ShortFormatSigInfoVisible { get; private set; }
        public bool MuSigInfoVisible { get; private set; }

        #endregion common localvalue

        #region private members
        /// <summary>
        /// These parameter references are assigned in GetData, and DecodeSigInfo reads their Value
        /// properties, so GetData has to run before any decode. The status enums are compared with
        /// HdrState11nHTSig.Ok to decide whether a field is decoded or left blank.
        /// </summary>
        private IEnumParameter _ppduFormat = null;
        private IBooleanParameter _ahSu = null;
        private IEnumParameter _radioStd = null;
        private IEnumParameter _ahSigStat = null;
        private IEnumParameter _ahSigAStat = null;
        private IEnumParameter _ahSigBStat = null;
        /// <summary>
        /// _ahSigAplusBBitV feeds the SU SIG-A decode and both MU decodes (SIG-A and SIG-B).
        /// _ahSigBitV feeds the short-format and 1MHz-named decodes.
        /// </summary>
        private SAListParameter<float> _ahSigAplusBBitV = null;
        private SAListParameter<float> _ahSigBitV = null;

        /// <summary>
        /// These are the decoded info objects that the value columns read. They start as blank
        /// instances, so a column has an object to read before any successful decode. DecodeSigInfo
        /// replaces only the object for the branch it takes, so the others keep their last contents
        /// while their tables are hidden.
        /// </summary>
        private Agilent.SA.Measurements.WlanEvm.LongFormatSuSigAInfo _suSigAInfo = new Agilent.SA.Measurements.WlanEvm.LongFormatSuSigAInfo();
        private Agilent.SA.Measurements.WlanEvm.LongFormatMuSigAInfo _muSigAInfo = new Agilent.SA.Measurements.WlanEvm.LongFormatMuSigAInfo();
        private Agilent.SA.Measurements.WlanEvm.LongFormatMuSigBInfo _muSigBInfo = new Agilent.SA.Measurements.WlanEvm.LongFormatMuSigBInfo();
        private Agilent.SA.Measurements.WlanEvm.ShortFormatSigInfo _shortSigInfo = new Agilent.SA.Measurements.WlanEvm.ShortFormatSigInfo();
        private Agilent.SA.Measurements.WlanEvm.Hz1MFormatSigInfo _hz1MSigInfo = new Agilent.SA.Measurements.WlanEvm.Hz1MFormatSigInfo();

        #endregion

        #region sigInfo members

        #endregion sigInfo members
        /// <summary>
        /// Initialize runs only when the runtime type is exactly this class. A derived class skips
        /// it here and has to call Initialize from its own constructor, or none of the values, the
        /// dependency or the tables get registered.
        /// </summary>
        public AhSigInfoTableViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            if (GetType() == typeof(AhSigInfoTableViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The order of steps matters here. GetData has to fetch the parameter references and
        /// produce a first decode before the DependencyValue is built from those same references.
        /// It also has to run before the tables are added, whose columns read the info objects.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            GetData();

            // Each title is a LocalStringValueEx registered under the key that the matching Title
            // property looks up, with its text taken from a resource string. The local names here
            // (EvmErr, EvmSubc) do not reflect what they hold.
            var eVi = new LocalStringValueEx("LongFormatSuSigAInfoTitle");
            eVi.Value = SoftpanelResources.LongFormatSuSigAInfo;
            AddValue(eVi);

            var EvmErr = new LocalStringValueEx("MHzFormatSigInfoTitle");
            EvmErr.Value = SoftpanelResources.MHzFormatSigInfo;
            AddValue(EvmErr);

            var EvmSubc = new LocalStringValueEx("ShortFormatSigInfoTitle");
            EvmSubc.Value = SoftpanelResources.ShortFormatSigInfo;
            AddValue(EvmSubc);

            var muA = new LocalStringValueEx("LongFormatMuSigAInfoTitle");
            muA.Value = SoftpanelResources.LongFormatMuSigAInfo;
            AddValue(muA);

            var muB = new LocalStringValueEx("LongFormatMuSigBInfoTitle");
            muB.Value = SoftpanelResources.LongFormatMuSigBInfo;
            AddValue(muB);


            // AhSigBitChanged watches the format, the SU flag and both bit vectors, and when any
            // of them changes, ChangedAction reruns DecodeSigInfo. The radio standard and the
            // three status parameters are read during that decode but are not in this list of
            // watched values.
            AddValue(new DependencyValue(this.Data, "AhSigBitChanged", _ppduFormat, _ahSu, _ahSigAplusBBitV, _ahSigBitV)
            {
                ChangedAction = () =>
                {
                    DecodeSigInfo();
                }
            });
            // Tables are added last. Their delegates capture this instance and read the info
            // fields each time they are called, so later decodes show up without rebuilding the
            // tables.
            ConfigTable();
        }

        /// <summary>
        /// Fetches every parameter by name from Data, then decodes once, so the visibility flags
        /// and info objects match the current measurement before the dependency and tables exist.
        /// _radioStd is looked up with a literal name, while the others use NameStrings constants.
        /// </summary>
        void GetData()
        {
            _radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");
            _ahSigStat = Data.SafeGet<IEnumParameter>(Agilent.SA.Measurements.WlanEvm.NameStrings.OFDM11ahSIGStat);
            _ahSigAStat = Data.SafeGet<IEnumParameter>(Agilent.SA.Measurements.WlanEvm.NameStrings.OFDM11ahSIGAStat);
            _ahSigBStat = Data.SafeGet<IEnumParameter>(Agilent.SA.Measurements.WlanEvm.NameStrings.OFDM11ahSIGBStat);

            _ppduFormat = Data.SafeGet<IEnumParameter>(Agilent.SA.Measurements.WlanEvm.NameStrings.OFDM11ahStd);
            _ahSu = Data.SafeGet<IBooleanParameter>(Agilent.SA.Measurements.WlanEvm.NameStrings.OFDM11ahSU);
            _ahSigAplusBBitV = Data.SafeGet<SAListParameter<float>>(Agilent.SA.Measurements.WlanEvm.NameStrings.OFDM11ahSigAplusBBitV);
            _ahSigBitV = Data.SafeGet<SAListParameter<float>>(Agilent.SA.Measurements.WlanEvm.NameStrings.OFDM11ahSigBitV);
            DecodeSigInfo();
        }

        /// <summary>
        /// Picks one of four layouts. Either Op2 format value leads to the SU or MU path depending
        /// on _ahSu. Type1 or Type2 leads to the short path. Every other format value falls through
        /// to the 1MHz-named path. Within a path, a field is decoded only when its status equals
        /// HdrState11nHTSig.Ok; otherwise a new blank info object replaces the old one, so a non-Ok
        /// status never leaves an earlier decode on screen.
        /// </summary>
        private void DecodeSigInfo()
        {
            // Clearing all four flags first means that only the branch taken below leaves a flag
            // true.
            SuSigInfoVisible = false;
            MuSigInfoVisible = false;
            ShortFormatSigInfoVisible = false;
            M1SigInfoVisible = false;

            // For example, with _ppduFormat at Op2Format1MHz and _ahSu false, the MU path is
            // taken. There SIG-A is gated by _ahSigAStat and SIG-B by _ahSigBStat, so one part can
            // decode while the other stays blank.
            if (_ppduFormat.Value == Agilent.SA.Measurements.WlanEvm.Ofdm11ahStd.Op2Format1MHz || _ppduFormat.Value == Agilent.SA.Measurements.WlanEvm.Ofdm11ahStd.Op2Format2Or4Or8or16MHz)
            {
                if (_ahSu.Value)
                {
                    SuSigInfoVisible = true;

                    // The SU path is gated by _ahSigAStat rather than _ahSigStat and decodes from
                    // the combined A-plus-B bit vector.
                    if (_ahSigAStat.Value == Agilent.SA.Measurements.WlanEvm.HdrState11nHTSig.Ok)
                    {
                        _suSigAInfo = Agilent.SA.Measurements.WlanEvm.Utilities.DecodeSuSigA(_ahSigAplusBBitV.Value);
                    }
                    else
                    {
                        _suSigAInfo = new Agilent.SA.Measurements.WlanEvm.LongFormatSuSigAInfo();
                    }
                }
                else
                {
                    MuSigInfoVisible = true;

                    if (_ahSigAStat.Value == Agilent.SA.Measurements.WlanEvm.HdrState11nHTSig.Ok)
                    {
                        _muSigAInfo = Agilent.SA.Measurements.WlanEvm.Utilities.DecodeMuSigA(_ahSigAplusBBitV.Value);
                    }
                    else
                    {
                        _muSigAInfo = new Agilent.SA.Measurements.WlanEvm.LongFormatMuSigAInfo();
                    }

                    // The SIG-B decode reads the same combined vector as SIG-A and also receives
                    // the _radioStd parameter object itself, not its Value.
                    if (_ahSigBStat.Value == Agilent.SA.Measurements.WlanEvm.HdrState11nHTSig.Ok)
                    {
                        _muSigBInfo = Agilent.SA.Measurements.WlanEvm.Utilities.DecodeMuSigB(_ahSigAplusBBitV.Value, _radioStd);
                    }
                    else
                    {
                        _muSigBInfo = new Agilent.SA.Measurements.WlanEvm.LongFormatMuSigBInfo();
                    }
                }
            }
            else if (_ppduFormat.Value == Agilent.SA.Measurements.WlanEvm.Ofdm11ahStd.Type1 || _ppduFormat.Value == Agilent.SA.Measurements.WlanEvm.Ofdm11ahStd.Type2)
            {
                // The short path is gated by the general _ahSigStat and reads the separate
                // _ahSigBitV vector.
                ShortFormatSigInfoVisible = true;

                if (_ahSigStat.Value == Agilent.SA.Measurements.WlanEvm.HdrState11nHTSig.Ok)
                {
                    _shortSigInfo = Agilent.SA.Measurements.WlanEvm.Utilities.DecodeShortSig(_ahSigBitV.Value);
                }
                else
                {
                    _shortSigInfo = new Agilent.SA.Measurements.WlanEvm.ShortFormatSigInfo();
                }
            }
            else
            {
                // This branch is reached for any format value not matched above. It shares
                // _ahSigStat and _ahSigBitV with the short path but decodes with Decode1MHzSig
                // into _hz1MSigInfo.
                M1SigInfoVisible = true;

                if (_ahSigStat.Value == Agilent.SA.Measurements.WlanEvm.HdrState11nHTSig.Ok)
                {
                    _hz1MSigInfo = Agilent.SA.Measurements.WlanEvm.Utilities.Decode1MHzSig(_ahSigBitV.Value);
                }
                else
                {
                    _hz1MSigInfo = new Agilent.SA.Measurements.WlanEvm.Hz1MFormatSigInfo();
                }
            }
            // Notifications are raised only after all four flags hold their final values, so each
            // handler reads a set in which exactly one layout is visible.
            NotifyOfPropertyChange(() => SuSigInfoVisible);
            NotifyOfPropertyChange(() => MuSigInfoVisible);
            NotifyOfPropertyChange(() => ShortFormatSigInfoVisible);
            NotifyOfPropertyChange(() => M1SigInfoVisible);
        }

        /// <summary>
        /// Registers three tables each for SU SIG-A, the 1MHz-named format, the short format and MU
        /// SIG-A, plus one for MU SIG-B. Within each Config method the AddValue call has to come
        /// first, because the following AddColumn calls reach the table through its property
        /// lookup.
        /// </summary>
        void ConfigTable()
        {
            ConfigSuSigAInfo1Table();
            ConfigSuSigAInfo2Table();
            ConfigSuSigAInfo3Table();

            Config1MHzFormatSigInfo1Table();
            Config1MHzFormatSigInfo2Table();
            Config1MHzFormatSigInfo3Table();

            ConfigShortFormatSigInfo1Table();
            ConfigShortFormatSigInfo2Table();
            ConfigShortFormatSigInfo3Table();

            ConfigMuSigAInfo1Table();
            ConfigMuSigAInfo2Table();
            ConfigMuSigAInfo3Table();

            ConfigMuSigBInfoTable();
        }

        /// <summary>
        /// The row count is fixed at 6, matching cases 0-5 in GetSuSigA1RowHeader and
        /// GetSuSigA1Value. Changing the count means changing both switches as well. Each
        /// GetFunction receives the row index i and passes it to its switch.
        /// </summary>
        void ConfigSuSigAInfo1Table()
        {
            AddValue(new LocalDataTable("LongFormatSuSigAInfo1Table")
            {
                RowCountFunction = () => { return 6; }
            });

            LongFormatSuSigAInfo1Table.AddColumn(new TableResultColumn("LongFormatSuSigAInfo1RowHeader")
            {
                GetFunction = (i) => { return GetSuSigA1RowHeader(i); }
            });

            LongFormatSuSigAInfo1Table.AddColumn(new TableResultColumn("LongFormatSuSigAInfo1Value")
            {
                GetFunction = (i) => { return GetSuSigA1Value(i); }
            });
        }

        /// <summary>
        /// The table has 6 rows, matching cases 0-5 of GetSuSigA2RowHeader and GetSuSigA2Value.
        /// </summary>
        void ConfigSuSigAInfo2Table()
        {
            AddValue(new LocalDataTable("LongFormatSuSigAInfo2Table")
            {
                RowCountFunction = () => { return 6; }
            });

            LongFormatSuSigAInfo2Table.AddColumn(new TableResultColumn("LongFormatSuSigAInfo2RowHeader")
            {
                GetFunction = (i) => { return GetSuSigA2RowHeader(i); }
            });

            LongFormatSuSigAInfo2Table.AddColumn(new TableResultColumn("LongFormatSuSigAInfo2Value")
            {
                GetFunction = (i) => { return GetSuSigA2Value(i); }
            });
        }

        /// <summary>
        /// The table has 5 rows, matching cases 0-4 of GetSuSigA3RowHeader and GetSuSigA3Value.
        /// </summary>
        void ConfigSuSigAInfo3Table()
        {
            AddValue(new LocalDataTable("LongFormatSuSigAInfo3Table")
            {
                RowCountFunction = () => { return 5; }
            });

            LongFormatSuSigAInfo3Table.AddColumn(new TableResultColumn("LongFormatSuSigAInfo3RowHeader")
            {
                GetFunction = (i) => { return GetSuSigA3RowHeader(i); }
            });

            LongFormatSuSigAInfo3Table.AddColumn(new TableResultColumn("LongFormatSuSigAInfo3Value")
            {
                GetFunction = (i) => { return GetSuSigA3Value(i); }
            });
        }

        /// <summary>
        /// The table has 5 rows, matching cases 0-4 of Get1MSig1RowHeader and Get1MSig1Value.
        /// </summary>
        void Config1MHzFormatSigInfo1Table()
        {
            AddValue(new LocalDataTable("MHzFormatSigInfo1Table")
            {
                RowCountFunction = () => { return 5; }
            });
            MHzFormatSigInfo1Table.AddColumn(new TableResultColumn("MHzFormatSigInfo1RowHeader")
            {
                GetFunction = (i) => { return Get1MSig1RowHeader(i); }
            });

            MHzFormatSigInfo1Table.AddColumn(new TableResultColumn("MHzFormatSigInfo1Value")
            {
                GetFunction = (i) => { return Get1MSig1Value(i); }
            });
        }

        /// <summary>
        /// The table has 5 rows, matching cases 0-4 of Get1MSig2RowHeader and Get1MSig2Value.
        /// </summary>
        void Config1MHzFormatSigInfo2Table()
        {
            AddValue(new LocalDataTable("MHzFormatSigInfo2Table")
            {
                RowCountFunction = () => { return 5; }
            });
            MHzFormatSigInfo2Table.AddColumn(new TableResultColumn("MHzFormatSigInfo2RowHeader")
            {
                GetFunction = (i) => { return Get1MSig2RowHeader(i); }
            });
            MHzFormatSigInfo2Table.AddColumn(new TableResultColumn("MHzFormatSigInfo2Value")
            {
                GetFunction = (i) => { return Get1MSig2Value(i); }
            });
        }

        /// <summary>
        /// The table has 4 rows, matching cases 0-3 of Get1MSig3RowHeader and Get1MSig3Value.
        /// </summary>
        void Config1MHzFormatSigInfo3Table()
        {
            AddValue(new LocalDataTable("MHzFormatSigInfo3Table")
            {
                RowCountFunction = () => { return 4; }
            });
            MHzFormatSigInfo3Table.AddColumn(new TableResultColumn("MHzFormatSigInfo3RowHeader")
            {
                GetFunction = (i) => { return Get1MSig3RowHeader(i); }
            });
            MHzFormatSigInfo3Table.AddColumn(new TableResultColumn("MHzFormatSigInfo3Value")
            {
                GetFunction = (i) => { return Get1MSig3Value(i); }
            });
        }

        /// <summary>
        /// The table has 6 rows, matching cases 0-5 of GetShortSig1RowHeader and GetShortSig1Value.
        /// </summary>
        void ConfigShortFormatSigInfo1Table()
        {
            AddValue(new LocalDataTable("ShortFormatSigInfo1Table")
            {
                RowCountFunction = () => { return 6; }
            });

            ShortFormatSigInfo1Table.AddColumn(new TableResultColumn("ShortFormatSigInfo1RowHeader")
            {
                GetFunction = (i) => { return GetShortSig1RowHeader(i); }
            });

            ShortFormatSigInfo1Table.AddColumn(new TableResultColumn("ShortFormatSigInfo1Value")
            {
                GetFunction = (i) => { return GetShortSig1Value(i); }
            });
        }

        /// <summary>
        /// The table has 6 rows, matching cases 0-5 of GetShortSig2RowHeader and GetShortSig2Value.
        /// </summary>
        void ConfigShortFormatSigInfo2Table()
        {
            AddValue(new LocalDataTable("ShortFormatSigInfo2Table")
            {
                RowCountFunction = () => { return 6; }
            });

            ShortFormatSigInfo2Table.AddColumn(new TableResultColumn("ShortFormatSigInfo2RowHeader")
            {
                GetFunction = (i) => { return GetShortSig2RowHeader(i); }
            });

            ShortFormatSigInfo2Table.AddColumn(new TableResultColumn("ShortFormatSigInfo2Value")
            {
                GetFunction = (i) => { return GetShortSig2Value(i); }
            });
        }

        /// <summary>
        /// The table has 5 rows, matching cases 0-4 of GetShortSig3RowHeader and GetShortSig3Value.
        /// </summary>
        void ConfigShortFormatSigInfo3Table()
        {
            AddValue(new LocalDataTable("ShortFormatSigInfo3Table")
            {
                RowCountFunction = () => { return 5; }
            });

            ShortFormatSigInfo3Table.AddColumn(new TableResultColumn("ShortFormatSigInfo3RowHeader")
            {
                GetFunction = (i) => { return GetShortSig3RowHeader(i); }
            });

            ShortFormatSigInfo3Table.AddColumn(new TableResultColumn("ShortFormatSigInfo3Value")
            {
                GetFunction = (i) => { return GetShortSig3Value(i); }
            });
        }

        /// <summary>
        /// The table has 5 rows, matching cases 0-4 of GetMuSigA1RowHeader and GetMuSigA1Value.
        /// </summary>
        void ConfigMuSigAInfo1Table()
        {
            AddValue(new LocalDataTable("LongFormatMuSigAInfo1Table")
            {
                RowCountFunction = () => { return 5; }
            });

            LongFormatMuSigAInfo1Table.AddColumn(new TableResultColumn("LongFormatMuSigAInfo1RowHeader")
            {
                GetFunction = (i) => { return GetMuSigA1RowHeader(i); }
            });

            LongFormatMuSigAInfo1Table.AddColumn(new TableResultColumn("LongFormatMuSigAInfo1Value")
            {
                GetFunction = (i) => { return GetMuSigA1Value(i); }
            });
        }

        /// <summary>
        /// The table has 5 rows, matching cases 0-4 of GetMuSigA2RowHeader and GetMuSigA2Value.
        /// </summary>
        void ConfigMuSigAInfo2Table()
        {
            AddValue(new LocalDataTable("LongFormatMuSigAInfo2Table")
            {
                RowCountFunction = () => { return 5; }
            });

            LongFormatMuSigAInfo2Table.AddColumn(new TableResultColumn("LongFormatMuSigAInfo2RowHeader")
            {
                GetFunction = (i) => { return GetMuSigA2RowHeader(i); }
            });

            LongFormatMuSigAInfo2Table.AddColumn(new TableResultColumn("LongFormatMuSigAInfo2Value")
            {
                GetFunction = (i) => { return GetMuSigA2Value(i); }
            });
        }

        /// <summary>
        /// The table has 5 rows, matching cases 0-4 of GetMuSigA3RowHeader and GetMuSigA3Value.
        /// </summary>
        void ConfigMuSigAInfo3Table()
        {
            AddValue(new LocalDataTable("LongFormatMuSigAInfo3Table")
            {
                RowCountFunction = () => { return 5; }
            });

            LongFormatMuSigAInfo3Table.AddColumn(new TableResultColumn("LongFormatMuSigAInfo3RowHeader")
            {
                GetFunction = (i) => { return GetMuSigA3RowHeader(i); }
            });

            LongFormatMuSigAInfo3Table.AddColumn(new TableResultColumn("LongFormatMuSigAInfo3Value")
            {
                GetFunction = (i) => { return GetMuSigA3Value(i); }
            });
        }

        /// <summary>
        /// The table has 4 rows, matching cases 0-3 of GetMuSigBRowHeader and GetMuSigBValue.
        /// </summary>
        void ConfigMuSigBInfoTable()
        {
            AddValue(new LocalDataTable("LongFormatMuSigBTable")
            {
                RowCountFunction = () => { return 4; }
            });

            LongFormatMuSigBTable.AddColumn(new TableResultColumn("LongFormatMuSigBRowHeader")
            {
                GetFunction = (i) => { return GetMuSigBRowHeader(i); }
            });

            LongFormatMuSigBTable.AddColumn(new TableResultColumn("LongFormatMuSigBValue")
            {
                GetFunction = (i) => { return GetMuSigBValue(i); }
            });
        }

        /// <summary>
        /// The label for row i must name the field that GetSuSigA1Value returns for the same i, so
        /// the two switches have to change together. For example, row 3 labels BW and its value is
        /// _suSigAInfo.Bw.
        /// </summary>
        string GetSuSigA1RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.MuSu;
                case 1:
                    return SoftpanelResources.Reserved;
                case 2:
                    return SoftpanelResources.Stbc;
                case 3:
                    return SoftpanelResources.BW;
                case 4:
                    return SoftpanelResources.Nsts;
                case 5:
                    return SoftpanelResources.PAID;
                // An index outside the row count calls DebugAssert with a message and returns an
                // empty string instead of throwing. Every header and value switch below follows
                // this same pattern.
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for su siga table 1.");
                    return "";
            }
        }

        /// <summary>
        /// The labels pair row by row with GetSuSigA2Value; for example, row 2 (Beamchange) pairs
        /// with _suSigAInfo.BeamChange.
        /// </summary>
        string GetSuSigA2RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.ShortGi;
                case 1:
                    return SoftpanelResources.Coding;
                case 2:
                    return SoftpanelResources.Beamchange;
                case 3:
                    return SoftpanelResources.Mcs;
                case 4:
                    return SoftpanelResources.Aggregation;
                case 5:
                    return SoftpanelResources.Length;

                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for ht sig table 1.");
                    return "";
            }
        }

        /// <summary>
        /// Row 1 reuses the Reserved label, but GetSuSigA3Value returns Reserved2 for it, which is
        /// a different field from the one in table 1.
        /// </summary>
        string GetSuSigA3RowHeader(int i)
        {

            switch (i)
            {
                case 0:
                    return SoftpanelResources.Ack;
                case 1:
                    return SoftpanelResources.Reserved;
                case 2:
                    return SoftpanelResources.Doppler;
                case 3:
                    return SoftpanelResources.Crc;
                case 4:
                    return SoftpanelResources.Tail;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for LSig table 1.");
                    return "";
            }
        }

        /// <summary>
        /// The row order here differs from the SU table 1 (Stbc comes before Reserved, and BW comes
        /// last), so the row numbers of the two layouts do not line up.
        /// </summary>
        string GetMuSigA1RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.MuSu;
                case 1:
                    return SoftpanelResources.Stbc;
                case 2:
                    return SoftpanelResources.Reserved;
                case 3:
                    return SoftpanelResources.Nsts;
                case 4:
                    return SoftpanelResources.BW;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for mu siga table 1.");
                    return "";
            }
        }

        /// <summary>
        /// Rows 2 and 3 append "I" and "II" to the shared Coding label to tell apart Coding1 and
        /// Coding2 in GetMuSigA2Value.
        /// </summary>
        string GetMuSigA2RowHeader(int i)
        {

            switch (i)
            {
                case 0:
                    return SoftpanelResources.Gid;
                case 1:
                    return SoftpanelResources.ShortGi;
                case 2:
                    return SoftpanelResources.Coding + "I";
                case 3:
                    return SoftpanelResources.Coding + "II";
                case 4:
                    return SoftpanelResources.Reserved;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for mu siga table 2.");
                    return "";
            }
        }

        /// <summary>
        /// Length sits in row 0 here, whereas the SU layout shows it in table 2.
        /// </summary>
        string GetMuSigA3RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.Length;
                case 1:
                    return SoftpanelResources.Ack;
                case 2:
                    return SoftpanelResources.Doppler;
                case 3:
                    return SoftpanelResources.Crc;
                case 4:
                    return SoftpanelResources.Tail;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for mu siga table 3.");
                    return "";
            }

        }

        /// <summary>
        /// MU SIG-B shows four fields, paired with GetMuSigBValue by row.
        /// </summary>
        string GetMuSigBRowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.Mcs;
                case 1:
                    return SoftpanelResources.Reserved;
                case 2:
                    return SoftpanelResources.Crc;
                case 3:
                    return SoftpanelResources.Tail;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for mu sigb table.");
                    return "";
            }
        }

        /// <summary>
        /// Rows 0 and 2 both show the Reserved label, and GetShortSig1Value tells them apart by
        /// returning Reserved and Reserved2.
        /// </summary>
        string GetShortSig1RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.Reserved;
                case 1:
                    return SoftpanelResources.Stbc;
                case 2:
                    return SoftpanelResources.Reserved;
                case 3:
                    return SoftpanelResources.BW;
                case 4:
                    return SoftpanelResources.Nsts;

                case 5:
                    return SoftpanelResources.PAID;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for short sig table 1.");
                    return "";
            }
        }

        /// <summary>
        /// Row 3 shows Smoothing where the SU table 2 has Beamchange, and the remaining rows keep
        /// the SU order.
        /// </summary>
        string GetShortSig2RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.ShortGi;
                case 1:
                    return SoftpanelResources.Coding;
                case 2:
                    return SoftpanelResources.Mcs;
                case 3:
                    return SoftpanelResources.Smoothing;
                case 4:
                    return SoftpanelResources.Aggregation;
                case 5:
                    return SoftpanelResources.Length;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for short sig 2.");
                    return "";
            }
        }

        /// <summary>
        /// Row 2 is labelled NdpIndication, and GetShortSig3Value returns the Ndp field for it.
        /// </summary>
        string GetShortSig3RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.Ack;
                case 1:
                    return SoftpanelResources.Doppler;
                case 2:
                    return SoftpanelResources.NdpIndication;
                case 3:
                    return SoftpanelResources.Crc;
                case 4:
                    return SoftpanelResources.Tail;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for short sig table 3.");
                    return "";
            }
        }

        /// <summary>
        /// The 1MHz-named layout starts with Nsts and has no BW or PAID rows.
        /// </summary>
        string Get1MSig1RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.Nsts;
                case 1:
                    return SoftpanelResources.ShortGi;
                case 2:
                    return SoftpanelResources.Coding;
                case 3:
                    return SoftpanelResources.Stbc;
                case 4:
                    return SoftpanelResources.Reserved;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for 1MHz format sig table 1.");
                    return "";
            }
        }

        /// <summary>
        /// This table brings together the MCS, aggregation, length, ack and smoothing fields that
        /// the other layouts spread over separate tables.
        /// </summary>
        string Get1MSig2RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.Mcs;
                case 1:
                    return SoftpanelResources.Aggregation;
                case 2:
                    return SoftpanelResources.Length;
                case 3:
                    return SoftpanelResources.Ack;
                case 4:
                    return SoftpanelResources.Smoothing;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for 1MHz sig table 2.");
                    return "";
            }
        }

        /// <summary>
        /// Four rows only, matching the 4-row count set in Config1MHzFormatSigInfo3Table.
        /// </summary>
        string Get1MSig3RowHeader(int i)
        {
            switch (i)
            {
                case 0:
                    return SoftpanelResources.Doppler;
                case 1:
                    return SoftpanelResources.NdpIndication;
                case 2:
                    return SoftpanelResources.Crc;
                case 3:
                    return SoftpanelResources.Tail;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for 1MHz sig table 3.");
                    return "";
            }
        }

        /// <summary>
        /// Reads _suSigAInfo at call time, so after DecodeSigInfo swaps the object the next read
        /// returns the new strings, or the blank instance's fields if _ahSigAStat was not Ok.
        /// </summary>
        string GetSuSigA1Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _suSigAInfo.MuSu;
                case 1:
                    return _suSigAInfo.Reserved;
                case 2:
                    return _suSigAInfo.Stbc;
                case 3:
                    return _suSigAInfo.Bw;
                case 4:
                    return _suSigAInfo.Nsts;
                case 5:
                    return _suSigAInfo.PaId;

                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for su siga table 1.");
                    return "";
            }
        }

        /// <summary>
        /// The rows pair with GetSuSigA2RowHeader; the source is the same _suSigAInfo object as
        /// tables 1 and 3.
        /// </summary>
        string GetSuSigA2Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _suSigAInfo.ShortGi;
                case 1:
                    return _suSigAInfo.Coding;
                case 2:
                    return _suSigAInfo.BeamChange;
                case 3:
                    return _suSigAInfo.Mcs;
                case 4:
                    return _suSigAInfo.Aggregation;
                case 5:
                    return _suSigAInfo.Length;

                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for ht sig table 1.");
                    return "";
            }
        }

        /// <summary>
        /// Row 1 returns Reserved2, keeping it distinct from the Reserved field that table 1 shows.
        /// </summary>
        string GetSuSigA3Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _suSigAInfo.Ack;
                case 1:
                    return _suSigAInfo.Reserved2;
                case 2:
                    return _suSigAInfo.Doppler;
                case 3:
                    return _suSigAInfo.Crc;
                case 4:
                    return _suSigAInfo.Tail;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for LSig table 1.");
                    return "";
            }
        }

        /// <summary>
        /// Reads _muSigAInfo, which only the MU path of DecodeSigInfo replaces.
        /// </summary>
        string GetMuSigA1Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _muSigAInfo.MuSu;
                case 1:
                    return _muSigAInfo.Stbc;
                case 2:
                    return _muSigAInfo.Reserved;
                case 3:
                    return _muSigAInfo.Nsts;
                case 4:
                    return _muSigAInfo.Bw;

                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for mu siga table 1.");
                    return "";
            }
        }

        /// <summary>
        /// Rows 2 and 3 return Coding1 and Coding2, matching the "I" and "II" labels.
        /// </summary>
        string GetMuSigA2Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _muSigAInfo.GId;
                case 1:
                    return _muSigAInfo.ShortGi;
                case 2:
                    return _muSigAInfo.Coding1;
                case 3:
                    return _muSigAInfo.Coding2;
                case 4:
                    return _muSigAInfo.Reserved2;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for mu siga table 2.");
                    return "";
            }
        }

        /// <summary>
        /// Rows pair with GetMuSigA3RowHeader, with Length in row 0.
        /// </summary>
        string GetMuSigA3Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _muSigAInfo.Length;
                case 1:
                    return _muSigAInfo.Ack;
                case 2:
                    return _muSigAInfo.Doppler;
                case 3:
                    return _muSigAInfo.Crc;
                case 4:
                    return _muSigAInfo.Tail;

                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for mu siga table 3.");
                    return "";
            }

        }

        /// <summary>
        /// Reads _muSigBInfo, which is replaced independently of _muSigAInfo and gated by
        /// _ahSigBStat.
        /// </summary>
        string GetMuSigBValue(int i)
        {
            switch (i)
            {
                case 0:
                    return _muSigBInfo.Mcs;
                case 1:
                    return _muSigBInfo.Reserved;
                case 2:
                    return _muSigBInfo.Crc;
                case 3:
                    return _muSigBInfo.Tail;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for mu sigb table.");
                    return "";
            }
        }

        /// <summary>
        /// Rows 0 and 2 return the two separate reserved fields of _shortSigInfo.
        /// </summary>
        string GetShortSig1Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _shortSigInfo.Reserved;
                case 1:
                    return _shortSigInfo.Stbc;
                case 2:
                    return _shortSigInfo.Reserved2;
                case 3:
                    return _shortSigInfo.Bw;
                case 4:
                    return _shortSigInfo.Nsts;

                case 5:
                    return _shortSigInfo.PaId;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for short sig table 1.");
                    return "";
            }
        }

        /// <summary>
        /// Reads _shortSigInfo, which only the Type1 or Type2 branch replaces.
        /// </summary>
        string GetShortSig2Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _shortSigInfo.ShortGi;
                case 1:
                    return _shortSigInfo.Coding;
                case 2:
                    return _shortSigInfo.Mcs;
                case 3:
                    return _shortSigInfo.Smoothing;
                case 4:
                    return _shortSigInfo.Aggregation;
                case 5:
                    return _shortSigInfo.Length;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for short sig 2.");
                    return "";
            }
        }

        /// <summary>
        /// Row 2 returns Ndp under the NdpIndication label.
        /// </summary>
        string GetShortSig3Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _shortSigInfo.Ack;
                case 1:
                    return _shortSigInfo.Doppler;
                case 2:
                    return _shortSigInfo.Ndp;
                case 3:
                    return _shortSigInfo.Crc;
                case 4:
                    return _shortSigInfo.Tail;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for short sig table 3.");
                    return "";
            }
        }

        /// <summary>
        /// Reads _hz1MSigInfo, which is replaced only when neither the Op2 nor the Type1/Type2
        /// formats match.
        /// </summary>
        string Get1MSig1Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _hz1MSigInfo.Nsts;
                case 1:
                    return _hz1MSigInfo.ShortGi;
                case 2:
                    return _hz1MSigInfo.Coding;
                case 3:
                    return _hz1MSigInfo.Stbc;
                case 4:
                    return _hz1MSigInfo.Reserved;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for 1MHz format sig table 1.");
                    return "";
            }
        }

        /// <summary>
        /// Rows pair with Get1MSig2RowHeader; for example, row 3 returns Ack under the Ack label.
        /// </summary>
        string Get1MSig2Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _hz1MSigInfo.Mcs;
                case 1:
                    return _hz1MSigInfo.Aggregation;
                case 2:
                    return _hz1MSigInfo.Length;
                case 3:
                    return _hz1MSigInfo.Ack;
                case 4:
                    return _hz1MSigInfo.Smoothing;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for 1MHz sig table 2.");
                    return "";
            }
        }

        /// <summary>
        /// There are four rows, so index 3 is the last valid one, and index 4 or higher reaches the
        /// default case.
        /// </summary>
        string Get1MSig3Value(int i)
        {
            switch (i)
            {
                case 0:
                    return _hz1MSigInfo.Doppler;
                case 1:
                    return _hz1MSigInfo.Ndp;
                case 2:
                    return _hz1MSigInfo.Crc;
                case 3:
                    return _hz1MSigInfo.Tail;
                default:
                    Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for 1MHz sig table 3.");
                    return "";
            }
        }
    }
}
