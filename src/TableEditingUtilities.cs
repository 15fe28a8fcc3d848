/*
 * Helpers for editing list-backed tables. The SortedValues overloads sort paired or single value
 * lists. The DeleteAction overloads remove one row from list parameters and reset the table
 * notifier. CancelNewTableRow discards a pending new row. The array overload of SortedValues
 * copies its inputs and delegates to the list overload.
 */
using System;
using System.Collections.Generic;
using static Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using System.Linq;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.InternalSource;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Hooks;
using Agilent.SA.Instrument.Shared;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Types;

namespace Xsa.Presentation
{
    public class TableEditingUtilities
    {
        public static void SortedValues(List<double> xValues, List<double> yValues, out List<double> xSortedValues,
            out List<double> ySortedValues)
        {
            var sortPairs = new List<XYPair>();
            // Pairs only as many items as the shorter list holds. With 3 X values and 2 Y values,
            // the third X is dropped.
            for (int i=0, size = System.Math.Min(xValues.Count, yValues.Count); i < size; i++)
            {
                sortPairs.Add(new XYPair(xValues[i], yValues[i]));
            }

            // List.Sort is not stable, so pairs with equal X values may not keep their input
            // order.
            sortPairs.Sort(new XYPair.SortByX());

            xSortedValues = new List<double>();
            ySortedValues = new List<double>();

            foreach (var pair in sortPairs)
            {
                xSortedValues.Add(pair.X);
                ySortedValues.Add(pair.Y);
            }
        }


        public static void SortedValues(double[] xValues, double[] yValues, out List<double> xSortedValues,
            out List<double> ySortedValues)
        {
            var xInput = new List<double>(xValues);
            var yInput = new List<double>(yValues);

            SortedValues(xInput, yInput, out xSortedValues, out ySortedValues);
        }

        public static void SortedValues(List<double> values, out List<double> sortedValues)
        {
            sortedValues = new List<double>();
            // Sorts the caller's list in place before copying, so the input list is changed as
            // well.
            values.Sort();
            for (var i = 0; i < values.Count; i++)
            {
                sortedValues.Add(values[i]);
            }
        }


        public static void DeleteAction(int index, TableCollectionChangedNotifier notifier,
            IListParameter xListParam, IListParameter yListParam)
        {
            IUndoRedoManager undoRedo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            if (undoRedo != null)
            {
                // The removal runs inside an undo transaction. When no undo manager is available,
                // nothing is deleted but the notifier is still reset.
                undoRedo.TransactChange(
                    SoftpanelResources.Methods.DeleteRow,
                    () =>
                    {
                        // OfType keeps only double entries, so any other items are dropped when
                        // the list is rewritten.
                        var xList = xListParam.Value.OfType<double>().ToList();
                        var yList = yListParam.Value.OfType<double>().ToList();

                        // Each list is checked on its own. An index valid for only one list
                        // removes from that list alone.
                        if (0 <= index && index < xList.Count) xList.RemoveAt(index);
                        if (0 <= index && index < yList.Count) yList.RemoveAt(index);

                        xListParam.Value = new ListValue(xList.ToArray());
                        yListParam.Value = new ListValue(yList.ToArray());
                    });
            }

            notifier.Reset();
        }

        public static void DeleteAction(int index, TableCollectionChangedNotifier notifier,
            params IListParameter[] listParams)
        {
            if (listParams == null || listParams.Length == 0)
            {
                return;
            }

            // There is no range check or undo transaction here. An index that is invalid for any
            // list makes RemoveAt throw, and lists already processed stay changed.
            foreach (var param in listParams)
            {
                var valueList = param.Value.OfType<double>().ToList();
                valueList.RemoveAt(index);

                param.Value = new ListValue(valueList.ToArray());
            }

            notifier.Reset();
        }

        public static void CancelNewTableRow(LocalValue<LocalDataTable> selectedLimitTable)
        {
            if(selectedLimitTable == null)
            {
                return;
            }

            // Cancelling only happens when a new row exists. A null table is ignored.
            if (selectedLimitTable.Value.NewRowExists)
            {
                selectedLimitTable.Value.CancelNewRow();
            }
        }
    }
}
