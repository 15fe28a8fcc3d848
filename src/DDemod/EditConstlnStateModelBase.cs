/*
 * Builds the constellation state table page. The table has two columns: the first numbers the rows
 * from 1, and the second shows each state's symbol as hex, backed by an int list parameter. The
 * row count comes from the number of states of the current modulation format. For the eight
 * formats listed in IsSupportedFormat, the table is empty and an advisory is posted. Edits to the
 * symbol list set _isCellContentChanged, and they reset the table's collection notifier when the
 * list length and the row count differ. On OK, a symbol list that passes VerifySymbolList is
 * written into _stateDefs for the current format and the measurement is restarted.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(EditConstlnStateView))]
    internal abstract class EditConstlnStateModelBase : DialogPageViewModelEx
    {
        #region Member variables

        /// <summary>
        /// Symbol mapping per format: read when the symbol list is loaded and written back on OK.
        /// All lookups are skipped while it is null.
        /// </summary>
        private Dictionary<ModulationFormat, int[]> _stateDefs;
        /// <summary>
        /// A single list parameter reused for every load; GetSymbolsList replaces its value rather
        /// than creating a new one.
        /// </summary>
        private IListParameter _symbolList;

        /// <summary>
        /// The current table; protected so derived pages can subscribe to its row selection.
        /// </summary>
        protected LocalDataTable _localDataTable;
        private TableListIntParameterColumn _inputColumn;
        private DoubleToFormattedHexConverter _inputColumnConvertor;
        /// <summary>
        /// Reset when the row count may no longer match the symbol list.
        /// </summary>
        private LocalDataTable.TableCollectionChangedNotifier _notifier;

        /// <summary>
        /// Set on activation, on opening and on symbol edits; the derived page clears it at the end
        /// of Refresh.
        /// </summary>
        protected bool _isCellContentChanged;

        #endregion Member variables


        #region Properties

        /// <summary>
        /// Slot for the graph view model that a derived page supplies.
        /// </summary>
        public ViewModelValue Result { get; protected set; }

        public ModulationFormat ModFormat
        {
            get
            {
                // Read again on each access, so every method sees the format that is currently
                // set.
                return (ModulationFormat)Data.SafeGet<IEnumParameter>("ModulationFormat").Value;
            }
        }

        public LocalValue<LocalDataTable> ConstlnStateTable
        {
            get
            {
                return Values["ConstlnStateTable"] as LocalValue<LocalDataTable>;
            }
        }

        #endregion Properties

        #region Constructor

        protected EditConstlnStateModelBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The class is abstract, so this branch cannot run; setup comes from the derived
            // type's Initialize, which calls the one below.
            if (GetType() == typeof(EditConstlnStateModelBase))
                Initialize();
        }

        /// <summary>
        /// The base setup: the result slot and the constellation state table, whose symbols are kept in a list of
        /// their own.
        /// </summary>
        protected new void Initialize()
        {
            base.Initialize();
            Result = new ViewModelValue("Result");
            // The symbol list, notifier and converter must exist before AddLocalTable, which
            // builds the table and its columns around them.
            _symbolList = new SAListParameter<int>();
            _notifier = new LocalDataTable.TableCollectionChangedNotifier();
            _inputColumnConvertor = new DoubleToFormattedHexConverter();
            AddValue(new LocalValue<LocalDataTable>("ConstlnStateTable"));
            AddLocalTable();
        }


        protected override void Activated(object view)
        {
            base.Activated(view);
            _isCellContentChanged = true;
        }

        public override void Opening()
        {
            // Raising the format parameter's change on each opening lets values that depend on the
            // format refresh; this is skipped when no such value is registered.
            var enumParamValue = Values["ModulationFormat"] as EnumParamValue;
            if (enumParamValue != null)
                enumParamValue.NotifyParamChange();
            _isCellContentChanged = true;
        }

        #endregion


        #region Operation

        private int GetHexPerSymbol()
        {
            // Hex digits per symbol follow the bits per symbol: up to 4 bits gives 1 digit, 5 to 8
            // bits gives 2, and above 8 gives 3. For example, 6 bits gives 2 digits, and the
            // largest symbol, 63, shows as 3F.
            int numOfBits = DDemodMeasUtils.GetBitsPerSymbol(Data);
            int numOfHexDigits = 1;
            if (numOfBits > 8)
            {
                numOfHexDigits = 3;
            }
            else if (numOfBits > 4)
            {
                numOfHexDigits = 2;
            }
            return numOfHexDigits;
        }


        private void OnOkButtonPressed()
        {
            // For the listed formats there is nothing to apply, so OK only closes the dialog.
            if (IsSupportedFormat(ModFormat))
            {
                Close();
                return;
            }

            // Applies only when a mapping exists for the current format; otherwise the dialog
            // closes without a restart.
            if (_stateDefs != null && _stateDefs.ContainsKey(ModFormat))
            {
                if (VerifySymbolList())
                {
                    // The edited list is stored as the format's int array. An invalid list posts
                    // an advisory and returns instead, leaving the mapping unchanged and the
                    // dialog open.
                    _stateDefs[ModFormat] = (int[])_symbolList.Value.ToArray();
                    string message = "The input constellation state mapping is Applied!";
                    InstrumentServiceProvider.GetService<IMessageService>().PostAdvisoryMsg(message);
                }
                else
                {
                    string message = "The input constellation state has invalid or duplicate symbol!";
                    InstrumentServiceProvider.GetService<IMessageService>().PostAdvisoryMsg(message);
                    return;
                }
                // Reached only after a valid list was stored.
                Measurement.AbortAndRestart();
            }
            Close();
        }

        /// <summary>
        /// Check if the symbol number sequence is valid
        /// </summary>
        /// <returns></returns>
        private bool VerifySymbolList()
        {
            bool result = true;
            HashSet<int> symbols = new HashSet<int>();
            // Largest allowed symbol: with 4 bits, (1 << 4) - 1 = 15, so values 0 to 15 pass.
            int maxSymbolValue = (1 << DDemodMeasUtils.GetBitsPerSymbol(Data)) - 1;
            foreach (var symbolValue in (int[])_symbolList.Value.ToArray())
            {
                // The first negative, too large or repeated value fails the whole list; for
                // example, {0, 3, 3} fails on the second 3. An empty list passes.
                if (symbols.Contains(symbolValue) || symbolValue > maxSymbolValue || symbolValue < 0)
                {
                    result = false;
                    break;
                }
                symbols.Add(symbolValue);
            }
            return result;
        }

        private void AddLocalTable()
        {
            //#+--------- Symbols hex -----------+
            //|1|  {03000b0a66458a92...b3f0512c}  |
            //+--------------------------------+

            LocalDataTable localTable = CreateEmptyTable();

            // 1st column, index number
            localTable.AddColumn(new TableResultColumn("IndexColumn")
            {
                LabelFunction = () =>
                    {
                        return "#";
                    },
                GetFunction = (i) =>
                    {
                        // Rows are shown numbered from 1: row index 0 displays 1.
                        return (i + 1).ToString();
                    }
            });

            // 2nd column, a list of symbols to be converted to hex with no dedicated label
            IListParameter symbolsParameter = GetSymbolsList();            

            // The symbol column shares _inputColumnConvertor, so ReloadSymbolTable can change the
            // hex width without rebuilding the column.
            localTable.AddColumn(_inputColumn = new TableListIntParameterColumn("YAxisColumn", Data, symbolsParameter)
            {
                LabelFunction = () =>
                    {
                        return SoftpanelResources.Methods.Symbols();
                    },
                Converter = _inputColumnConvertor
            });

            // _localDataTable was assigned in CreateEmptyTable; this publishes it as the
            // ConstlnStateTable value.
            Values["ConstlnStateTable"].Value = _localDataTable;
        }

        private IListParameter GetSymbolsList()
        {
            // A listed format gets an empty list and an advisory, and a format with a stored
            // mapping loads that mapping. Any other format keeps the list's previous value.
            if (IsSupportedFormat(ModFormat))
            {
                string message = "Constellation State Editor doesn't support {0}!";
                InstrumentServiceProvider.GetService<IMessageService>().PostAdvisoryMsg(string.Format(message, ModFormat.GetGuiName()));
                _symbolList.Value = new ListValue((Array)new int[] { });
            }
            else if (_stateDefs != null && _stateDefs.ContainsKey(ModFormat))
            {
                _symbolList.Value = new ListValue((Array)_stateDefs[ModFormat]);
            }
            return _symbolList;
        }

        private LocalDataTable CreateEmptyTable()
        {
            // The table name follows the format, for example APSK16_StateTable.
            var name = ModFormat.ToString() + "_StateTable";
            _localDataTable = new LocalDataTable(name)
            {
                RowCountFunction = () => GetTableCount(ModFormat),
                UpdateResultSource = () => { },
                ModelCollectionChangedNotifier = _notifier
            };
            AddValue(_localDataTable);

            var symbolListName = name + "_SymbolList";
            // Add List Parameter for store symbols
            var symbolListValue = new ListParamValue(_symbolList, symbolListName);
            AddValue(symbolListValue);
            symbolListValue.OnChange = () =>
            {
                // A length change means rows were added or removed, so the notifier is reset; an
                // edit that keeps the length only sets the flag.
                if (_localDataTable.RowCount != symbolListValue.Value.Length)
                {
                    _notifier.Reset();
                }
                _isCellContentChanged = true;
            };

            return _localDataTable;
        }

        private int GetTableCount(ModulationFormat format)
        {
            // Listed formats show no rows; any other format shows one row per constellation state,
            // for example 16 rows for a 16-state format.
            if (IsSupportedFormat(format))
            {
                return 0;
            }
            return DDemodMeasUtils.GetNumberOfState(format);
        }

        #endregion Operation


        #region Const Test Related

        private bool IsSupportedFormat(ModulationFormat format)
        {
            // Returns true for the eight formats below, which the callers treat as having no
            // editable mapping.
            switch (format)
            {
                case ModulationFormat.WCDMA:
                case ModulationFormat.TD_SCDMA:
                case ModulationFormat.APSK16:
                case ModulationFormat.APSK32:
                case ModulationFormat.QAM4:
                case ModulationFormat.QAM64_DVB:
                case ModulationFormat.QAM64_Flat:
                case ModulationFormat.QAM64_12T:
                    return true;
                default:
                    break;
            }
            return false;
        }

        #endregion Const Test Related


        #region Test Case Related

        private void ReloadSymbolTable()
        {
            // The converter's digit count is updated before the list is reloaded, and the notifier
            // is reset last, so the table is rebuilt with both the new width and the new values.
            _inputColumnConvertor.NumOfHexPerValue = GetHexPerSymbol();
            GetSymbolsList();
            _notifier.Reset();
        }

        #endregion Test Case Related
    }
}
