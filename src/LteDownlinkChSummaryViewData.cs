/*
 * Builds the rows of a downlink channel summary table, with each row binding view values to
 * parameters of the active component carrier. A row's constructor picks one of three binding
 * schemes from the auto-detect flag and mode: per-user array parameters, four fixed per-modulation
 * keys, or only an include value. The generic base class reads the flag, the mode and the row
 * count once, sizes its row array from that count, and builds each row on first index access.
 * IsDirty compares those stored values with the current ones, so a caller can tell when the rows
 * no longer match the settings.
 */
using System.Threading;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Lte;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Types;
using Agilent.SA.Measurements.LteAdvEvm;
using Lte = Agilent.SA.Measurements.Lte;

namespace Xsa.Presentation
{
    public abstract partial class LteEvmMeasSetupViewData : LteViewDataBase
    {
    }

    #region LteDownlinkChSummaryViewData Implementation
    /// <summary>
    /// One table row. Which fields are bound, and to which parameter keys, depends on the
    /// auto-detect settings at construction time.
    /// </summary>
    internal class LteDownlinkChSummaryRow
    {
        private EnumParamValue _chInclude;
        private NumericParamValue _chRnti;
        private BooleanParamValue _uersActive;
        private EnumParamValue _uersInclude;
        private NumericParamValue _uersPowerBoost;
        private EnumParamValue _uersPort;
        private NumericParamValue _uersNscid;

        /// <summary>
        /// The decode-based branch returns early because it leaves every UE-RS field and the RNTI
        /// null, and the modifier setup below would dereference them.
        /// </summary>
        internal LteDownlinkChSummaryRow(IUiDataProvider<IDataDictionary> activeCcProvider, IViewValue rbAutoDetectEnabled, IViewValue rbAutoDetectMode, int index)
        {
            if((bool)rbAutoDetectEnabled.Value == false)
            {
                CreateUserViewValues(activeCcProvider, index);
            }
            else if((LteDLAutoDetectMode)rbAutoDetectMode.Value == LteDLAutoDetectMode.PowerBased)
            {
                CreatePowerBasedViewValues(activeCcProvider, index);
            }
            else
            {
                CreateDecodeBasedViewValues(activeCcProvider, index);
                return;
            }

            // Shared by the include, power boost and port values: each becomes read-only whenever
            // UE-RS active is false. The active value is passed as its dependency.
            ValueModifier<ParamValue> vmUersActive = new ValueModifier<ParamValue>(pv =>
            {
                pv.IsReadOnly = ! (bool)_uersActive.Value;
            }, _uersActive);
            // RNTI is editable only when UE-RS is active and the port is Port6. For example, with
            // active true and any other port, it is read-only.
            _chRnti.Modifier = new ValueModifier<ParamValue>(
                pv =>
                {
                    pv.IsReadOnly = ! (bool)_uersActive.Value || ((LteUersAntennaPort)_uersPort.Value != LteUersAntennaPort.Port6);
                },
                _uersActive, _uersPort);

            _uersInclude.Modifier = vmUersActive;
            _uersPowerBoost.Modifier = vmUersActive;
            _uersPort.Modifier = vmUersActive;
            // This is the opposite port test from RNTI, so RNTI and NScId are never editable at
            // the same time. With active true, Port6 unlocks RNTI and any other port unlocks
            // NScId.
            _uersNscid.Modifier = new ValueModifier<ParamValue>(
                pv =>
                {
                    pv.IsReadOnly = ! ((bool)_uersActive.Value) || ((LteUersAntennaPort)_uersPort.Value == LteUersAntennaPort.Port6);
                },
                _uersActive, _uersPort);
        }

        /// <summary>
        /// Each value reads element index of an array parameter. The title is one-based and
        /// zero-padded, so index 0 gives "User 01" and index 11 gives "User 12".
        /// </summary>
        private void CreateUserViewValues(IUiDataProvider<IDataDictionary> activeCcProvider, int index)
        {
            _chInclude = new EnumParamValue(activeCcProvider, "DemodLTE_DL_U_Include_Array", index, typeof(LteInclude));
            ChTitle = "User " + (index + 1).ToString("D2");
            _chRnti = new NumericParamValue(activeCcProvider, "DemodLTE_DL_U_RNTI_Array", index, null, true);
            _uersActive = new BooleanParamValue(activeCcProvider, "DemodLTE_DL_U_UERSActive_Array", index);
            _uersInclude = new EnumParamValue(activeCcProvider, "DemodLTE_DL_U_UERSInclude_Array", index, typeof(Lte.LteInclude));
            _uersPowerBoost = new NumericParamValue(activeCcProvider, "DemodLTE_DL_U_UERSBoost_Array", index, null, true);
            _uersPort = new EnumParamValue(activeCcProvider, "DemodLTE_DL_U_UERSTxPortNo_Array", index, typeof(Lte.LteUersAntennaPort));
            _uersNscid = new NumericParamValue(activeCcProvider, "DemodLTE_DL_U_UERSNScId_Array", index, null, true);
        }

