using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    /// <summary>
    /// XYTableUndoRedo Manager
    /// </summary>
    public class XYTableUndoRedoManager : IXYTableUndoRedoManager
    {
        #region Private Property declaration

        /// <summary>
        /// Holds one snapshot per list parameter element. Targets are 1-based, so target n is entry
        /// n - 1.
        /// </summary>
        private List<List<double>> _previousXValuesList;
        private List<List<double>> _previousYValuesList;
        private Func<IListParameterArray> _getLimitYArrayFunc;
        /// <summary>
        /// -1 means no changed entry was found in the last comparison.
        /// </summary>
        private int _indexX = -1;
        private int _indexY = -1;
        private IListParameterArray _xListParamArray;
        private IListParameterArray _yListParamArray;
        private bool _isXModified;
        private bool _isYModified;
        private double _prevX;
        private double _prevY;

        #endregion Private Property declaration

        #region Public Constructors

        /// <summary>
        /// XYTableUndoRedo Manager
        /// </summary>
        /// <param name="xArray">X list parameter array</param>
        /// <param name="yArray">Y list parameter array</param>
        public XYTableUndoRedoManager(IListParameterArray xArray, IListParameterArray yArray)
        {
            _xListParamArray = xArray;
            _yListParamArray = yArray;
        }

        /// <summary>
        /// XYTableUndoRedo Manager to support Limit line
        /// </summary>
        /// <param name="xArray">X list parameter array</param>
        /// <param name="getLimitYArrayFunc">Function to get Limit Y list parameter array</param>
        public XYTableUndoRedoManager(IListParameterArray xArray, Func<IListParameterArray> getLimitYArrayFunc)
        {
            _xListParamArray = xArray;
            // The Y array comes from this function and is fetched again on every snapshot, so
            // snapshots use the array current at that time.
            _getLimitYArrayFunc = getLimitYArrayFunc;
            if (_getLimitYArrayFunc != null)
            {
                _yListParamArray = _getLimitYArrayFunc();
            }
        }
        #endregion Public Constructors

        #region Public method

        /// <summary>
        /// Restore Previous XY Values.
        /// </summary>
        /// <param name="xValues">Current X Values of LocalDataTable</param>
        /// <param name="yValues">Current Y Values of LocalDataTable</param>
        /// <param name="selectedTarget">Selected Target.</param>
        /// <param name="isXModified">Modified flag of X value. true is modified value</param>
        /// <param name="isYModified">Modified flag of Y value. true is modified value</param>
        public void RestorePreviousXYValues(List<double> xValues, List<double> yValues, int selectedTarget, out bool isXModified, out bool isYModified)
        {
            // State is reset on every call, so flags and indices from an earlier edit cannot reach
            // DoAction.
            _isXModified = false;
            _isYModified = false;
            _prevX = 0;
            _prevY = 0;
            _indexX = -1;
            _indexY = -1;
            // Initialize must have run first. selectedTarget must be between 1 and the number of
            // stored snapshots.
            List<double> previousXValues = _previousXValuesList[selectedTarget - 1];
            List<double> previousYValues = _previousYValuesList[selectedTarget - 1];
            // Check X value modified
            if (previousXValues.Count == xValues.Count)
            {
                // An X change also records the old Y at the same index, so the whole point can be
                // put back.
                _isXModified = GetPrevValueIfModified(xValues, previousXValues, previousYValues, ref _prevX, ref _prevY, ref _indexX);
            }

            // Check Y value modified
            if (previousYValues.Count == yValues.Count)
            {
                // Arguments are swapped so a Y change records the old X at its index. This check
                // runs after the X check and can overwrite _prevX and _prevY.
                _isYModified = GetPrevValueIfModified(yValues, previousYValues, previousXValues, ref _prevY, ref _prevX, ref _indexY);
            }

            isXModified = _isXModified;
            isYModified = _isYModified;
        }

        /// <summary>
        /// UndoRedo Action.
        /// This method does not begin spy transaction if it's called by undo redo.
        /// </summary>
        /// <param name="SortStoreSetFocusAndNotify">Delegate method of XYTable.SortStoreSetFocusAndNotify() </param>
        /// <param name="notifier">TableCollectionChangedNotifier object from XYTable ViewModel LocalDataTableChangedNotifier</param>
        /// <param name="xValues">X Values of LocalDataTable</param>
        /// <param name="yValues">Y Values of LocalDataTable</param>
        /// <param name="selectedTarget">SelectedTarget</param>
        /// <param name="currentXValue">Target X value</param>
        /// <param name="currentYValue">Target Y value</param>
        /// <param name="table">Table</param>
        /// <param name="selectedColumnIndex">Selected Column Index</param>
        public void DoAction(XYTableActionDelegate SortStoreSetFocusAndNotify, LocalDataTable.TableCollectionChangedNotifier notifier, List<double> xValues, List<double> yValues,
            int selectedTarget, double currentXValue, double currentYValue, LocalValue<LocalDataTable> table, int selectedColumnIndex)
        {
            IUndoRedoManager undoRedoService = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            // Without an undo service, the edit is applied directly with no transaction.
            if (undoRedoService != null)
            {
                double tempX = currentXValue;
                double tempY = currentYValue;

                // Store X values and Y values
                if (_isXModified)
                {
                    currentXValue = _prevX;
                    xValues[_indexX] = _prevX;
                    currentYValue = _prevY;
                    // An X edit writes back the old Y at _indexX, reinstating the whole original
                    // point.
                    yValues[_indexX] = _prevY;
                }

                if (_isYModified)
                {
                    currentYValue = _prevY;
                    yValues[_indexY] = currentYValue;
                }

                // Transaction without SPY changeset
                SortStoreSetFocusAndNotify(notifier, xValues, yValues, selectedTarget, currentXValue, currentYValue, table, selectedColumnIndex);

                // Restore current X and Y values
                if (_isXModified)
                {
                    xValues[_indexX] = tempX;
                    yValues[_indexX] = tempY;
                }

                if (_isYModified)
                {
                    yValues[_indexY] = tempY;
                }

                // The lambda below captures these variables, not their values, so they must hold
                // the new values before TransactChange runs it.
                currentXValue = tempX;
                currentYValue = tempY;

                // Transaction with SPY changeset
                Func<string> transactionNameFunc;

                // The name is ModifyY whenever X is not flagged, including when neither flag is
                // set.
                if (_isXModified)
                {
                    transactionNameFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ModifyX;
                }
                else
                {
                    transactionNameFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ModifyY;
                }

                undoRedoService.TransactChange(transactionNameFunc, () =>
                    SortStoreSetFocusAndNotify(notifier, xValues, yValues, selectedTarget, currentXValue, currentYValue, table, selectedColumnIndex));
                // Store current X and Y values to the list for Undo/Redo.
                StoreCurrentXyValues();
                return;
            }

            SortStoreSetFocusAndNotify(notifier, xValues, yValues, selectedTarget, currentXValue, currentYValue, table, selectedColumnIndex);
        }

        /// <summary>
        /// Initialize Undo Redo Manager
        /// </summary>
        public void Initialize()
        {
            _previousXValuesList = new List<List<double>>();
            _previousYValuesList = new List<List<double>>();
            StoreCurrentXyValues();
        }

        /// <summary>
        /// Store Current XY values.
        /// </summary>
        public void StoreCurrentXyValues()
        {
            _previousXValuesList.Clear();
            _previousYValuesList.Clear();

            for (int i = 0; i < _xListParamArray.Size; i++)
            {
                // OfType<double> keeps only elements that are doubles, so other elements are left
                // out of the snapshot.
                _previousXValuesList.Add(_xListParamArray[i].Value.OfType<double>().ToList());
            }

            if (_getLimitYArrayFunc != null)
            {
                _yListParamArray = _getLimitYArrayFunc();
            }

            for (int i = 0; i < _yListParamArray.Size; i++)
            {
                _previousYValuesList.Add(_yListParamArray[i].Value.OfType<double>().ToList());
            }
        }

        #endregion Public method

        #region Private method

        /// <summary>
        /// Get Previous X or Y Value if it's modified by comparing current value and previous value
        /// </summary>
        /// <param name="currentValues">Current Values of X or Y</param>
        /// <param name="previousValues">Previous Values</param>
        /// <param name="previous2Values">Another Previous Values for Undo</param>
        /// <param name="prevValue">[Out]Previous Value if modified</param>
        /// <param name="prev2Value">[Out]Another Previous Value for Undo if modified</param>
        /// <param name="index">[Out]Index of modified value</param>
        /// <returns>Modified flag. true is modified value</returns>
        private static bool GetPrevValueIfModified(List<double> currentValues, List<double> previousValues,
            List<double> previous2Values, ref double prevValue, ref double prev2Value, ref int index)
        {
            // Only the first differing index is reported, and later differences are ignored.
            // Values are compared with exact equality. previous2Values must be at least as long as
            // currentValues.
            bool isModified = false;
            for (int i = 0; i < currentValues.Count; i++)
            {
                if (previousValues[i] != currentValues[i])
                {
                    isModified = true;
                    prevValue = previousValues[i];
                    prev2Value = previous2Values[i];
                    index = i;
                    break;
                }
            }

            return isModified;
        }

        #endregion Private method
    }
}
