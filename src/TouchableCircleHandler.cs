/*
 * Lets a graph treat the points of a limit table as draggable circles, with x and y coordinates
 * held in two list-valued view-data entries and the selected point in a third. HitTest finds the
 * point under a touch, SelectIndex marks it, and UpdateValue moves it. UpdateValue converts screen
 * values back to stored ones by undoing the offsets the range checks apply. StoreState snapshots
 * the arrays before a drag; SetUndoRedo afterwards records the drag and takes a fresh snapshot, so
 * StoreState must be called first.
 */
using System;
using System.Collections.Generic;

using Agilent.SA.InstInterfaces;

using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public class TouchableCircleHandler : ITouchableCircleHandler
    {
        protected LocalIntValue _selectedIndex;
        protected TransformedValue<IListParameter> _xArray;
        protected TransformedValue<IListParameter> _yArray;

        protected NumericParamValue _xOffset;
        protected NumericParamValue _yOffset;

        public TouchableCircleHandler(
            IViewDataEx viewData,
            string selectedIndexKey,
            string xarrayKey,
            string yarrayKey,
            string xoffsetKey = null,
            string yoffsetKey = null)
        {
            // Each key must name a view-data entry of the cast type, or the constructor throws
            // InvalidCastException. The offset keys are optional and leave their fields null when
            // omitted.
            _selectedIndex = (LocalIntValue)viewData[selectedIndexKey];

            _xArray = (TransformedValue<IListParameter>)viewData[xarrayKey];
            _yArray = (TransformedValue<IListParameter>)viewData[yarrayKey];

            if (xoffsetKey != null)
            {
                _xOffset = (NumericParamValue)viewData[xoffsetKey];
            }

            if (yoffsetKey != null)
            {
                _yOffset = (NumericParamValue)viewData[yoffsetKey];
            }
        }

        /// <summary>
        /// Span and ScalePerDiv are read unguarded by every range check, and ReferenceLevel
        /// whenever IsZeroDbCorrection is true, so they must be set before use.
        /// </summary>
        public IViewValue Span { get; set; }
        public IViewValue ScalePerDiv { get; set; }
        public IViewValue ReferenceLevel { get; set; }

        public IViewValue FrequencyOffset { get; set; }
        /// <summary>
        /// Manual offsets take effect only when the matching _xOffset or _yOffset field is set.
        /// </summary>
        public double ManualXOffset { get; set; }
        public double ManualYOffset { get; set; }
        public bool IsZeroDbCorrection { get; set; }

        public bool Enabled { get; set; }

        public string UndoRedoIconText { get; set; }

        private double[] _tempXArray;
        private double[] _tempYArray;
        private int _tempSelectedIndex;
        private double[] _prevXArray;
        private double[] _prevYArray;
        private int _prevSelectedIndex;

        public int? HitTest(ValueRange valueRange)
        {
            if (!Enabled || _xArray.Value == null || _yArray.Value == null)
            {
                return null;
            }

            for (int i = 0; i < _xArray.Value.Value.Length; i++)
            {
                // The test point is the centre of the touched range. The first index whose circle
                // contains it wins, and null means there was no hit or the handler is disabled.
                double xValue = (valueRange.XMin + valueRange.XMax) / 2;
                double yValue = (valueRange.YMin + valueRange.YMax) / 2;

                if (IsInXRange(xValue, i) && IsInYRange(yValue, i))
                {
                    return i;
                }
            }

            return null;
        }

        protected virtual bool IsInXRange(double testValue, int limitIndex)
        {
            if (_xArray.Value == null)
            {
                return false;
            }

            // The match window is a fixed fraction of the span on either side of the point. A span
            // of 33 gives a half-width of 1, so a point at 100 matches 99 through 101.
            double width = (double)Span.Value / 33;
            double limitValue = (double)_xArray.Value.Value[limitIndex];

            if (FrequencyOffset != null)
            {
                limitValue += (double)FrequencyOffset.Value;
            }

            if (_xOffset != null)
            {
                limitValue = limitValue + _xOffset.Value + ManualXOffset;
            }

            return limitValue - width <= testValue && testValue <= limitValue + width;
        }

        protected virtual bool IsInYRange(double testValue, int limitIndex)
        {
            if (_yArray.Value == null)
            {
                return false;
            }

            // The y half-width is ScalePerDiv / 3.3, about 3.03 at 10 per division.
            double width = (double)ScalePerDiv.Value / 3.3;
            double limitValue = (double)_yArray.Value.Value[limitIndex];

            if (IsZeroDbCorrection)
            {
                // With zero-dB correction the stored value is shifted by ReferenceLevel minus five
                // divisions. Reference 0 and 10 per division give -50, so a stored -20 is tested
                // at -70.
                var correctionOffsetValue = (double)ReferenceLevel.Value - 5 * (double)ScalePerDiv.Value;
                limitValue += correctionOffsetValue;
            }

            if (_yOffset != null)
            {
                limitValue = limitValue + _yOffset.Value + ManualYOffset;
            }

            return limitValue - width <= testValue && testValue <= limitValue + width;
        }

        public void SelectIndex(int selectedIndex)
        {
            _selectedIndex.Value = selectedIndex;
        }

        public virtual void UpdateValue(double xValue, double yValue)
        {
            // Offsets are removed in the reverse of the range checks, turning a screen position
            // back into a stored value. With reference 0 and 10 per division, a drop at -70 is
            // stored as -20.
            if (IsZeroDbCorrection)
            {
                var correctionOffsetValue = (double)ReferenceLevel.Value - 5 * (double)ScalePerDiv.Value;
                yValue -= correctionOffsetValue;
            }

            if (FrequencyOffset != null)
            {
                xValue -= (double)FrequencyOffset.Value;
            }

            if (_xOffset != null)
            {
                xValue = xValue - _xOffset.Value - ManualXOffset;
            }

            if (_yOffset != null)
            {
                yValue = yValue - _yOffset.Value - ManualYOffset;
            }

            // The arrays are edited as locals; the bound lists change only when the new ListValues
            // are assigned at the end.
            var xValuesArray = (double[])_xArray.Value.Value.ToArray();
            var yValuesArray = (double[])_yArray.Value.Value.ToArray();

            xValuesArray[_selectedIndex.Value] = xValue;
            yValuesArray[_selectedIndex.Value] = yValue;

            List<double> sortedXValues;
            List<double> sortedYValues;
            TableEditingUtilities.SortedValues(xValuesArray, yValuesArray, out sortedXValues, out sortedYValues);

            // After sorting, the selection follows the moved point to its new position. The loop
            // does not stop at the first match, so with duplicate pairs the last match wins; with
            // no match the index stays unchanged.
            var minCount = Math.Min(sortedXValues.Count, sortedYValues.Count);
            for (int i = 0; i < minCount; i++)
            {
                if (sortedXValues[i] == xValue && sortedYValues[i] == yValue)
                {
                    _selectedIndex.Value = i;
                }
            }

            _xArray.Value.Value = new ListValue(sortedXValues.ToArray());
            _yArray.Value.Value = new ListValue(sortedYValues.ToArray());
        }

        public void SetUndoRedo()
        {
            if (_xArray == null || _yArray == null || _selectedIndex == null)
            {
                return;
            }

            // Without a prior StoreState there is no baseline to return to, so nothing is
            // recorded.
            if (_prevXArray == null || _prevYArray == null)
            {
                return;
            }

            _tempXArray = (double[])_xArray.Value.Value.ToArray();
            _tempYArray = (double[])_yArray.Value.Value.ToArray();
            _tempSelectedIndex = _selectedIndex.Value;

            // The state is rolled back to the snapshot so the dragged state can be reapplied
            // inside TransactChange. Its label is UndoRedoIconText, or the DragCircle resource
            // when that text is empty.
            _xArray.Value.Value = new ListValue(_prevXArray);
            _yArray.Value.Value = new ListValue(_prevYArray);
            _selectedIndex.Value = _prevSelectedIndex;

            var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();

            if (undoRedoManager != null)
            {
                undoRedoManager.TransactChange(
                    () =>
                    {
                        return string.IsNullOrEmpty(UndoRedoIconText)
                            ? Agilent.SA.Application.ResourceCatalog.SoftpanelResources.DragCircle
                            : UndoRedoIconText;
                    },
                    () =>
                    {
                        _xArray.Value.Value = new ListValue(_tempXArray);
                        _yArray.Value.Value = new ListValue(_tempYArray);
                        _selectedIndex.Value = _tempSelectedIndex;
                    });
            }
            else
            {
                _xArray.Value.Value = new ListValue(_tempXArray);
                _yArray.Value.Value = new ListValue(_tempYArray);
                _selectedIndex.Value = _tempSelectedIndex;
            }

            // The current state becomes the baseline for the next drag.
            StoreState();
        }

        public void StoreState()
        {
            if (_xArray != null && _yArray != null && _selectedIndex != null)
            {
                _prevXArray = (double[])_xArray.Value.Value.ToArray();
                _prevYArray = (double[])_yArray.Value.Value.ToArray();
                _prevSelectedIndex = _selectedIndex.Value;
            }
        }
    }
}