        /// <summary>
        /// The index selects from four-entry key tables, so only 0 to 3 are valid. A larger index
        /// throws IndexOutOfRangeException. The title comes from AutoFormats, so index 2 gives
        /// "64QAM".
        /// </summary>
        private void CreatePowerBasedViewValues(IUiDataProvider<IDataDictionary> activeCcProvider, int index)
        {
            _chInclude = new EnumParamValue(activeCcProvider, AutoFormatIncludeKeys[index], typeof(LteInclude));
            ChTitle = AutoFormats[index];
            _chRnti = new NumericParamValue(activeCcProvider, AutoRntiKeys[index], null, true);
            _uersActive = new BooleanParamValue(activeCcProvider, AutoUersActiveKeys[index]);
            _uersInclude = new EnumParamValue(activeCcProvider, AutoUersInclKeys[index], typeof(LteInclude));
            _uersPowerBoost = new NumericParamValue(activeCcProvider, AutoUersPowerBoostKeys[index], null, true);
            _uersPort = new EnumParamValue(activeCcProvider, AutoUersPortKeys[index], typeof(LteUersAntennaPort));
            _uersNscid = new NumericParamValue(activeCcProvider, AutoUersNscidKeys[index], null, true);
        }

        /// <summary>
        /// Only include and title are bound in this mode. Every other property getter returns null,
        /// so callers must check for null before using them.
        /// </summary>
        private void CreateDecodeBasedViewValues(IUiDataProvider<IDataDictionary> activeCcProvider, int index)
        {
            _chInclude = new EnumParamValue(activeCcProvider, "DemodLTE_Auto_Decode_DL_U_Include_Array", index, typeof(LteInclude));
            ChTitle = "User " + (index + 1).ToString("D2");
            _chRnti = null;
            _uersActive = null;
            _uersInclude = null;
            _uersPowerBoost = null;
            _uersPort = null;
            _uersNscid = null;
        }

        internal IEnumViewValue ChInclude
        {
            get { return _chInclude; }
        }

        internal string ChTitle { get; private set; }

        internal INumericViewValue ChRnti
        {
            get { return _chRnti; }
        }

        internal IEnumViewValue UersActive
        {
            get { return _uersActive; }
        }

        internal IEnumViewValue UersInclude
        {
            get { return _uersInclude; }
        }

        internal INumericViewValue UersPowerBoost
        {
            get { return _uersPowerBoost; }
        }

        internal IEnumViewValue UersPort
        {
            get { return _uersPort; }
        }

        internal INumericViewValue UersNscid
        {
            get { return _uersNscid; }
        }

        /// <summary>
        /// The key tables are parallel. Entry i of each table, including AutoFormats, describes the
        /// same row, so they must keep the same order and length.
        /// </summary>
        internal static readonly string[] AutoFormatIncludeKeys = new[]
        {
            "QPSKInclude", "QAM16Include", "QAM64Include", "QAM256Include"
        };
        internal static readonly string[] AutoFormats = new[] { "QPSK", "16QAM", "64QAM", "256QAM" };

        internal static readonly string[] AutoRntiKeys = new[]
        {
            "DemodLTE_Auto_DL_U1_RNTI", "DemodLTE_Auto_DL_U2_RNTI",
            "DemodLTE_Auto_DL_U3_RNTI", "DemodLTE_Auto_DL_U4_RNTI"
        };

        internal static readonly string[] AutoUersActiveKeys = new[]
        {
            "DemodLTE_Auto_DL_U1_UERSActive", "DemodLTE_Auto_DL_U2_UERSActive",
            "DemodLTE_Auto_DL_U3_UERSActive", "DemodLTE_Auto_DL_U4_UERSActive"
        };

        internal static readonly string[] AutoUersInclKeys = new[]
        {
            "DemodLTE_Auto_DL_U1_UERSInclude", "DemodLTE_Auto_DL_U2_UERSInclude",
            "DemodLTE_Auto_DL_U3_UERSInclude", "DemodLTE_Auto_DL_U4_UERSInclude"
        };

