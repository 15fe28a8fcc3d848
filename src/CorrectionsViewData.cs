/*
 * Builds the view data behind an amplitude-corrections editor. It binds correction parameters from
 * the measurement's data dictionary to UI values, and it keeps one shared set of "selected
 * correction" controls (table, interpolation, description, comment, RF port, RFIO devices) in step
 * with the 1-based number held in AmpcorSelected. The constructor registers one table and one set
 * of enum values for each correction, plus shared controls whose OnChange writes into the selected
 * correction's element through EditorUtil. Choosing a correction runs the Set* helpers, which copy
 * that element back into the shared controls. Table edits arrive as LocalDataTable callbacks that
 * rebuild, sort and store the X/Y lists inside undo/redo transactions, and XYTableUndoRedoManager
 * keeps the prior lists for comparison.
 */
using Agilent.SA.Instrument.Shared.Utils;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// Correction numbers are 1-based in AmpcorSelected and in value keys, but the parameter arrays
    /// are 0-based, which is why almost every array access subtracts one from the selected number.
    /// </summary>
    internal class CorrectionsViewData : ViewData
    {
        /// <summary>
        /// Key of the correction-group label value. It is public so that other view code can look
        /// up the same entry.
        /// </summary>
        public const string CorrectionGroupLabel = "CorrectionGroupLabel";
        /// <summary>
        /// Holds one slice per correction, indexed 0 to size-1, and each slice carries that
        /// correction's on/off state. Detach walks this list.
        /// </summary>
        public List<IViewDataEx> CorrectionPropertyCollection { get; private set; }
        public CorrectionGroupViewData CorrectionGroupViewData { get;  private set; }
        /// <summary>
        /// Frequency lists, one element per correction. Element n-1 belongs to correction n, and
        /// each table's frequency column is bound to its own element.
        /// </summary>
        private IListParameterArray _ampCorXArray;
        /// <summary>
        /// Amplitude lists, paired by index with the frequency lists. A table shows only as many
        /// rows as the shorter of the two lists.
        /// </summary>
        private IListParameterArray _ampCorYArray;
        /// <summary>
        /// Set to true inside the insert-row transaction. The next call to the public
        /// SortStoreSetFocusAndNotify clears it and returns at once, so a freshly inserted row is
        /// not sorted a second time.
        /// </summary>
        private bool _isRowInserted = false;
        /// <summary>
        /// Holds the 1-based number of the correction being edited. Many handlers check it for null
        /// and do nothing when it is absent.
        /// </summary>
        private IIntParameter _selectedCorrection;
        private IEnumParameterArray _ampCorFreqInterpolationArray;
        private IListParameter _ampCorDescription;
        private IListParameter _ampCorComment;
        private IEnumParameterArray _ampCorRfPort;
        private IEnumParameterArray _ampCorRfioHD;
        private IEnumParameterArray _ampCorRfioFD;

        /// <summary>
        /// Row number shown to the user, one more than the 0-based selected index.
        /// </summary>
        private LocalIntValue _correctionTableGoToRow;
        /// <summary>
        /// 0-based index of the selected table row. Insert and delete both read it.
        /// </summary>
        private LocalIntValue _selectedIndexLocalIntValue;
        private XYTableUndoRedoManager _xyTableUndoRedoManager;
        /// <summary>
        /// Set when the selected row index changes. It is passed to TableUtil.GoToRow and cleared
        /// right after that call.
        /// </summary>
        private bool _isSelectedCorrectionChanged; // move function needs to know

        public CorrectionsViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
            : base(meas, info, context)
        {
            Measurement = meas;
            Data = meas.DataDictionary;
            CorrectionPropertyCollection = new List<IViewDataEx>();

            _ampCorXArray = Data.SafeGet<IListParameterArray>("AmpcorX");
            _ampCorYArray = Data.SafeGet<IListParameterArray>("AmpcorY");

            _ampCorFreqInterpolationArray = Data.SafeGet<IEnumParameterArray>("AmpcorFrequencyInterpolation");
            _ampCorDescription = Data.SafeGet<IListParameter>("AmpcorDescription");
            _ampCorComment = Data.SafeGet<IListParameter>("AmpcorComment");
            _ampCorRfPort = Data.SafeGet<IEnumParameterArray>("AmpcorRfPort");
            _ampCorRfioHD = Data.SafeGet<IEnumParameterArray>("AmpcorRFIOHDDevice");
            _ampCorRfioFD = Data.SafeGet<IEnumParameterArray>("AmpcorRFIOFDDevice");

            // The manager gets both arrays so it can snapshot and compare X/Y lists for undo/redo.
            _xyTableUndoRedoManager = new XYTableUndoRedoManager(_ampCorXArray, _ampCorYArray);
            _isSelectedCorrectionChanged = false;

            // size is the number of corrections, taken from the length of the AmpcorState array.
            // Loops build keys 1..size and slices 0..size-1.
            var size = ((IParameterArray)Data.SafeGet<IBooleanParameterArray>("AmpcorState")).Size;
            var platformDatabase = Data.SafeGet<System.Collections.Hashtable>("PlatformDatabase");
            // Each platform flag is unboxed once and captured by the handlers below, so the set of
            // RFIO controls is fixed when the object is built.
            bool hpRfioAvil = (bool)platformDatabase["HighPowerRFIOAvailable"];
            bool rfioFdAvil = (bool)platformDatabase["RFIOFDAvailable"];
            bool rfioHdAvil = (bool)platformDatabase["RFIOHDAvailable"];

            _selectedCorrection = Data.SafeGet<IIntParameter>("AmpcorSelected");
            if (_selectedCorrection != null)
            {
                var dictCor = new Dictionary<object, LabelProvider>();
                // For size 3 this builds labels formatted with 1, 2 and 3. j copies i so that each
                // label closure keeps its own number, because a for-loop variable is shared across
                // iterations.
                for (int i = 1; i <= size; ++i)
                {
                    var j = i;
                    dictCor.Add(i, new LabelProvider() { LabelFunc = () => string.Format(SoftpanelResources.CorrectionFormat, j) });
                }
                var selectCorrectionEnum = new EnumParamValue(_selectedCorrection, dictCor)
                {
                    LabelFunc = SoftpanelResources.Methods.SelectCorrection1,
                    OnChange = () =>
                    {
                        // Runs on every selection change. It swaps in that correction's table,
                        // then refreshes each shared control from the new correction's element.
                        this.SetAmpCorTable(_selectedCorrection);
                        this.SetFreqInterpolation(_selectedCorrection);
                        this.SetDescription(_selectedCorrection);
                        this.SetComment(_selectedCorrection);

                        // The RF port and device refreshes are gated by the same flags that decide
                        // whether those controls were created further down, so every Values key
                        // they write already exists.
                        if (hpRfioAvil)
                        {
                            this.SetRfport(_selectedCorrection);
                            if (rfioFdAvil)
                            {
                                this.SetRfioFD(_selectedCorrection);
                            }
                            if (rfioHdAvil)
                            {
                                this.SetRfioHD(_selectedCorrection);
                            }
                        }
                    }
                };
                AddValue(selectCorrectionEnum);
            }

            AddValue(new LocalLabel("All Corrections") { LabelFunc = SoftpanelResources.Methods.AllCorrections });
            AddOnOffValue("AmpcorApplyCorrections", SoftpanelResources.Methods.ApplyCorrections);
            // Asks for confirmation in a warning dialog with Ok and Cancel buttons.
            AddValue(new ActionValue("DeleteAllCorrections") { LabelFunc = SoftpanelResources.Methods.DeleteAllCorrections, Action = () =>
            {
                // With no selection parameter the action does nothing, and no dialog is shown.
                if (_selectedCorrection == null)
                {
                    return;
                }

                XMessageBox msgbox = new XMessageBox()
                {
                    Message = string.Format(MessageResource.MsgDeleteAllCorrections, Environment.NewLine),
                    Buttons = DialogButtons.Ok | DialogButtons.Cancel,
                    Icon = MessageBoxIcon.Warning,
                    Placement = Placement.Center,
                    TakeFocus = true
                };

                context.Get<IDialogService>().Show(msgbox, null, null, true, Placement.TopLeft, null);
            } });
            // Slices use 0-based indexes into AmpcorState.
            for (int i = 0; i < size; i++)
            {
                var correctionProperty = new CorrectionViewDataSlice(meas, i, info, context);
                CorrectionPropertyCollection.Add(correctionProperty);
            }
            // Holder for the table currently on display. SetAmpCorTable assigns one of the
            // FreqAmpCorTable{n} tables into it.
            AddValue(new LocalValue<LocalDataTable>("SelectedAmpCorTable"));

            // The X-axis scaling action is registered only when the measurement is a
            // GPSAMeasurement.
            if (IsGPSAMeasurement())
            {
                AddValue(new ActionValue("AmpCorScaleXAxis")
                {
                    LabelFunc = SoftpanelResources.Methods.ScaleXAxis,
                    Action = () =>
                    {
                        // The parameters are fetched again each time the action runs, rather than
                        // taken from the fields.
                        var selectedParam = Data.SafeGet<IIntParameter>("AmpcorSelected");
                        var xArrayParam = Data.SafeGet<IListParameterArray>("AmpcorX");
                        var startFreqParam = Data.SafeGet<IFrequencyParameter>("Start Frequency UI");
                        var stopFreqParam = Data.SafeGet<IFrequencyParameter>("Stop Frequency UI");
                        var undoRedo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                        // Scaling runs only as an undo transaction whose label is the ScaleXAxis
                        // text. When no undo service is found, the action changes nothing.
                        if (undoRedo != null)
                        {
                            undoRedo.TransactChange(
                                () => SoftpanelResources.Methods.ScaleXAxis(),
                                () => AmpCorUtil.ScaleXAxis(selectedParam, xArrayParam, startFreqParam, stopFreqParam)
                            );
                        }
                    }
                });
            }

            // Row selection in the table lands here. The handler marks the change and pushes the
            // index into the go-to-row control through TableUtil.SetGoToRow.
            // _correctionTableGoToRow is assigned only after this value is created, and the
            // closure reads the field when it runs, so the handler relies on no change firing
            // before that assignment.
            _selectedIndexLocalIntValue = new LocalIntValue("SelectedAmpcorIndex")
            {
                OnChange = value =>
                {
                    _isSelectedCorrectionChanged = true;
                    TableUtil.SetGoToRow(value, _correctionTableGoToRow);
                }
            };
            AddValue(_selectedIndexLocalIntValue);

            // Integer range 0 to 1000. Its first value is the selected index plus one, so selected
            // index 0 shows row 1. The step function returns the raw increment, so arrow keys move
            // exactly one row.
            _correctionTableGoToRow = new LocalIntValue("AmpCorGoToRow")
            {
                LabelFunc = SoftpanelResources.Methods.GoToRow,
                OnChange = value =>
                {
                    var listParams = new List<IListParameterArray>() { _ampCorXArray, _ampCorYArray };
                    // Both lists are passed in, together with the flag that says whether the
                    // selection came from the table itself.
                    TableUtil.GoToRow(value, _correctionTableGoToRow, _selectedIndexLocalIntValue, _selectedCorrection, listParams, _isSelectedCorrectionChanged);
                    if (_isSelectedCorrectionChanged)
                    {
                        _isSelectedCorrectionChanged = false;
                    }
                },
                Range = new DoubleRange(0, 1000, RangeOptions.IsInteger),
                Value = _selectedIndexLocalIntValue.Value + 1,
                CalcStepFunc = (value, increment) => increment // +1 or -1 on right or left/down or up arrow
            };
            AddValue(_correctionTableGoToRow);

            // Inserts right after the selected row: with selected index 2, the new row goes to
            // index 3. The row is stored only when the table commits it through
            // NewRowCommitAction.
            AddValue(new ActionValue("AmpCorInsertRowBelow")
            {
                LabelFunc = SoftpanelResources.Methods.InsertRowBelow,
                Action = () =>
                {
                    // The as-cast yields null if the entry is absent or of another type, and the
                    // action then does nothing.
                    var table = Values["SelectedAmpCorTable"] as LocalValue<LocalDataTable>;
                    if (table == null)
                    {
                        return;
                    }

                    var selectedTable = table.Value;
                    selectedTable.InsertNewRowAt(_selectedIndexLocalIntValue.Value + 1);
                }
            });

            // Removes the row at the selected index. The table's DeleteAction routes the removal
            // to OnDeleteAction, which updates the parameter lists.
            AddValue(new ActionValue("AmpCorDeleteRow")
            {
                LabelFunc = SoftpanelResources.Methods.DeleteRow,
                Action = () =>
                {
                    var table = Values["SelectedAmpCorTable"] as LocalValue<LocalDataTable>;
                    if (table == null)
                    {
                        return;
                    }

                    var selectedTable = table.Value;
                    selectedTable.RemoveAt(_selectedIndexLocalIntValue.Value);
                }
            });

            // Creates FreqAmpCorTable1 to FreqAmpCorTable{size}, each with its own collection
            // notifier. SetAmpCorTable later finds them by these names.
            for (int i = 1; i <= size; ++i)
            {
                AddLimitTable("FreqAmpCorTable", i, new LocalDataTable.TableCollectionChangedNotifier());
            }

            {
                // A single handler is shared by all the per-correction interpolation values.
                // Whichever correction changes, the shared control is refreshed from the selected
                // one, which keeps it correct when the change arrives from outside the dialog.
                System.Action selectedAmpCorrectionInterpolationChanged = null;
                selectedAmpCorrectionInterpolationChanged = () =>
                {
                    if (_selectedCorrection != null)
                    {
                        SetFreqInterpolation(_selectedCorrection);
                    }
                };

                for (int i = 1; i <= size; ++i)
                {
                    // The value for correction i binds to element i-1, under key
                    // AmpCorFreqInterpolation{i}.
                    var ampCorInterpolation = new EnumParamValue(_ampCorFreqInterpolationArray, i - 1, typeof(EnumLogLin),
                        "AmpCorFreqInterpolation" + i)
                    {
                        OnChange = selectedAmpCorrectionInterpolationChanged
                    };
                    AddValue(ampCorInterpolation);
                }
            }

            // The shared control writes the chosen value into the selected correction's element.
            // The log line is the edit title followed by the field label.
            var ampCorrectionInterpolationControl = new LocalEnumValue<EnumLogLin>("AmpCorFreqInterpolation")
            {
                LabelFunc = SoftpanelResources.Methods.FreqInterpolation,
                OnChange = value => { string logLine = SoftpanelResources.Methods.EditCorrTitle() + " " + SoftpanelResources.Methods.FreqInterpolation(); EditorUtil.SetEnumArrayValue((int)value, _selectedCorrection, _ampCorFreqInterpolationArray, logLine); }
            };
            // Only LOG and LIN are offered, through the converter.
            var enumMemberCollection = new List<EnumMemberInfo>() { { new EnumMemberInfo(EnumLogLin.LOG, perference: true) }, { new EnumMemberInfo(EnumLogLin.LIN, perference: true) } };
            ampCorrectionInterpolationControl.Converter = new LimitInterpolationEnumConverter(enumMemberCollection);

            AddValue(ampCorrectionInterpolationControl);
            // Initial sync, so the control shows the stored value as soon as the dialog opens.
            if (_selectedCorrection != null)
            {
                SetFreqInterpolation(_selectedCorrection);
            }

            // Transducer Units
            var transducerUnitEnum = new Dictionary<object, LabelProvider>
            {
                { AntennaUnit.dBmV, new LabelProvider(EnumDisplayNames.Methods.CommonNone) },
                { AntennaUnit.dBuVperM, new LabelProvider(EnumDisplayNames.Methods.YAxisUnits_dBuVperM) },
                { AntennaUnit.dBuAperM, new LabelProvider(EnumDisplayNames.Methods.YAxisUnits_dBuAperM) },
                { AntennaUnit.dBpT, new LabelProvider(EnumDisplayNames.Methods.YAxisUnits_dBpT) },
                { AntennaUnit.dBG, new LabelProvider(EnumDisplayNames.Methods.YAxisUnits_dBG) },
                { AntennaUnit.dBuA, new LabelProvider(EnumDisplayNames.Methods.YAxisUnits_dBuA) }
            };

            // A single value bound to AmpcorAntennaUnit, not per correction. dBmV is shown with
            // the common "none" label, and the other units with their own display names.
            var ampCorAntennaUnit = new EnumParamValue(Data, "AmpcorAntennaUnit", transducerUnitEnum)
            {
                LabelFunc = SoftpanelResources.Methods.TransducerUnit
            };
            AddValue(ampCorAntennaUnit);

            // Watches AmpcorDescription so that a change made outside the dialog refreshes the
            // shared description field.
            var selectedAmpCorrectionDescriptionControl = new DependencyValue(Data, "AmpCorDescriptionDependency", true, "AmpcorDescription") // ViewDataListener needs key
            {
                ChangedAction = () => SetDescription(_selectedCorrection)
            };
            AddValue(selectedAmpCorrectionDescriptionControl);

            // The shared description editor. Each edit replaces only the selected correction's
            // entry in the AmpcorDescription list.
            var ampCorrectionDescriptionControl = new LocalValue<string>("AmpCorDescription")
            {
                LabelFunc = SoftpanelResources.Methods.Description,
                OnChange = value =>
                {
                    string logLine = SoftpanelResources.Methods.EditCorrTitle() + " " + SoftpanelResources.Methods.Description();

                    // Edits are dropped when there is no selection parameter.
                    if (_selectedCorrection == null)
                    {
                        return;
                    }

                    // Log
                    var descriptions = new List<string>();
                    for (int i = 0; i < _ampCorDescription.Value.Length; i++)
                    {
                        if (i == _selectedCorrection.Value - 1)
                        {
                            descriptions.Add(value);
                        }
                        else
                        {
                            descriptions.Add((string)_ampCorDescription.Value[i]);
                        }
                    }
                    // Stores the new text in the selected correction's slot of the description
                    // list, with a log line.
                    EditorUtil.SetStringListValue(value, _selectedCorrection, _ampCorDescription, logLine);
                }
            };
            AddValue(ampCorrectionDescriptionControl);

            if (_selectedCorrection != null)
            {
                SetDescription(_selectedCorrection);
            }

            // The same outside-change watcher as the description one, here for comments.
            AddValue(new DependencyValue(Data, "AmpCorCommentDependency", true, "AmpcorComment") // ViewDataListener needs key
            {
                ChangedAction = () => SetComment(_selectedCorrection)
            });

            // The shared comment editor. It writes into the selected correction's comment entry
            // through EditorUtil.
            var ampCorrectionCommentControl = new LocalValue<string>("AmpCorComment")
            {
                LabelFunc = SoftpanelResources.Methods.Comment,
                OnChange = value => {
                    string logLine = SoftpanelResources.Methods.EditCorrTitle() + " " + SoftpanelResources.Methods.Comment();
                    EditorUtil.SetStringListValue(value, _selectedCorrection, _ampCorComment, logLine); }
            };

            AddValue(ampCorrectionCommentControl);
            if (_selectedCorrection != null)
            {
                SetComment(_selectedCorrection);
            }

            // RF port and RFIO device controls exist only when HighPowerRFIOAvailable is set.
            // Within this block the HD and FD device controls depend on their own flags.
            if (hpRfioAvil)
            {
                System.Action selectedAmpCorrectionrRfioHDChanged = null, selectedAmpCorrectionrRfioFDChanged = null;
                if (rfioHdAvil)
                {
                    // Shared handler for every per-correction HD value. It re-reads the selected
                    // correction into the shared HD control.
                    selectedAmpCorrectionrRfioHDChanged = () =>
                    {
                        if (_selectedCorrection != null)
                        {
                            SetRfioHD(_selectedCorrection);
                        }
                    };
                    for (int i = 1; i <= size; ++i)
                    {
                        // Per-correction HD device values, keyed AmpCorRfioHD1 to
                        // AmpCorRfioHD{size}, bound to element i-1.
                        var ampCorRfioHD = new EnumParamValue(_ampCorRfioHD, i - 1, typeof(RfCorrectionRFIODevice),
                            "AmpCorRfioHD" + i)
                        {
                            OnChange = selectedAmpCorrectionrRfioHDChanged
                        };
                        AddValue(ampCorRfioHD);
                    }
                    // The HD device control offers only None and HD.
                    var enumMemberCollectionF = new List<EnumMemberInfo>() { { new EnumMemberInfo(RfCorrectionRFIODevice.None, perference: true) },
                                                                        { new EnumMemberInfo(RfCorrectionRFIODevice.HD, perference: true) } };

                    // Starts hidden. The RF port control shows it when the RfioHd port is chosen.
                    var ampCorConversionHD = new LocalEnumValue<RfCorrectionRFIODevice>("AmpCorRfioHD")
                    {
                        LabelFunc = () => string.Format(SoftpanelResources.RFIO, "HD"),
                        OnChange = value => {
                            string logLine = SoftpanelResources.Methods.EditCorrTitle() + " " + string.Format(SoftpanelResources.RFIO, "HD");
                            EditorUtil.SetEnumArrayValue((int)value, _selectedCorrection, _ampCorRfioHD, logLine); },
                        IsVisible = false
                    };
                    // The default members are replaced with the restricted list, so the control
                    // lists exactly the entries the converter knows.
                    ampCorConversionHD.Values.Clear();
                    foreach (var value in enumMemberCollectionF)
                    {
                        ampCorConversionHD.Values.Add(value);
                    }

                    ampCorConversionHD.Converter = new LimitRfioDeviceEnumConverter(enumMemberCollectionF);
                    AddValue(ampCorConversionHD);
                    if (_selectedCorrection != null)
                    {
                        SetRfioHD(_selectedCorrection);
                    }
                }

                if (rfioFdAvil)
                {
                    // Shared handler for every per-correction FD value, mirroring the HD one.
                    selectedAmpCorrectionrRfioFDChanged = () =>
                    {
                        if (_selectedCorrection != null)
                        {
                            SetRfioFD(_selectedCorrection);
                        }
                    };

                    for (int i = 1; i <= size; ++i)
                    {
                        var ampCorRfioHD = new EnumParamValue(_ampCorRfioFD, i - 1, typeof(RfCorrectionRFIODevice),
                            "AmpCorRfioFD" + i)
                        {
                            OnChange = selectedAmpCorrectionrRfioFDChanged
                        };
                        AddValue(ampCorRfioHD);
                    }

                    // The FD device control offers None, HD and FD.
                    var enumMemberCollectionFD = new List<EnumMemberInfo>() { { new EnumMemberInfo(RfCorrectionRFIODevice.None, perference:true) },
                                                                        { new EnumMemberInfo(RfCorrectionRFIODevice.HD, perference:true) },
                                                                        { new EnumMemberInfo(RfCorrectionRFIODevice.FD, perference:true) } };
                    // Starts hidden. The RF port control shows it when the RfioFd port is chosen.
                    var ampCorConversionFD = new LocalEnumValue<RfCorrectionRFIODevice>("AmpCorRfioFD")
                    {
                        LabelFunc = () => string.Format(SoftpanelResources.RFIO, "FD"),
                        OnChange = value => {
                            string logLine = SoftpanelResources.Methods.EditCorrTitle() + " " + string.Format(SoftpanelResources.RFIO, "FD");
                            EditorUtil.SetEnumArrayValue((int)value, _selectedCorrection, _ampCorRfioFD, logLine); },
                        IsVisible = false
                    };
                    ampCorConversionFD.Values.Clear();
                    foreach (var value in enumMemberCollectionFD)
                    {
                        ampCorConversionFD.Values.Add(value);
                    }
                    ampCorConversionFD.Converter = new LimitRfioDeviceEnumConverter(enumMemberCollectionFD);
                    AddValue(ampCorConversionFD);
                    if (_selectedCorrection != null)
                    {
                        SetRfioFD(_selectedCorrection);
                    }
                }

                {
                    // Shared handler for every per-correction RF port value. It refreshes the
                    // shared port control from the selected correction.
                    System.Action selectedAmpCorrectionRfPortChanged = null;
                    selectedAmpCorrectionRfPortChanged = () =>
                    {
                        if (_selectedCorrection != null)
                        {
                            SetRfport(_selectedCorrection);
                        }
                    };

                    for (int i = 1; i <= size; ++i)
                    {
                        var ampCorRfport = new EnumParamValue(_ampCorRfPort, i - 1, typeof(RfCorrectionPort),
                            "AmpCorRfport" + i)
                        {
                            OnChange = selectedAmpCorrectionRfPortChanged
                        };
                        AddValue(ampCorRfport);
                    }
                }

                // Base port choices are Rf and Preampified, and each available RFIO variant is
                // appended. With only HD available the list reads Rf, Preampified, RfioHd.
                var rfPortMemberCollection = new List<EnumMemberInfo>() { { new EnumMemberInfo(RfCorrectionPort.Rf, perference: true) },
                                                                            { new EnumMemberInfo(RfCorrectionPort.Preampified, perference: true) } };
                if (rfioHdAvil)
                {
                    rfPortMemberCollection.Add(new EnumMemberInfo(RfCorrectionPort.RfioHd, perference: true));
                }
                if (rfioFdAvil)
                {
                    rfPortMemberCollection.Add(new EnumMemberInfo(RfCorrectionPort.RfioFd, perference: true));
                }

                // The braces that follow form a plain scope in which the control is configured
                // after it is constructed.
                var ampCorRfportControl = new LocalEnumValue<RfCorrectionPort>("AmpCorRfport");
                {
                    ampCorRfportControl.LabelFunc = SoftpanelResources.Methods.RfPort;
                    // The new value is compared with the port stored for the selected correction,
                    // so device visibility changes only on a real port change. The write below
                    // runs in every case.
                    ampCorRfportControl.OnChange = value =>
                    {
                            /*
                             * RFIO port needs to select RFIO device in order to interpret
                             */
                            if ((int)value != (int)_ampCorRfPort[_selectedCorrection.Value - 1].Value)
                            {
                                // Both device controls are looked up when the handler runs, since
                                // either may not have been created on this platform.
                                var rfioFD = (LocalEnumValue<RfCorrectionRFIODevice>)Values["AmpCorRfioFD"];
                                var rfioHD = (LocalEnumValue<RfCorrectionRFIODevice>)Values["AmpCorRfioHD"];
                                // RfioFd reveals the FD device control and RfioHd reveals the HD
                                // one. Any other port hides both.
                                if (value == RfCorrectionPort.RfioFd)
                                {
                                    if (rfioFD != null)
                                    {
                                        rfioFD.IsVisible = true;
                                    }
                                }
                                else if (value == RfCorrectionPort.RfioHd)
                                {
                                    if (rfioHD != null)
                                    {
                                        rfioHD.IsVisible = true;
                                    }
                                }
                                else
                                {
                                    if (rfioFD != null)
                                    {
                                        rfioFD.IsVisible = false;
                                    }
                                    if (rfioHD != null)
                                    {
                                        rfioHD.IsVisible = false;
                                    }
                                }
                            }

                            // Stores the port into the selected correction's element, with a log
                            // line.
                            string logLine = SoftpanelResources.Methods.EditCorrTitle() + " " + SoftpanelResources.Methods.RfPort();
                        EditorUtil.SetEnumArrayValue((int)value, _selectedCorrection, _ampCorRfPort, logLine);
                    };

                    ampCorRfportControl.Values.Clear();
                    foreach (var value in rfPortMemberCollection)
                    {
                        ampCorRfportControl.Values.Add(value);
                    }

                    // The converter receives the same member list as the control's values.
                    ampCorRfportControl.Converter = new LimitRfPortEnumConverter(rfPortMemberCollection);

                    AddValue(ampCorRfportControl);

                    if (_selectedCorrection != null)
                    {
                        // Initial sync of the shared port control.
                        SetRfport(_selectedCorrection);
                    }
                }
            }

            // Deletes the selected correction after confirmation. The dialog message includes the
            // correction's 1-based number.
            AddValue(new ActionValue("AmpCorDelete")
            {
                LabelFunc = SoftpanelResources.Methods.DeleteCorrection1,
                Action = () =>
                {
                    if (_selectedCorrection == null)
                    {
                        return;
                    }

                    XMessageBox messageBox = new XMessageBox()
                    {
                        Message = string.Format(MessageResource.MsgDeleteCorrection, _selectedCorrection.Value, Environment.NewLine),
                        Buttons = DialogButtons.Ok | DialogButtons.Cancel,
                        Placement = Placement.Center,
                        TakeFocus = true
                    };

                    // Runs when the dialog closes, and acts only on Ok. Both paths call the
                    // AmpcorDelete delegate with the 1-based number. Inside the undo transaction
                    // the displayed table is also reassigned afterwards.
                    messageBox.CloseAction = () =>
                    {
                        if (messageBox.Result == DialogButtons.Ok)
                        {
                            var undoRedo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                            if (undoRedo != null)
                            {
                                undoRedo.TransactChange(() => SoftpanelResources.Methods.DeleteCorrection1(), () =>
                                {
                                    ((HppCclUtil.Delegate_int)Data["AmpcorDelete"]).Invoke(_selectedCorrection.Value);
                                    SetAmpCorTable(_selectedCorrection);
                                });
                            }
                            else
                            {
                                ((HppCclUtil.Delegate_int)Data["AmpcorDelete"]).Invoke(_selectedCorrection.Value);
                            }
                        }
                    };

                    // The dialog is shown through the context's dialog service. Deletion happens
                    // only later, in the CloseAction above.
                    context.Get<IDialogService>().Show(messageBox, null, null, true, Placement.TopLeft, null);
                }
            });

            // Each read re-resolves the selected correction's X and Y lists, so bindings follow
            // selection changes.
            AddValue(new TransformedValue<IListParameter>("SelectedAmpcorXArray") { GetFunction = GetAmpcorEditXArray });
            AddValue(new TransformedValue<IListParameter>("SelectedAmpcorYArray") { GetFunction = GetAmpcorEditYArray });

            // The correction-group view data is built with the same measurement, info and context.
            CorrectionGroupViewData = new CorrectionGroupViewData(meas, info, context);
            AddValue(new LocalLabel(CorrectionGroupLabel)
            {
                LabelFunc = SoftpanelResources.Methods.CorrectionGroupSingleLine,
                IsVisible = IoUtils.CorrectionGroupIsAvailable
            });

            // Group state and break state are shown with the reversed label provider. Like the
            // other group items, they are visible only when correction groups are available.
            AddValue(new BooleanParamValue(Data, "AmpcorGroupState") { InitLabelType = BoolLabelType.ReverseLabelProvider, LabelFunc = SoftpanelResources.Methods.CorrectionGroupSingleLine, IsVisible = IoUtils.CorrectionGroupIsAvailable });
            AddValue(new BooleanParamValue(Data, "AmpcorGroupBreakState") { InitLabelType = BoolLabelType.ReverseLabelProvider, LabelFunc = SoftpanelResources.Methods.Break, IsVisible = IoUtils.CorrectionGroupIsAvailable });
            // Reload runs immediately, outside any transaction. A transaction is then recorded
            // that commits the data changes and awaits a UI update.
            AddValue(new ActionValue("AmpcorGroupReload")
            {
                LabelFunc = SoftpanelResources.Methods.ReloadCorrectionFromFileSingleLine,
                Action = () =>
                { 
                    ((ImmediateAction)Data["AmpcorGroupReload"]).Invoke();

                    var undoRedo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                    if (undoRedo != null)
                    {
                        undoRedo.TransactChange(() => SoftpanelResources.Methods.ReloadCorrectionFromFileSingleLine(), async () =>
                        {
                            if (undoRedo != null)
                            {
                                Data.AllChangesCommitted();
                            }
                            await UiUpdate();
                        });
                    }
                }, IsVisible = IoUtils.CorrectionGroupIsAvailable
            });

        }
     	///<summary>
        ///Notifies when xy value lists changed from undo redo
        ///</summary>
        public void OnUndoRedoListsChanged()
        {
            // Snapshots the current X/Y lists so that the next comparison in
            // SortStoreSetFocusAndNotify measures against the state left by undo or redo.
            _xyTableUndoRedoManager.StoreCurrentXyValues();
        }

        ///<summary>
        ///Sort, store on measurements, and reload the value table in presentation layer. This method is mostly needed
        /// because Amptd list expects to have Freq list sorted first before amptd list has any value in it.
        ///</summary>
        public void SortStoreSetFocusAndNotify()
        {
            // prevent from sorting when new row is inserted because it inserts default "0,0" into the list;;
            if (_isRowInserted)
            {
                // Consumes the flag set by the insert transaction. Only the first call after an
                // insert is skipped.
                _isRowInserted = false;
                return;
            }

            List<Double> freqList = null;
            List<Double> amptdList = null;

            // Reads the 1-based selection again from the data dictionary.
            var selectedCorrectionNum = Data.SafeGet<IIntParameter>("AmpcorSelected").Value;

            // Accepts only 1..Size of both arrays. With three corrections, a selection of 0 or 4
            // leaves both lists null, which leads to the debug assert below.
            if (0 < selectedCorrectionNum && selectedCorrectionNum <= _ampCorXArray.Size && selectedCorrectionNum <= _ampCorYArray.Size)
            {
                // OfType<Double> keeps only the entries that are doubles, so any other element
                // types drop out of the copy.
                freqList = ((ListValue)_ampCorXArray[selectedCorrectionNum - 1].Value).OfType<Double>().ToList();
                amptdList = ((ListValue)_ampCorYArray[selectedCorrectionNum - 1].Value).OfType<Double>().ToList();
            }

            if (freqList == null || amptdList == null)
            {
                AssertUtil.DebugAssert("CorrectionsViewData.SortStoreSetFocusAndNotify.correctionNum", false,
                    $"Invalid correction number", $"Invalid correction number: {selectedCorrectionNum}", null);
                return;
            }

            bool xChanged; bool yChanged;
            // The manager reports through xChanged and yChanged whether the lists differ from what
            // it holds for this correction.
            _xyTableUndoRedoManager.RestorePreviousXYValues(
                   freqList, amptdList, selectedCorrectionNum, out xChanged, out yChanged);

            // We need to reorder (sort) _ampCorXArray and _ampCorYArray for the table to be updated properly
            if (!xChanged && !yChanged)
            {
                // With neither list changed there is nothing to re-sort or refocus.
                return;
            }

            // Focus on new/selected row
            var table = (LocalValue<LocalDataTable>)Values["SelectedAmpCorTable"];
            // The current cell is read before anything is re-stored, because its row is needed to
            // find the edited pair after sorting.
            var cellPosition = table.Value.CurrentCell;

            // We need to do this because correct value may not be given after changing Value.CurrentCell
            var selectedRowIndex = cellPosition.RowIndex;
            var selectedColumnIndex = cellPosition.ColumnIndex;

            // NaN marks "no current pair". NaN never compares equal, so the private overload finds
            // no matching row and leaves focus alone.
            double currentFreq = double.NaN;
            double currentAmptd = double.NaN;
            // The current row must index into both lists. Otherwise a debug assert fires and the
            // values stay NaN.
            if (0 <= selectedRowIndex && selectedRowIndex < freqList.Count && selectedRowIndex < amptdList.Count)
            {
                currentFreq = freqList[selectedRowIndex];
                currentAmptd = amptdList[selectedRowIndex];
            }
            else
            {
                AssertUtil.DebugAssert("CorrectionsViewData.SortStoreSetFocusAndNotify.selectedRowIndex", false,
                    $"Invalid selected row index", $"Invalid selected row index: {selectedRowIndex}", null);
            }

            // The work is done only when the table's notifier is the concrete
            // TableCollectionChangedNotifier type. The manager gets this method as its callback
            // together with the captured row values and column.
            var tempNotifier = (table.Value.ModelCollectionChangedNotifier as LocalDataTable.TableCollectionChangedNotifier);
            if (tempNotifier != null)
            {
                _xyTableUndoRedoManager.DoAction(SortStoreSetFocusAndNotify, tempNotifier, freqList, amptdList, selectedCorrectionNum, currentFreq, currentAmptd, table, selectedColumnIndex);
            }
        }

        // Cancel inserting a new row if the user presses the Esc key
        public void CancelNewTableRow()
        {
            // Passes the displayed table to the shared helper, which cancels the pending new row.
            var table = (LocalValue<LocalDataTable>)Values["SelectedAmpCorTable"];

            TableEditingUtilities.CancelNewTableRow(table);
        }

        // allows unhooking of events being monitored
        public override void Detach()
        {
            // Detaches every per-correction slice.
            for (var i = 0; i < CorrectionPropertyCollection.Count; ++i)
            {
                ((IViewDataEx)CorrectionPropertyCollection[i]).Detach();
            }
        }

        /// <summary>
        /// No range check is made here, so AmpcorSelected must already be between 1 and the array
        /// size when a binding reads this.
        /// </summary>
        private IListParameter GetAmpcorEditXArray()
        {
            var selectedCorrection = Data.SafeGet<IIntParameter>("AmpcorSelected").Value;
            return _ampCorXArray[selectedCorrection - 1];
        }

        private IListParameter GetAmpcorEditYArray()
        {
            var selectedCorrection = Data.SafeGet<IIntParameter>("AmpcorSelected").Value;
            return _ampCorYArray[selectedCorrection - 1];
        }

        /// <summary>
        /// The is test also holds for any subclass of GPSAMeasurement.
        /// </summary>
        private bool IsGPSAMeasurement()
        {
            return Measurement is GPSAMeasurement;
        }

        /// <summary>
        /// The table name comes from the AmpcorSelected value in the data dictionary: selection 2
        /// picks FreqAmpCorTable2, which AddLimitTable registered. That instance is assigned into
        /// SelectedAmpCorTable, which the displayed table binds to.
        /// </summary>
        public void SetAmpCorTable(IIntParameter selectedCorrection)
        {
            var correctionNum = Data.SafeGet<IIntParameter>("AmpcorSelected").Value;
            var table = (LocalValue<LocalDataTable>)Values["SelectedAmpCorTable"];
            // If the cast fails the method throws, so this check catches only a null entry.
            if (table == null)
            {
                return;
            }

            // We create a a FreqAmpCorTable{Num} Presentation Table during construction.
            // Then, we copy the appropriate one into the item that FRE/AMPTD1 is bound to.
            var tableName = "FreqAmpCorTable" + correctionNum;
            var selectedTable = (LocalDataTable)Values[tableName];
            table.Value = selectedTable;
        }

        /// <summary>
        /// Builds one table per correction. Every callback captures correctionNum, so edits always
        /// reach that correction's X/Y elements, whichever correction is currently displayed.
        /// </summary>
        private void AddLimitTable(string tableNameBase, int correctionNum, LocalDataTable.TableCollectionChangedNotifier tableCollectionChangedNotifier)
        {
            var tableName = tableNameBase + correctionNum;
            // Deletion, new-row defaults and commit are all routed to the methods below, and all
            // of them share this table's notifier.
            var localDataTable = new LocalDataTable(tableName)
            {
                RowCountFunction = () => GetTableCount(correctionNum),
                DeleteAction = (index, count) => { OnDeleteAction(index, correctionNum, tableCollectionChangedNotifier); },
                NewRowInitializationAction = ( viewTable, row, index ) => NewRowInitializationAction(viewTable, row, correctionNum, index),
                NewRowCommitAction = ( row, index ) => NewRowCommitAction(row, index, correctionNum, tableCollectionChangedNotifier),
                ModelCollectionChangedNotifier = tableCollectionChangedNotifier,
            };
            AddValue(localDataTable);

            // We add a dependency so that we're notified when the values are changed underneath us.
            // If the length of the list lengths are modified externally, we reset the collection in the notifier
            var ampCorYArrayKey = tableName + "YArray";
            var ampCorYArray = _ampCorYArray;

            var ampcorY = new ListParamValue(ampCorYArray[correctionNum - 1], ampCorYArrayKey);
            AddValue(ampcorY);
            // When the amplitude list's length no longer matches the row count, as after an
            // external add or remove, the notifier is reset so that the table rebuilds.
            ampcorY.OnChange = () =>
            {
                if (localDataTable.RowCount != ampcorY.Value.Length)
                {
                    tableCollectionChangedNotifier.Reset();    // presentation listener for data model updates not firing (from Test_Table)
                }
            };

            ((LocalDataTable)Values[tableName]).AddColumn(new TableResultColumn("IndexColumn") { LabelFunction = () => "#", GetFunction = i => (i + 1).ToString() });

            // The frequency column is bound directly to this correction's X list. The index column
            // before it shows 1-based row numbers.
            var xaxisColumn = new TableListFreqParameterColumn("XAxisColumn", Data, _ampCorXArray[correctionNum - 1])
            {
                LabelFunction = () => SoftpanelResources.Methods.Freq
            };
            ((LocalDataTable)Values[tableName]).AddColumn(xaxisColumn);

            var dbUnits = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
            // The amplitude column is bound to the Y list, parsed in dB and shown with the A5
            // format and a dB suffix.
            var yaxisColumn = new TableListNumericParameterColumn("YAxisColumn", Data, _ampCorYArray[correctionNum - 1], () => new RelativeAmplitudeParameter())
            {
                LabelFunction = () => SoftpanelResources.Methods.Amptd(),
                FormatString = "{0:A5}dB",
                Units = dbUnits,
            };

            ((LocalDataTable)Values[tableName]).AddColumn(yaxisColumn);
        }

        /// <summary>
        /// Row count is the shorter length. With 5 frequencies and 4 amplitudes the table shows 4
        /// rows.
        /// </summary>
        private int GetTableCount(int correctionNum)
        {
            var ampcorX = _ampCorXArray[correctionNum - 1];
            var ampcory = _ampCorYArray[correctionNum - 1];
            return Math.Min(ampcorX.Value.Length, ampcory.Value.Length);
        }

        /// <summary>
        /// Copies both lists, inserts the new pair at index, then stores the sorted result in one
        /// transaction. Example: X [1,3] and a new X of 2 inserted at index 2 gives [1,3,2], which
        /// is stored as [1,2,3] with focus on row 1. List.Insert throws when index exceeds the
        /// count.
        /// </summary>
        private void NewRowCommitAction(ITableRow newRow, int index, int correctionNum, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            var xValues = ((ListValue)_ampCorXArray[correctionNum - 1].Value).OfType<Double>().ToList();
            var yValues = ((ListValue)_ampCorYArray[correctionNum - 1].Value).OfType<Double>().ToList();

            var table = (LocalValue<LocalDataTable>)Values["SelectedAmpCorTable"];
            // The column is remembered so that focus can return to the same column after sorting.
            var cellPosition = table.Value.CurrentCell;
            var selectedColumnIndex = cellPosition.ColumnIndex;

            double currentXValue = (double)newRow["XAxisColumn"].Value;
            double currentYValue = (double)newRow["YAxisColumn"].Value;

            xValues.Insert(index, currentXValue);
            yValues.Insert(index, currentYValue);

            // Always make sure list is sorted before stored back in ampCorX{i} and ampCorY{i}
            // Remember current value and selcted row/column so that table row can be focused
            var undo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            // The new row is stored only inside an undo transaction, so without an undo service
            // the lists stay unchanged.
            if (undo != null)
            {
                undo.TransactChange(
                    () => SoftpanelResources.Methods.InsertRowBelow(),
                    () => {
                               // Set first, so that the next call to the public
                               // SortStoreSetFocusAndNotify returns early instead of sorting
                               // again.
                               _isRowInserted = true;
                               SortStoreSetFocusAndNotify(notifier, xValues, yValues, correctionNum, currentXValue, currentYValue, table, selectedColumnIndex);
                               _xyTableUndoRedoManager.StoreCurrentXyValues(); // This needs to happen after SortStoreSetFocusAndNotify() because this stores current XY value lists for future undo/redo.
                        }
                );
            }
        }

        /// <summary>
        /// Sorts the pair lists together and stores both as new ListValues. It then focuses the
        /// first row whose X and Y both match the edited pair exactly, and resets the notifier so
        /// that the table rebuilds.
        /// </summary>
        private void SortStoreSetFocusAndNotify(LocalDataTable.TableCollectionChangedNotifier notifier,
            List<double> xValues, List<double> yValues, int correctionNum,
            double currentXValue, double currentYValue, LocalValue<LocalDataTable> table, int selectedColumnIndex)
        {
            // sort before storing and notifying listeners!
            List<double> sortedxValues, sortedyValues;
            // The two lists are sorted as pairs, so each amplitude stays with its frequency.
            TableEditingUtilities.SortedValues(xValues, yValues, out sortedxValues, out sortedyValues);

            // store
            _ampCorXArray[correctionNum - 1].Value = new ListValue(sortedxValues.ToArray());
            _ampCorYArray[correctionNum - 1].Value = new ListValue(sortedyValues.ToArray());

            // -1 means the pair was not found, for example with NaN inputs, and focus is then left
            // unchanged.
            int focusedRowIndex = -1;
            for (int i = 0; i < sortedxValues.Count; i++)
            {
                // Exact equality is used. With duplicate pairs the earliest one wins.
                if (currentXValue == sortedxValues[i] && currentYValue == sortedyValues[i])
                {
                    focusedRowIndex = i;
                    break;
                }
            }

            if (focusedRowIndex != -1)
            {
                // Set focuse on the new row.
                table.Value.CurrentCell = new CellPosition(focusedRowIndex, selectedColumnIndex);
                table.Value.FocusCurrentCell();
            }

            // notify for refresh
            notifier.Reset();
        }


        /// <summary>
        /// A new row starts as a copy of the row above it. Inserting at index 3 copies row 2. At
        /// index 0, or past the view's row count, both cells start at 0.0.
        /// </summary>
        private void NewRowInitializationAction(IViewTable viewTable, ITableRow newRow, int correctionNum, int newRowIndex)
        {
            var ampCorXArray = _ampCorXArray[correctionNum - 1];
            var ampCorYArray = _ampCorYArray[correctionNum - 1];

            var previouIndex = newRowIndex - 1;
            // The bound is checked against the view's row count, while the values are read from
            // this correction's parameter lists.
            if (-1 < previouIndex && previouIndex < viewTable.Count)
            {
                newRow["XAxisColumn"].Value = ampCorXArray.Value[previouIndex];
                newRow["YAxisColumn"].Value = ampCorYArray.Value[previouIndex];
            }
            else
            {
                newRow["XAxisColumn"].Value = 0.0;
                newRow["YAxisColumn"].Value = 0.0;
            }
        }

        /// <summary>
        /// Removes the pair at index from both lists inside an undo transaction. An index outside a
        /// list's range leaves that list as it is. The notifier is reset afterwards, even when no
        /// undo service exists and nothing was removed.
        /// </summary>
        private void OnDeleteAction(int index, int correctionNum, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            // Always make sure list is sorted before stored back in ampCorX{i} and ampCorY{i}
            var undo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            if (undo != null)
            {
                undo.TransactChange(
                    () => SoftpanelResources.Methods.DeleteRow(),
                    () => {
                        var ampCorXArray = _ampCorXArray[correctionNum - 1];
                        var ampCorYArray = _ampCorYArray[correctionNum - 1];

                        // store
                        var xList = ((ListValue)ampCorXArray.Value).OfType<Double>().ToList();
                        var yList = ((ListValue)ampCorYArray.Value).OfType<Double>().ToList();

                        // Each list is checked on its own, so lists of unequal length are trimmed
                        // only where the index exists.
                        if (index >= 0 && index < xList.Count)
                        {
                            xList.RemoveAt(index);
                        }

                        if (index >= 0 && index < yList.Count)
                        {
                            yList.RemoveAt(index);
                        }

                        ampCorXArray.Value = new ListValue(xList.ToArray());
                        ampCorYArray.Value = new ListValue(yList.ToArray());
                    }
                );
            }

            // notify for refresh
            notifier.Reset();
        }

        /// <summary>
        /// Copies the selected correction's interpolation into the shared control. Selection 1
        /// reads element 0.
        /// </summary>
        private void SetFreqInterpolation(IIntParameter selectedCorrection)
        {
            Values["AmpCorFreqInterpolation"].Value = _ampCorFreqInterpolationArray[selectedCorrection.Value - 1].Value;
        }

        /// <summary>
        /// Reads the selected correction's entry from the description list into the shared field.
        /// </summary>
        private void SetDescription(IIntParameter selectedCorrection)
        {
            Values["AmpCorDescription"].Value = _ampCorDescription.Value[selectedCorrection.Value - 1];
        }

        /// <summary>
        /// Reads the selected correction's entry from the comment list into the shared field.
        /// </summary>
        private void SetComment(IIntParameter selectedCorrection)
        {
            Values["AmpCorComment"].Value = _ampCorComment.Value[selectedCorrection.Value - 1];
        }

        /// <summary>
        /// Requires the AmpCorRfport control, which exists only when high-power RFIO is available.
        /// </summary>
        private void SetRfport(IIntParameter selectedCorrection)
        {
            Values["AmpCorRfport"].Value = _ampCorRfPort[selectedCorrection.Value - 1].Value;
        }

        /// <summary>
        /// Requires the AmpCorRfioHD control, which exists only when both the high-power RFIO and
        /// HD flags are set.
        /// </summary>
        private void SetRfioHD(IIntParameter selectedCorrection)
        {
            Values["AmpCorRfioHD"].Value = _ampCorRfioHD[selectedCorrection.Value - 1].Value;
        }

        /// <summary>
        /// Requires the AmpCorRfioFD control, which exists only when both the high-power RFIO and
        /// FD flags are set.
        /// </summary>
        private void SetRfioFD(IIntParameter selectedCorrection)
        {
            Values["AmpCorRfioFD"].Value = _ampCorRfioFD[selectedCorrection.Value - 1].Value;
        }

        public void InitializeOnDialogOpen()
        {
            // Lets the undo manager set up its state each time the dialog opens.
            _xyTableUndoRedoManager.Initialize();
        }

        /// <summary>
        /// Per-correction slice whose single value is an on/off switch bound to element index of
        /// AmpcorState.
        /// </summary>
        private class CorrectionViewDataSlice : ViewDataSlice
        {
            public CorrectionViewDataSlice(IMeasurementEx meas, int index, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
                : base(meas, index, info, context)
            {
                AddOnOffValue(meas.DataDictionary.SafeGet<IBooleanParameterArray>("AmpcorState"), index, SoftpanelResources.Methods.Correction);
            }
        }
    }
}
