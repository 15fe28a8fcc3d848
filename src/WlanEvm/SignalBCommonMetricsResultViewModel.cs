/*
 * Presents the decoded SIG-B common field bits as a five-column table and tracks whether the radio
 * standard mode is Ax. Initialize fetches the RU-count and standard-mode parameters, builds the
 * table, and registers a dependency on the mode. Each time the table's result source updates, two
 * float bit arrays are copied from the measurement data. Every column getter then slices those
 * arrays by row index: even rows read the first array and odd rows read the second. The row count
 * comes from the RU-count parameter.
 */
using System.Linq.Expressions;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [ViewAttribute(typeof(SignalBCommonMetricsResultView))]
    internal class SignalBCommonMetricsResultViewModel : ResultViewModelEx
    {
        #region members
        /// <summary>
        /// Supplies the table's row count. The center-26, CRC and tail getters halve it to find
        /// where their fields start, just past the allocation bits.
        /// </summary>
        private IIntParameter _ruCountFromSIGBCommonPart;
        private IEnumParameter _stdMode;
        /// <summary>
        /// Refreshed by OnUpdateResultSource. Even table rows slice this array and odd rows slice
        /// the second one.
        /// </summary>
        private float[] _11axSigBCommonBit1;
        private float[] _11axSigBCommonBit2;
        #endregion

        #region properties
        public LocalDataTable SignalBCommonTable => (LocalDataTable)Values["SignalBCommonTable"];

        /// <summary>
        /// True only while the standard-mode parameter is Ax. It is recomputed by
        /// RadioStdModeChangeAction.
        /// </summary>
        public bool IsSigBVisible { get; private set; }
        #endregion

        #region constructor
        public SignalBCommonMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs only when this exact class is constructed. A derived class can then
            // run its own initialization instead of having this one run from the base constructor.
            if (GetType() == typeof(SignalBCommonMetricsResultViewModel))
            {
                this.Initialize();
            }
        }

        #endregion

        #region override
        protected new void Initialize()
        {
            base.Initialize();
            string title = SoftpanelResources.HeSigBCommonField;
            // The window title is built lazily from the captured resource string, and the Name
            // getter below returns that same string.
            this.WindowTitle.LabelFunc = () => this.GetWindowTitle(title);
            this.Name.GetFunction = () => title;
            // GetData must run before ConfigTable and the dependency below. The row-count lambda
            // and the DependencyValue both use the parameters it fetches.
            this.GetData();
            this.ConfigTable();
            // Ties the visibility update to the standard-mode parameter, so IsSigBVisible follows
            // changes to that mode.
            AddValue(new DependencyValue(Data, "RadioStdModeDependency", _stdMode) { ChangedAction = this.RadioStdModeChangeAction });
        }
        #endregion

        #region private function
        private void RadioStdModeChangeAction()
        {
            IsSigBVisible = (StdModeEnum)_stdMode.Value == StdModeEnum.Ax ? true : false;
            // Without this notification, bindings to IsSigBVisible would keep the old value.
            this.NotifyOfPropertyChange(() => IsSigBVisible);
        }
        private void GetData()
        {
            _ruCountFromSIGBCommonPart = this.Data.SafeGet<IntParameter>("RuCountFromSIGBCommonPart");
            _stdMode = this.Data.SafeGet<IEnumParameter>("ofdm11acStdMode");
        }

        private void ConfigTable()
        {
            ConfigSignalBCommonTable();
        }

        private void OnUpdateResultSource()
        {
            // The fields are passed by ref so the helper can replace the arrays. The getters
            // therefore read the fields at call time and must not cache them.
            WLANMeasUtilities.CopyToArray(Data.SafeGet<SAListParameter<float>>(NameStrings.OFDM11axSigBCommonBitV1).Value, ref this._11axSigBCommonBit1);
            WLANMeasUtilities.CopyToArray(Data.SafeGet<SAListParameter<float>>(NameStrings.OFDM11axSigBCommonBitV2).Value, ref this._11axSigBCommonBit2);
        }

        private void ConfigSignalBCommonTable()
        {
            AddValue(
                new LocalDataTable("SignalBCommonTable")
                {
                    UpdateResultSource = OnUpdateResultSource,
                    RowCountFunction = () =>
                    {
                        // One row per RU count value; a count of 4 gives four rows.
                        return GetRu242Count();
                    },
                });
            SignalBCommonTable.AddColumn(new TableResultColumn("RuId")
            {
                LabelFunction = () => { return SoftpanelResources.Ru242; },
                GetFunction = i =>
                {
                    // Displayed IDs are 1-based, so row 0 shows "1".
                    return GetRuId(i);
                },
            });
            SignalBCommonTable.AddColumn(new TableResultColumn("RuAllocation")
            {
                LabelFunction = () => { return SoftpanelResources.RuAllocation; },
                GetFunction = i =>
                {
                    return GetRuAllocation(i);
                },
            });
            SignalBCommonTable.AddColumn(new TableResultColumn("Center26ToneRu")
            {
                LabelFunction = () => { return SoftpanelResources.Center26ToneRu; },
                GetFunction = i =>
                {
                    return GetCenter26Ru(i);
                },
            });
            SignalBCommonTable.AddColumn(new TableResultColumn("Crc")
            {
                LabelFunction = () => { return SoftpanelResources.Crc; },
                GetFunction = i =>
                {
                    return GetCrc(i);
                },
            });
            SignalBCommonTable.AddColumn(new TableResultColumn("Tail")
            {
                LabelFunction = () => { return SoftpanelResources.Tail; },
                GetFunction = i =>
                {
                    return GetTail(i);
                },
            });
        }

        private int GetRu242Count()
        {
            return this._ruCountFromSIGBCommonPart.Value;
        }

        private string GetRuId(int i)
        {
            return (i + 1).ToString();
        }

        private string GetRuAllocation(int i)
        {
            // Rows alternate between the arrays, and each pair of rows shares one 8-element slot.
            // For example, row 3 reads the second array with start 8 and end 15, while row 0 reads
            // the first array with start 0 and end 7.
            if (i % 2 == 0) //1st cell
                return Utilities.ArrayElements2Bin(this._11axSigBCommonBit1, i / 2 * 8, i / 2 * 8 + 7);
            else
                return Utilities.ArrayElements2Bin(this._11axSigBCommonBit2, i / 2 * 8, i / 2 * 8 + 7);
        }

        private string GetCenter26Ru(int i)
        {
            // Integer division gives the number of allocation slots per array; for example, a
            // count of 4 or 5 gives 2.
            int sigBContentCnt = this._ruCountFromSIGBCommonPart.Value / 2;
            // With fewer than two slots there is no center-26 value. Counts 0 through 3 all return
            // the invalid marker.
            if (sigBContentCnt <= 1)
                return Constants.InvalidResult;
            if (i % 2 == 0) //1st cell
            {
                // Reads the single element right after the allocation slots. With a count of 4
                // that is index 16, which follows slots 0–7 and 8–15.
                return ((int)this._11axSigBCommonBit1[sigBContentCnt * 8]).ToString();
            }
            else
            {
                return ((int)this._11axSigBCommonBit2[sigBContentCnt * 8]).ToString();
            }
        }

        private string GetCrc(int i)
        {
            int sigBContentCnt = this._ruCountFromSIGBCommonPart.Value / 2;
            // Counts 0 and 1 read the first array at start 8, end 11 for every row, whatever the
            // row's parity.
            if (sigBContentCnt < 1)
            {
                return Utilities.ArrayElements2Bin(this._11axSigBCommonBit1, 8, 11);
            }
            else if (sigBContentCnt == 1)
            {
                if (i % 2 == 0)
                    return Utilities.ArrayElements2Bin(this._11axSigBCommonBit1, sigBContentCnt * 8, sigBContentCnt * 8 + 3);
                else
                    return Utilities.ArrayElements2Bin(this._11axSigBCommonBit2, sigBContentCnt * 8, sigBContentCnt * 8 + 3);
            }
            else
            {
                // With two or more slots the CRC starts one element later (cnt*8+1), stepping past
                // the element that GetCenter26Ru reads. A count of 4 gives start 17, end 20.
                if (i % 2 == 0) //1st cell
                    return Utilities.ArrayElements2Bin(this._11axSigBCommonBit1, sigBContentCnt * 8 + 1, sigBContentCnt * 8 + 4);
                else
                    return Utilities.ArrayElements2Bin(this._11axSigBCommonBit2, sigBContentCnt * 8 + 1, sigBContentCnt * 8 + 4);
            }
        }

        private string GetTail(int i)
        {
            int sigBContentCnt = this._ruCountFromSIGBCommonPart.Value / 2;
            if (sigBContentCnt < 1)
            {
                // Counts 0 and 1 take the tail from the first array at start 12, end 17, directly
                // after the CRC range.
                return Utilities.ArrayElements2Bin(this._11axSigBCommonBit1, 12, 17);
            }
            else if (sigBContentCnt == 1)
            {
                // With one slot (count 2 or 3) the tail spans start 12 to end 17 of the row's
                // array, following that CRC's end of 11.
                if (i % 2 == 0)
                    return Utilities.ArrayElements2Bin(this._11axSigBCommonBit1, sigBContentCnt * 8 + 4, sigBContentCnt * 8 + 9);
                else
                    return Utilities.ArrayElements2Bin(this._11axSigBCommonBit2, sigBContentCnt * 8 + 4, sigBContentCnt * 8 + 9);

            }
            else
            {
                // The tail keeps the same one-element shift as the CRC. A count of 4 gives start
                // 21, end 26, right after the CRC's end of 20.
                if (i % 2 == 0) //1st cell
                    return Utilities.ArrayElements2Bin(this._11axSigBCommonBit1, sigBContentCnt * 8 + 5, sigBContentCnt * 8 + 10);
                else
                    return Utilities.ArrayElements2Bin(this._11axSigBCommonBit2, sigBContentCnt * 8 + 5, sigBContentCnt * 8 + 10);
            }
        }
        #endregion
    }
}