        internal static readonly string[] AutoUersPowerBoostKeys = new[]
        {
            "DemodLTE_Auto_DL_U1_UERSBoost", "DemodLTE_Auto_DL_U2_UERSBoost",
            "DemodLTE_Auto_DL_U3_UERSBoost", "DemodLTE_Auto_DL_U4_UERSBoost"
        };

        internal static readonly string[] AutoUersPortKeys = new[]
        {
            "DemodLTE_Auto_DL_U1_UERSTxPortNo", "DemodLTE_Auto_DL_U2_UERSTxPortNo",
            "DemodLTE_Auto_DL_U3_UERSTxPortNo", "DemodLTE_Auto_DL_U4_UERSTxPortNo"
        };

        internal static readonly string[] AutoUersNscidKeys = new[]
        {
            "DemodLTE_Auto_DL_U1_UERSNScId", "DemodLTE_Auto_DL_U2_UERSNScId",
            "DemodLTE_Auto_DL_U3_UERSNScId", "DemodLTE_Auto_DL_U4_UERSNScId"
        };

    }

    /// <summary>
    /// Holds the providers a row needs and a lazily filled row array. Subclasses supply only
    /// CreateRow.
    /// </summary>
    internal abstract class LteChSummaryViewData<T> where T : class
    {
        protected IUiDataProvider<IDataDictionary> _activeCcProvider;
        protected IViewValue _rbAutoDetectEnabled;
        protected IViewValue _rbAutoDetectMode;

        /// <summary>
        /// Row count source. It is read once to size the row array and again on each IsDirty check.
        /// </summary>
        protected ComputedValue<int> _rowCount;

        protected abstract T CreateRow(int index);

        internal LteChSummaryViewData(IUiDataProvider<IDataDictionary> activeCcProvider,
            IViewValue rbAutoDetectEnabled, IViewValue rbAutoDetectMode,
            ComputedValue<int> rowCount)
        {
            _activeCcProvider = activeCcProvider;
            _rbAutoDetectEnabled = rbAutoDetectEnabled;
            _rbAutoDetectMode = rbAutoDetectMode;
            _rowCount = rowCount;

            // These values are captured once. The cached row count fixes the array length for the
            // lifetime of this object.
            _isAutoDetectCache = (bool)_rbAutoDetectEnabled.Value;
            _autoDetectModeCache = (LteDLAutoDetectMode)_rbAutoDetectMode.Value;
            _rowCountCache = (int)_rowCount.Value;

            _rows = new T[_rowCountCache];
        }

        private bool _isAutoDetectCache;
        private LteDLAutoDetectMode _autoDetectModeCache;
        private int _rowCountCache;
        /// <summary>
        /// True when any captured setting differs from its current value. For example, a count of 4
        /// when cached and 6 now, or auto-detect switched on after construction.
        /// </summary>
        internal bool IsDirty
        {
            get
            {
                return _rowCountCache != (int)_rowCount.Value
                    || _autoDetectModeCache != (LteDLAutoDetectMode)_rbAutoDetectMode.Value
                    || (_isAutoDetectCache != (bool)_rbAutoDetectEnabled.Value);
            }
        }

        /// <summary>
        /// Entries stay null until first accessed through the indexer.
        /// </summary>
        private T[] _rows;

        internal T this[int index]
        {
            get
            {
                // Creates the row on first access and returns the stored row afterwards. Under
                // concurrent first access, CreateRow may run more than once, but only one result
                // is kept. An index at or past the cached count throws IndexOutOfRangeException.
                return LazyInitializer.EnsureInitialized(ref _rows[index], () =>
                {
                    return CreateRow(index);
                });
            }
        }

    }

    /// <summary>
    /// Binds the generic table to downlink rows.
    /// </summary>
    internal class LteDownlinkChSummaryViewData : LteChSummaryViewData<LteDownlinkChSummaryRow>
    {
        internal LteDownlinkChSummaryViewData(IUiDataProvider<IDataDictionary> activeCcProvider,
            IViewValue rbAutoDetectEnabled, IViewValue rbAutoDetectMode, ComputedValue<int> rowCount)
            : base(activeCcProvider, rbAutoDetectEnabled, rbAutoDetectMode, rowCount)
        {
        }

        /// <summary>
        /// Passes the live auto-detect values rather than the cached ones. A row built after the
        /// mode changes uses the new mode, while the array length still reflects the old count.
        /// </summary>
        protected override LteDownlinkChSummaryRow CreateRow(int index)
        {
            return new LteDownlinkChSummaryRow(_activeCcProvider, _rbAutoDetectEnabled, _rbAutoDetectMode, index);
        }
    }
    #endregion
}
