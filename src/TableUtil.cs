using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.Ccl.Api;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;
using System.Collections.Generic;

namespace Xsa.Presentation
{
    /// <summary>
    /// Helper class used to reduce the appearance of code duplication.
    /// </summary>
    class TableUtil
    {
        /// <summary>
        /// Sets the target row used by the caller to determine the row it should activate
        /// </summary>
        /// <param name="enteredValue">The entered value.</param>
        /// <param name="tableGoToRow">The table go to row.</param>
        public static void SetGoToRow(int enteredValue, LocalIntValue tableGoToRow)
        {
            // Stores the 1-based row for display. Entered 4 becomes 5, and -1 is accepted and
            // becomes 0. Any value below -1 is ignored.
            if (tableGoToRow != null && enteredValue >= -1)
            {
                tableGoToRow.Value = enteredValue + 1;
            }
        }

        /// <summary>
        /// Goes to row.
        /// </summary>
        /// <param name="enteredValue">The entered value.</param>
        /// <param name="tableGoToRow">The table go to row.</param>
        /// <param name="selectedIndex">Index of the selected.</param>
        /// <param name="selectedObject">The selected object.</param>
        /// <param name="listParameterArrays">The list parameter arrays.</param>
        /// <param name="isSelectedObjectChanged">if set to <c>true</c> [is selected object changed].</param>
        public static void GoToRow(int enteredValue, LocalIntValue tableGoToRow, LocalIntValue selectedIndex,
            IIntParameter selectedObject, List<IListParameterArray> listParameterArrays, bool isSelectedObjectChanged = false)
        {
            if (selectedObject != null)
            {
                // Entered rows are 1-based and valid from 0 to the row count. 0 maps to
                // selectedIndex -1.
                if (enteredValue <= TableUtil.GetTableCount(selectedObject.Value, listParameterArrays)
                    && enteredValue >= 0)
                {
                    // selectedIndex is 0-based, so row 3 selects index 2.
                    selectedIndex.Value = enteredValue - 1;
                }
                else if (tableGoToRow != null)
                {
                    // Out of range: the go-to field is reset to the current selection first,
                    // because the error text reports this reset value.
                    tableGoToRow.Value = selectedIndex.Value + 1;
                    // When the selected object itself just changed, the reset is done quietly with
                    // no error posted.
                    if (isSelectedObjectChanged)
                    {
                        return;
                    }
                    IMessageService message = InstrumentServiceProvider.GetService<IMessageService>();
                    string errorMessage = string.Format(SoftpanelResources.GoToRowClippedTo, tableGoToRow.Value);
                    message.PostErrorMsg(ScpiStatusNumber.data_out_of_range, errorMessage);
                }
            }
        }

        /// <summary>
        /// Uses the row counts of the first target only.
        /// </summary>
        public static void GoToRow(int enteredValue, LocalIntValue tableGoToRow, LocalIntValue selectedIndex,
            List<IListParameterArray> listParameterArrays)
        {
            TableUtil.GoToRow(enteredValue, tableGoToRow, selectedIndex,TableUtil.GetTableCount(1, listParameterArrays));
        }

        public static void GoToRow(int enteredValue, LocalIntValue tableGoToRow, LocalIntValue selectedIndex,
            int numOfRow)
        {
            // The same 1-based range check against an explicit row count. A count of 0 accepts
            // only 0.
            if (enteredValue <= numOfRow && enteredValue >= 0)
            {
                selectedIndex.Value = enteredValue - 1;
            }
            else if (tableGoToRow != null)
            {
                // Reset must happen before formatting, since the message shows the clipped row.
                tableGoToRow.Value = selectedIndex.Value + 1;
                IMessageService message = InstrumentServiceProvider.GetService<IMessageService>();
                string errorMessage = String.Format(SoftpanelResources.GoToRowClippedTo, tableGoToRow.Value);
                message.PostErrorMsg(ScpiStatusNumber.data_out_of_range, errorMessage);
            }
        }

        /// <summary>
        /// Gets the number of rows this table will want to display to the end user.
        /// </summary>
        /// <param name="selectedTarget"></param>
        /// <param name="listParameterArrays"></param>
        /// <returns></returns>
        private static int GetTableCount(int selectedTarget, List<IListParameterArray> listParameterArrays)
        {
            // No arrays means zero rows, so only an entered 0 passes the range check.
            if (listParameterArrays == null || listParameterArrays.Count == 0)
            {
                return 0;
            }
            // The shown row count is the shortest list across all arrays, e.g. lengths 5 and 3
            // give 3. Starting at int.MaxValue lets the first array set it.
            int count = int.MaxValue;
            for (int i = 0; i < listParameterArrays.Count; i++)
            {
                IListParameterArray listParameterArray = listParameterArrays[i];
                // selectedTarget is 1-based.
                IListParameter listParameter = listParameterArray[selectedTarget - 1];
                count = System.Math.Min(count, listParameter.Value.Length);
            }
            return count;
        }
    }
}
