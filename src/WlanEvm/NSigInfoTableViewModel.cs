/*
 * Shows decoded WLAN signal header fields in three two-column tables of header text and value:
 * HT-SIG split over a seven-row and a six-row table, L-SIG in a five-row table, plus two title
 * strings. Construction runs Initialize, which caches three enum parameters from the measurement
 * data, adds the titles, then registers the tables. Cells are not stored: each column's
 * GetFunction maps a row index to a resource header, or to a value fetched when the view asks for
 * it. A value is read only while the matching header status parameter equals SigOK; otherwise the
 * cell shows the shared invalid-result text.
 */
using System;
using Keysight.XFramework;
using NameSpace_WLAN = Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Vsa;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Binds this view model to NSigInfoTableView; the five properties below look up entries that
    /// Initialize registers in the inherited Values collection.
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(NSigInfoTableView))]
    internal class NSigInfoTableViewModel : ResultViewModelEx
    {
        /// <summary>
        /// The as cast yields null when the stored entry is not a LocalDataTable, and each table
        /// property reads Values anew on every access.
        /// </summary>
        public Keysight.XFramework.Presentation.LocalDataTable OfdmHtSigInfo1Table
        {
            get
            {
                return this.Values["OfdmHtSigInfo1Table"] as Keysight.XFramework.Presentation.LocalDataTable;
            }
        }

        public Keysight.XFramework.Presentation.LocalDataTable OfdmHtSigInfo2Table
        {
            get
            {
                return this.Values["OfdmHtSigInfo2Table"] as Keysight.XFramework.Presentation.LocalDataTable;
            }
        }

        public Keysight.XFramework.Presentation.LocalDataTable OfdmLSigInfoTable
        {
            get
            {
                return this.Values["OfdmLSigInfoTable"] as Keysight.XFramework.Presentation.LocalDataTable;
            }
        }

        /// <summary>
        /// Title strings are added once in Initialize with fixed resource text, and this class does
        /// not refresh them afterwards.
        /// </summary>
        public LocalStringValueEx OfdmHtSigInfoTitle
        {
            get
            {
                return this.Values["OfdmHtSigInfoTitle"] as LocalStringValueEx;
            }
        }

        public LocalStringValueEx OfdmLSigInfoTitle
        {
            get
            {
                return this.Values["OfdmLSigInfoTitle"] as LocalStringValueEx;
            }
        }

        /// <summary>
        /// Initialize runs only when the object is exactly this type, so a derived class has to
        /// call Initialize itself.
        /// </summary>
        public NSigInfoTableViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator, Keysight.XFramework.Common.ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext) 
        {
            if (this.GetType() == typeof(NSigInfoTableViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Order matters: GetData must fill the cached status and radio standard parameters before
        /// any table cell can be read. Each table must also be added to Values before its property
        /// is used to attach columns.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            GetData();
            var htSigInfoTitle = new LocalStringValueEx("OfdmHtSigInfoTitle") { Value = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.OfdmHtSigInfo };
            this.AddValue(htSigInfoTitle);
            var lSigInfoTitle = new LocalStringValueEx("OfdmLSigInfoTitle") { Value = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.OfdmLSigInfo };
            this.AddValue(lSigInfoTitle);

            ConfigTable();
        }

        /// <summary>
        /// GetData caches these, and every cell lookup reads them. The two status parameters decide
        /// whether L-SIG and HT-SIG values are shown, and _radioStd only affects the bandwidth row.
        /// </summary>
        Keysight.SA.Data.IEnumParameter _ofdm11nLSigStat;
        Keysight.SA.Data.IEnumParameter _ofdm11nHtSigStat;
        Keysight.SA.Data.IEnumParameter _radioStd;
        /// <summary>
        /// The radio standard is looked up by a literal key, while the two status parameters use
        /// NameStrings constants.
        /// </summary>
        void GetData()
        {
            _radioStd = Data.SafeGet<Keysight.SA.Data.IEnumParameter>("WLANRadioStd");
            _ofdm11nLSigStat = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>(NameSpace_WLAN.NameStrings.OFDM11nLSIGStat);
            _ofdm11nHtSigStat = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>(NameSpace_WLAN.NameStrings.OFDM11nHTSIGStat);
        }

        void ConfigTable()
        {
            this.ConfigOfdmHtSigInfo1Table();
            this.ConfigOfdmHtSigInfo2Table();
            this.ConfigOfdmLSigInfoTable();
        }

        /// <summary>
        /// The row count is fixed at 7 to match cases 0 to 6 of GetHtSig1RowHeader and
        /// GetHtSig1Value, so adding a row means changing all three together.
        /// </summary>
        void ConfigOfdmHtSigInfo1Table()
        {          
            this.AddValue(new Keysight.XFramework.Presentation.LocalDataTable("OfdmHtSigInfo1Table")
            {
                RowCountFunction = () => 7
            });

            // The header column and the value column receive the same row index, so row 2 shows
            // the HtLength label beside the HTDataLen value.
            this.OfdmHtSigInfo1Table.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("OfdmHtSigInfo1RowHeader")
            {
                GetFunction = i => GetHtSig1RowHeader(i)
            });

            this.OfdmHtSigInfo1Table.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("OfdmHtSigInfo1Value")
            {
                GetFunction = i => GetHtSig1Value(i)
            });
        }

        /// <summary>
        /// Six rows, matching cases 0 to 5 of GetHtSig2RowHeader and GetHtSig2Value.
        /// </summary>
        void ConfigOfdmHtSigInfo2Table()
        {          
            this.AddValue(new Keysight.XFramework.Presentation.LocalDataTable("OfdmHtSigInfo2Table")
            {
                RowCountFunction = () => 6
            });

           this.OfdmHtSigInfo2Table.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("OfdmHtSigInfo2RowHeader")
            {
                GetFunction = i => GetHtSig2RowHeader(i)
            });

            this.OfdmHtSigInfo2Table.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("OfdmHtSigInfo2Value")
            {
                GetFunction = i => GetHtSig2Value(i)
            });
        }

           
        /// <summary>
        /// Five rows, matching cases 0 to 4 of GetLSigRowHeader and GetLSigValue.
        /// </summary>
        void ConfigOfdmLSigInfoTable()
        {        
            this.AddValue(new Keysight.XFramework.Presentation.LocalDataTable("OfdmLSigInfoTable")
            {
                RowCountFunction = () => 5
            });

            this.OfdmLSigInfoTable.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("OfdmLSigInfoRowHeader")
            {
                GetFunction = i => GetLSigRowHeader(i)
            });

            this.OfdmLSigInfoTable.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("OfdmLSigInfoValue")
            {
                GetFunction = i => GetLSigValue(i)
            });
        }

        /// <summary>
        /// Maps a row index to its label; any index outside 0 to 5 raises a debug assertion and
        /// returns an empty string instead of throwing.
        /// </summary>
        string GetHtSig2RowHeader(int i)
        {
            string str;
            switch (i)
            {
                case 0: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Stbc; break;
                case 1: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.FecCode; break;
                case 2: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.ShortGi; break;
                case 3: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.ExtStreams; break;
                case 4: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Crc; break;
                case 5: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Tail;  break;
                default: Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for ht sig table 2.");  return "";
            }
            return str;
        }

        /// <summary>
        /// Labels for the first HT-SIG table, in the same order as GetHtSig1Value and with the same
        /// out-of-range handling.
        /// </summary>
        string GetHtSig1RowHeader(int i)
        {
            string str;
            switch (i)
            {
                case 0: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Mcs; break;
                case 1: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Cbw; break;
                case 2: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.HtLength; break;
                case 3: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.SmoothOriginal; break;
                case 4: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.NotSnd; break;
                case 5: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Reserved; break;
                case 6: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Aggregation; break;
                default: Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for ht sig table 1."); return "";
            }
            return str;
        }

        /// <summary>
        /// The Reserved and Tail labels are shared resources that the HT-SIG tables also use.
        /// </summary>
        string GetLSigRowHeader(int i)
        {
            string str;
            switch (i)
            {
                case 0: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Rate; break;
                case 1: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Reserved; break;
                case 2: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Length; break;
                case 3: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Parity; break;
                case 4: str = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Tail; break;
                default: Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for LSig table 1."); return "";
            }
            return str;
        }

        /// <summary>
        /// Row 1 passes the local key BW rather than a parameter name, and GetHtSigInfo intercepts
        /// it to choose a bandwidth text from the radio standard.
        /// </summary>
        string GetHtSig1Value(int i)
        {
            string str;
            switch (i)
            {
                case 0: str = this.GetHtSigInfo(NameSpace_WLAN.NameStrings.McsIndex); break;
                case 1: str = this.GetHtSigInfo("BW"); break;
                case 2: str = this.GetHtSigInfo(NameSpace_WLAN.NameStrings.HTDataLen); break;
                case 3: str = this.GetHtSigInfo(NameSpace_WLAN.NameStrings.Smooth); break;
                case 4: str = this.GetHtSigInfo(NameSpace_WLAN.NameStrings.NotSounding); break;
                case 5: str = this.GetHtSigInfo(NameSpace_WLAN.NameStrings.HTSigReserved); break;
                case 6: str = this.GetHtSigInfo(NameSpace_WLAN.NameStrings.Aggregation); break;
                default: Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for ht sig table 1."); return "";
            }
            return str;
        }

        /// <summary>
        /// Rows 4 and 5 use hexadecimal formatting, while rows 0 to 3 use the ordinary formatted
        /// value.
        /// </summary>
        string GetHtSig2Value(int i)
        {
            string str;
            switch (i)
            {
                case 0: str = this.GetHtSigInfo(NameSpace_WLAN.NameStrings.STBC); break;
                case 1: str = this.GetHtSigInfo(NameSpace_WLAN.NameStrings.FECCoding); break;
                case 2: str = this.GetHtSigInfo(NameSpace_WLAN.NameStrings.ShortGI); break;
                case 3: str = this.GetHtSigInfo(NameSpace_WLAN.NameStrings.ExtStreamsNumber); break;
                case 4: str = this.GetHtSigInfoHex(NameSpace_WLAN.NameStrings.CRCResult); break;
                case 5: str = this.GetHtSigInfoHex(NameSpace_WLAN.NameStrings.HTSigTail); break;
                default: Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of row header for ht sig table 2."); return "";
            }
            return str;
        }

        /// <summary>
        /// The rate in row 0 gets a MBits/s suffix, and only the tail in row 4 is shown in
        /// hexadecimal.
        /// </summary>
        string GetLSigValue(int i)
        {
            string str;
            switch (i)
            {
                case 0: str = this.GetLSigInfo(NameSpace_WLAN.NameStrings.LDataRate) + " MBits/s"; break;
                case 1: str = this.GetLSigInfo(NameSpace_WLAN.NameStrings.LReserved); break;
                case 2: str = this.GetLSigInfo(NameSpace_WLAN.NameStrings.LDataLen); break;
                case 3: str = this.GetLSigInfo(NameSpace_WLAN.NameStrings.LParity); break;
                case 4: str = this.GetLSigInfoHex(NameSpace_WLAN.NameStrings.LSigTail); break;
                default: Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of value for LSig table 1."); return "";
            }
            return str;
        }

        /// <summary>
        /// Both L-SIG getters read the named parameter only when the cached L-SIG status is SigOK,
        /// passing the fixed arguments Array and -1. Otherwise they return Constants.InvalidResult,
        /// so every value cell in that table falls back together.
        /// </summary>
        string GetLSigInfo(string name)
        {
            if ((NameSpace_WLAN.HdrState11nLSig)this._ofdm11nLSigStat.Value == NameSpace_WLAN.HdrState11nLSig.SigOK)
                return Agilent.SA.Measurements.WlanEvm.Utilities.GetFormattedValue(this.Data, name, "Array", -1);

            return Agilent.SA.Measurements.WlanEvm.Constants.InvalidResult;           
        }

        /// <summary>
        /// Uses the same status gate as GetLSigInfo, with hexadecimal formatting.
        /// </summary>
        string GetLSigInfoHex(string name)
        {
            if ((NameSpace_WLAN.HdrState11nLSig)this._ofdm11nLSigStat.Value == NameSpace_WLAN.HdrState11nLSig.SigOK)
                return Agilent.SA.Measurements.WlanEvm.Utilities.GetFormattedHexValue(this.Data, name, "Array", -1);

            return Agilent.SA.Measurements.WlanEvm.Constants.InvalidResult;                      
        }

        /// <summary>
        /// The HT-SIG status check comes first, so even the bandwidth row shows InvalidResult when
        /// HT-SIG is not SigOK. For BW with a good header, the Lte6M, Lte7M and Lte8M radio
        /// standards give fixed texts; for example, Lte7M gives 7MHz. Any other standard reads the
        /// Cbw parameter.
        /// </summary>
        string GetHtSigInfo(string name)
        {
            if ((NameSpace_WLAN.HdrState11nHTSig)this._ofdm11nHtSigStat.Value == NameSpace_WLAN.HdrState11nHTSig.SigOK)
            {
                if (name == "BW")
                {
                    if ((Agilent.SA.Types.WLANRadioStandard)_radioStd.Value == Agilent.SA.Types.WLANRadioStandard.Lte6M)
                        return "6MHz";
                    else if ((Agilent.SA.Types.WLANRadioStandard)_radioStd.Value == Agilent.SA.Types.WLANRadioStandard.Lte7M)
                        return "7MHz";
                    else if ((Agilent.SA.Types.WLANRadioStandard)_radioStd.Value == Agilent.SA.Types.WLANRadioStandard.Lte8M)
                        return "8MHz";
                    else
                        return Agilent.SA.Measurements.WlanEvm.Utilities.GetFormattedValue(this.Data, NameSpace_WLAN.NameStrings.Cbw, "Array", -1);
                }
                return Agilent.SA.Measurements.WlanEvm.Utilities.GetFormattedValue(this.Data, name, "Array", -1);
            }

            return Agilent.SA.Measurements.WlanEvm.Constants.InvalidResult;          
        }
        /// <summary>
        /// Hexadecimal counterpart of GetHtSigInfo without the BW special case, used for the CRC
        /// and tail rows.
        /// </summary>
        string GetHtSigInfoHex(string name)
        {
            if ((NameSpace_WLAN.HdrState11nHTSig)this._ofdm11nHtSigStat.Value == NameSpace_WLAN.HdrState11nHTSig.SigOK)
                return Agilent.SA.Measurements.WlanEvm.Utilities.GetFormattedHexValue(this.Data, name, "Array", -1);

            return Agilent.SA.Measurements.WlanEvm.Constants.InvalidResult;                     
        }
    }
}
