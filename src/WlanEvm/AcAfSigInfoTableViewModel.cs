/*
 * Turns the decoded header fields of a WLAN VHT/TVHT signal into five two-column tables and three
 * titles for a results view. The constructor calls Initialize, which caches the measurement
 * parameters and decodes SIG-A and SIG-B into _sigAInfo and _sigBInfo. It then registers the
 * titles and a dependency that decodes again whenever the SIG bit list changes, and finally
 * registers the tables. Each table column gets a callback that maps a row index to either a label
 * or a value. Value callbacks read the cached decode results, or the L-SIG results in Data, at the
 * moment the view asks, so a new decode shows up without the tables being rebuilt.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [ViewAttribute(typeof (AcAfSigInfoTableView))]
    internal class AcAfSigInfoTableViewModel : ResultViewModelEx
    {
        #region View value properties

        /// <summary>
        /// Casts the table that ConfigOfdmVhtSigAInfo1Table registers under this key, so it only
        /// works after Initialize has run. The other table and title properties follow the same
        /// pattern.
        /// </summary>
        public LocalDataTable OfdmVhtSigAInfo1Table
        {
            get
            {
                return (LocalDataTable)Values["OfdmVhtSigAInfo1Table"];
            }
        }

        public LocalDataTable OfdmVhtSigAInfo2Table
        {
            get
            {
                return (LocalDataTable)Values["OfdmVhtSigAInfo2Table"];
            }
        }

        public LocalDataTable OfdmVhtSigAInfo3Table
        {
            get
            {
                return (LocalDataTable)Values["OfdmVhtSigAInfo3Table"];
            }
        }

        public LocalDataTable OfdmVhtSigBInfoTable
        {
            get
            {
                return (LocalDataTable)Values["OfdmVhtSigBInfoTable"];
            }
        }

        public LocalDataTable OfdmLSigInfoTable
        {
            get
            {
                return (LocalDataTable)Values["OfdmLSigInfoTable"];
            }
        }

        public LocalStringValueEx OfdmVhtSigAInfoTitle
        {
            get
            {
                return (LocalStringValueEx)Values["OfdmVhtSigAInfoTitle"];
            }
        }

        public LocalStringValueEx OfdmVhtSigBInfoTitle
        {
            get
            {
                return (LocalStringValueEx)Values["OfdmVhtSigBInfoTitle"];
            }
        }

        public LocalStringValueEx OfdmLSigInfoTitle
        {
            get
            {
                return (LocalStringValueEx)Values["OfdmLSigInfoTitle"];
            }
        }

        #endregion

        #region Model value

        /// <summary>
        /// Radio standard parameter. It decides between VHT and TVHT titles and is passed to the
        /// SIG-A and SIG-B decoders.
        /// </summary>
        private IEnumParameter _radioStd;

        /// <summary>
        /// L-SIG status. Every L-SIG value is shown only while this is True.
        /// </summary>
        private IEnumParameter _ofdm11nLSigStat;

        /// <summary>
        /// SIG-A status. It decides whether DecodeSigABInfo decodes the bits or resets both info
        /// objects.
        /// </summary>
        private IEnumParameter _ofdm11acVhtSigAStat;

        /// <summary>
        /// Raw SIG bit list that both decoders read. Its changes drive the dependency registered in
        /// Initialize.
        /// </summary>
        private SAListParameter<float> _vhtSigBitV;

        /// <summary>
        /// Starts default-constructed so the value getters always have an object to read, even
        /// before a decode.
        /// </summary>
        private OfdmVhtSigAInfo _sigAInfo = new OfdmVhtSigAInfo();

        private OfdmVhtSigBInfo _sigBInfo = new OfdmVhtSigBInfo();

        #endregion

        #region Initialization

        public AcAfSigInfoTableViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator locator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // The exact-type check means a derived class skips initialization here and must call
            // Initialize itself, after its own constructor has run, so initialization happens only
            // once.
            if (GetType() == typeof (AcAfSigInfoTableViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // GetData must come first, because the title modifiers and the dependency below take
            // _radioStd and _vhtSigBitV as arguments when they are built, and those fields are
            // unset until GetData fills them.
            GetData();

            LocalStringValueEx titleOfdmVhtSigAInfo = new LocalStringValueEx("OfdmVhtSigAInfoTitle");
            {
                // The VHT text is the starting value. The modifier on the next line swaps in the
                // TVHT text when Utilities.Is11af reports the radio standard as 11af, and it is
                // tied to _radioStd.
                titleOfdmVhtSigAInfo.Value = SoftpanelResources.OfdmVhtSigAInfo;
                titleOfdmVhtSigAInfo.Modifier = new ValueModifier<LocalValueEx<string>>(pv => { pv.Value = Utilities.Is11af(_radioStd) ? SoftpanelResources.OfdmTvhtSigAInfo : SoftpanelResources.OfdmVhtSigAInfo; }, _radioStd);
                AddValue(titleOfdmVhtSigAInfo);
            }

            LocalStringValueEx titleOfdmVhtSigBInfo = new LocalStringValueEx("OfdmVhtSigBInfoTitle");
            {
                titleOfdmVhtSigBInfo.Value = SoftpanelResources.OfdmVhtSigBInfo;
                // Same VHT/TVHT choice as the SIG-A title, for the SIG-B table heading.
                titleOfdmVhtSigBInfo.Modifier = new ValueModifier<LocalValueEx<string>>(pv => { pv.Value = Utilities.Is11af(_radioStd) ? SoftpanelResources.OfdmTvhtSigBInfo : SoftpanelResources.OfdmVhtSigBInfo; }, _radioStd);
                AddValue(titleOfdmVhtSigBInfo);
            }
           
            LocalStringValueEx titleOfdmLSigInfo = new LocalStringValueEx("OfdmLSigInfoTitle");
            {
                // The L-SIG title has no modifier, so it keeps this text for every radio standard.
                titleOfdmLSigInfo.Value = SoftpanelResources.OfdmLSigInfo;
                AddValue(titleOfdmLSigInfo);
            }

            // When the SIG bit list changes, the info objects are decoded again. The table
            // callbacks read those fields on each request, so only the decode needs to run again.
            AddValue(new DependencyValue(Data, "AcSigBitChanged", _vhtSigBitV) { ChangedAction = DecodeSigABInfo });
            // Tables are registered last, after the first decode in GetData, so their first rows
            // already reflect the current bits.
            ConfigTable();
        }

        private void GetData()
        {
            // Parameters are looked up once and kept. Later code reads only their current .Value.
            _radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");
            _ofdm11nLSigStat = Data.SafeGet<IEnumParameter>(NameStrings.OFDM11nLSIGStat);
            _ofdm11acVhtSigAStat = Data.SafeGet<IEnumParameter>(NameStrings.OFDM11acVHTSIGAStat);
            _vhtSigBitV = Data.SafeGet<SAListParameter<float>>(NameStrings.OFDM11acVHTSigBitV);
            // First decode, so the tables show data before any bit-change notification arrives.
            DecodeSigABInfo();
        }

        private void DecodeSigABInfo()
        {
            // Decoding runs only when the SIG-A status is True. Any other state replaces both
            // objects with default-constructed ones, so stale fields from an earlier capture never
            // stay on screen.
            if ((HdrState11nHTSig)_ofdm11acVhtSigAStat.Value == HdrState11nHTSig.True)
            {
                _sigAInfo = Utilities.DecodeVhtSigA(_vhtSigBitV.Value, _radioStd);
                // SIG-B decoding takes the IsMu flag from the SIG-A result, so SIG-A has to be
                // decoded first.
                _sigBInfo = Utilities.DecodeVhtSigB(_vhtSigBitV.Value, _sigAInfo.IsMu, _radioStd);
            }
            else
            {
                // Both objects are reset together, so the SIG-A and SIG-B tables never mix results
                // from different decodes.
                _sigAInfo = new OfdmVhtSigAInfo();
                _sigBInfo = new OfdmVhtSigBInfo();
            }
        }

        private void ConfigTable()
        {
            // Registration order has no effect on content. Each helper adds its table and then
            // adds columns through the matching property.
            ConfigOfdmVhtSigAInfo1Table();
            ConfigOfdmVhtSigAInfo2Table();
            ConfigOfdmVhtSigAInfo3Table();
            ConfigOfdmVhtSigBInfoTable();
            ConfigOfdmLSigInfoTable();
        }

        private void ConfigOfdmVhtSigAInfo1Table()
        {
            // The fixed row count of 5 must match the cases 0–4 in GetSigA1RowHeader and
            // GetSigA1Value. A larger count would reach their default branch, which asserts in
            // debug builds and returns an empty string.
            AddValue(new LocalDataTable("OfdmVhtSigAInfo1Table")
            {
                RowCountFunction = () => 5
            });

            // The view calls this column for each row index from 0 to RowCountFunction()-1 to get
            // the row label.
            OfdmVhtSigAInfo1Table.AddColumn(new TableResultColumn("OfdmVhtSigAInfo1RowHeader")
            {
                GetFunction = (i) => GetSigA1RowHeader(i)
            });

            // The value column pairs with the header column by row index. For example, row 3 gives
            // the GroupId label and _sigAInfo.GroupId.
            OfdmVhtSigAInfo1Table.AddColumn(new TableResultColumn("OfdmVhtSigAInfo1Value")
            {
                GetFunction = (i) => GetSigA1Value(i)
            });
        }

        private void ConfigOfdmVhtSigAInfo2Table()
        {
            // Five rows, matching cases 0–4 in GetSigA2RowHeader and GetSigA2Value.
            AddValue(new LocalDataTable("OfdmVhtSigAInfo2Table")
            {
                RowCountFunction = () => 5
            });

            OfdmVhtSigAInfo2Table.AddColumn(new TableResultColumn("OfdmVhtSigAInfo2RowHeader")
            {
                GetFunction = (i) => GetSigA2RowHeader(i)
            });

            OfdmVhtSigAInfo2Table.AddColumn(new TableResultColumn("OfdmVhtSigAInfo2Value")
            {
                GetFunction = (i) => GetSigA2Value(i)
            });
        }

        private void ConfigOfdmVhtSigAInfo3Table()
        {
            // Four rows, matching cases 0–3 in GetSigA3RowHeader and GetSigA3Value.
            AddValue(new LocalDataTable("OfdmVhtSigAInfo3Table")
            {
                RowCountFunction = () => 4
            });

            OfdmVhtSigAInfo3Table.AddColumn(new TableResultColumn("OfdmVhtSigAInfo3RowHeader")
            {
                GetFunction = (i) => GetSigA3RowHeader(i)
            });

            OfdmVhtSigAInfo3Table.AddColumn(new TableResultColumn("OfdmVhtSigAInfo3Value")
            {
                GetFunction = (i) => GetSigA3Value(i)
            });
        }

        private void ConfigOfdmVhtSigBInfoTable()
        {
            // Four rows, matching cases 0–3 in GetSigBRowHeader and GetSigBValue.
            AddValue(new LocalDataTable("OfdmVhtSigBInfoTable")
            {
                RowCountFunction = () => 4
            });

            OfdmVhtSigBInfoTable.AddColumn(new TableResultColumn("OfdmVhtSigBInfoRowHeader")
            {
                GetFunction = (i) => GetSigBRowHeader(i)
            });

            OfdmVhtSigBInfoTable.AddColumn(new TableResultColumn("OfdmVhtSigBInfoValue")
            {
                GetFunction = (i) => GetSigBValue(i)
            });
        }

        private void ConfigOfdmLSigInfoTable()
        {
            // Five rows, matching cases 0–4 in GetLSigRowHeader and GetLSigValue. Unlike the other
            // tables, its values come straight from Data.
            AddValue(new LocalDataTable("OfdmLSigInfoTable")
            {
                RowCountFunction = () => 5
            });

            OfdmLSigInfoTable.AddColumn(new TableResultColumn("OfdmLSigInfoRowHeader")
            {
                GetFunction = (i) => GetLSigRowHeader(i)
            });

            OfdmLSigInfoTable.AddColumn(new TableResultColumn("OfdmLSigInfoValue")
            {
                GetFunction = (i) => GetLSigValue(i)
            });
        }

        #endregion

        #region private method

        /// <summary>
        /// Row labels for the third SIG-A table. Each index must line up with the same case in
        /// GetSigA3Value.
        /// </summary>
        private string GetSigA3RowHeader(int i)
        {
            string rowHeader;

            switch (i)
            {
                case 0:
                    rowHeader = SoftpanelResources.Beamformed;
                    break;
                case 1:
                    rowHeader = SoftpanelResources.Reserved;
                    break;
                case 2:
                    rowHeader = SoftpanelResources.Crc;
                    break;
                case 3:
                    rowHeader = SoftpanelResources.Tail;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for sigA table 1.");
                    rowHeader = string.Empty;
                    break;
            }
            return rowHeader;
        }

        /// <summary>
        /// Row labels for the second SIG-A table, paired by index with GetSigA2Value.
        /// </summary>
        private string GetSigA2RowHeader(int i)
        {
            string rowHeader;
            
            switch (i)
            {
                case 0:
                    rowHeader = SoftpanelResources.Txop;
                    break;
                case 1:
                    // This label is the same Reserved resource used in the other tables, but
                    // GetSigA2Value fills the row from Reserved2.
                    rowHeader = SoftpanelResources.Reserved;
                    break;
                case 2:
                    rowHeader = SoftpanelResources.ShortGi;
                    break;
                case 3:
                    rowHeader = SoftpanelResources.Coding;
                    break;
                case 4:
                    rowHeader = SoftpanelResources.Mcs;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for sigA table 1.");
                    rowHeader = string.Empty;
                    break;
            }
            return rowHeader;
        }

        /// <summary>
        /// Row labels for the first SIG-A table, paired by index with GetSigA1Value.
        /// </summary>
        private string GetSigA1RowHeader(int i)
        {
            string rowHeader;

            switch (i)
            {
                case 0:
                    rowHeader = SoftpanelResources.BW;
                    break;
                case 1:
                    rowHeader = SoftpanelResources.Reserved;
                    break;
                case 2:
                    rowHeader = SoftpanelResources.Stbc;
                    break;
                case 3:
                    rowHeader = SoftpanelResources.GroupId;
                    break;
                case 4:
                    rowHeader = SoftpanelResources.Nsts;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for sigA table 1.");
                    rowHeader = string.Empty;
                    break;
            }
            return rowHeader;
        }

        /// <summary>
        /// SIG-B row labels, paired by index with GetSigBValue.
        /// </summary>
        private string GetSigBRowHeader(int i)
        {
            string rowHeader;
            switch (i)
            {
                case 0:
                    rowHeader = SoftpanelResources.Length;
                    break;
                case 1:
                    rowHeader = SoftpanelResources.Mcs;
                    break;
                case 2:
                    rowHeader = SoftpanelResources.Reserved;
                    break;
                case 3:
                    rowHeader = SoftpanelResources.Tail;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for sigB table 1.");
                    rowHeader = string.Empty;
                    break;
            }
            return rowHeader;
        }

        /// <summary>
        /// L-SIG row labels, paired by index with GetLSigValue.
        /// </summary>
        private string GetLSigRowHeader(int i)
        {
            string rowHeader;
            switch (i)
            {
                case 0:
                    rowHeader = SoftpanelResources.Rate;
                    break;
                case 1:
                    rowHeader = SoftpanelResources.Reserved;
                    break;
                case 2:
                    rowHeader = SoftpanelResources.Length;
                    break;
                case 3:
                    rowHeader = SoftpanelResources.Parity;
                    break;
                case 4:
                    rowHeader = SoftpanelResources.Tail;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of row header for LSig table 1.");
                    rowHeader = string.Empty;
                    break;
            }
            return rowHeader;
        }

        /// <summary>
        /// Reads the current _sigAInfo. After a failed SIG-A status, these are the default object's
        /// fields.
        /// </summary>
        private string GetSigA1Value(int i)
        {
            string value;
            switch (i)
            {
                case 0:
                    value = _sigAInfo.Bw;
                    break;
                case 1:
                    // The first table's reserved row uses Reserved. The second and third tables
                    // use Reserved2 and Reserved3, so each table shows its own reserved bits.
                    value = _sigAInfo.Reserved;
                    break;
                case 2:
                    value = _sigAInfo.Stbc;
                    break;
                case 3:
                    value = _sigAInfo.GroupId;
                    break;
                case 4:
                    value = _sigAInfo.Nsts;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for sigA table 1.");
                    value = string.Empty;
                    break;
            }
            return value;
        }

        private string GetSigA2Value(int i)
        {
            string value;
            switch (i)
            {
                case 0:
                    value = _sigAInfo.Txop;
                    break;
                case 1:
                    // Reserved2 belongs to this table. Its label is the shared Reserved resource.
                    value = _sigAInfo.Reserved2;
                    break;
                case 2:
                    value = _sigAInfo.ShortGi;
                    break;
                case 3:
                    value = _sigAInfo.Coding;
                    break;
                case 4:
                    value = _sigAInfo.Mcs;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for sigA table 1.");
                    value = string.Empty;
                    break;
            }

            return value;
        }

        private string GetSigA3Value(int i)
        {
            string value;
            switch (i)
            {
                case 0:
                    value = _sigAInfo.Beamformed;
                    break;
                case 1:
                    // Reserved3 belongs to this table. Its label is again the shared Reserved
                    // resource.
                    value = _sigAInfo.Reserved3;
                    break;
                case 2:
                    value = _sigAInfo.Crc;
                    break;
                case 3:
                    value = _sigAInfo.Tail;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for sigA table 1.");
                    value = string.Empty;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Reads the current _sigBInfo. That object comes from the same decode as _sigAInfo, since
        /// DecodeSigABInfo always sets or resets both together.
        /// </summary>
        private string GetSigBValue(int i)
        {
            string value;
            switch (i)
            {
                case 0:
                    value = _sigBInfo.Length;
                    break;
                case 1:
                    value = _sigBInfo.Mcs;
                    break;
                case 2:
                    value = _sigBInfo.Reserved;
                    break;
                case 3:
                    value = _sigBInfo.Tail;
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for sigB table 1.");
                    value = string.Empty;
                    break;
            }
            return value;
        }

        private string GetLSigValue(int i)
        {
            string value;
            switch (i)
            {
                case 0:
                    // The unit text is appended to whatever GetLSigInfo returns, including
                    // Constants.InvalidResult when the L-SIG status is not True.
                    value = GetLSigInfo(NameStrings.LDataRate) + @" MBits/s";
                    break;
                case 1:
                    value = GetLSigInfo(NameStrings.LReserved);
                    break;
                case 2:
                    value = GetLSigInfo(NameStrings.LDataLen);
                    break;
                case 3:
                    value = GetLSigInfo(NameStrings.LParity);
                    break;
                case 4:
                    // Only the tail row goes through the hex formatter. The other L-SIG rows use
                    // the plain formatter.
                    value = GetLSigInfoHex(NameStrings.LSigTail);
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of value for LSig table 1.");
                    value = string.Empty;
                    break;
            }
            return value;
        }

        private string GetLSigInfo(string name)
        {
            // Reads the named result from Data on each call instead of caching it, gated only by
            // the L-SIG status and not the SIG-A status. "Array" is passed through to
            // Utilities.GetFormattedValue.
            return (HdrState11nLSig)_ofdm11nLSigStat.Value == HdrState11nLSig.True ? Utilities.GetFormattedValue(Data, name, "Array") : Constants.InvalidResult;
        }

        private string GetLSigInfoHex(string name)
        {
            // Same status gate and Data lookup as GetLSigInfo, but formatted by
            // Utilities.GetFormattedHexValue.
            return (HdrState11nLSig)_ofdm11nLSigStat.Value == HdrState11nLSig.True ? Utilities.GetFormattedHexValue(Data, name, "Array") : Constants.InvalidResult;
        }
        
        #endregion
    }
}
