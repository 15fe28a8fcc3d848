/*
 * Applies an edited value to one entry of an instrument parameter list or array, where the entry
 * is picked by the 1-based index held in selectedObject. Each method compares the new value with
 * the current entry and then fetches the undo/redo manager. A real change is written inside a
 * TransactChange named by labelText, while an unchanged value is written back directly with no
 * transaction. If selectedObject is null or no undo manager is available, nothing is written.
 */
using System.Collections.Generic;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation
{
    /// <summary>
    /// This helper class exists to reduce the burden of writing similar functions.
    /// Apply common operations here instead of dup'ing the code.
    /// </summary>
    class EditorUtil
    {
        /// <summary>
        /// Sets the string list value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="selectedObject">The selected object.</param>
        /// <param name="listParameter">The list parameter.</param>
        /// <param name="labelText">The label text.</param>
        public static void SetStringListValue(string value, IIntParameter selectedObject, IListParameter listParameter, string labelText)
        {
            // A null selectedObject means no row is selected, so the call does nothing.
            if (selectedObject != null)
            {
                bool propertyChanged = false;
                var newValues = new List<string>();
                // Rebuilds the whole list, copying every entry except the selected one, which
                // becomes value; for selectedObject.Value 3 the entry at index 2 is replaced. If
                // the index falls outside the list, the copy matches the original and
                // propertyChanged stays false. value must be non-null whenever the index lands
                // inside the list, since Equals is called on it.
                for (int i = 0; i < listParameter.Value.Length; i++)
                {
                    if (i == selectedObject.Value - 1)
                    {
                        if (!value.Equals((string)listParameter.Value[i]))
                        {
                            propertyChanged = true;
                        }
                        newValues.Add(value);
                    }
                    else
                    {
                        newValues.Add((string)listParameter.Value[i]);
                    }
                }

                // Writing depends on the undo manager; without it the rebuilt list is dropped and
                // the parameter keeps its old value.
                var undo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                if (undo != null)
                {
                    if (propertyChanged)
                    {
                        // The assignment is handed to TransactChange as a delegate rather than run
                        // here, and labelText is also passed lazily as the name of the undo step.
                        undo.TransactChange(() => labelText, () =>
                        {
                            listParameter.Value = new ListValue(newValues.ToArray());
                        });
                    }
                    else
                    {
                        // An equal value is still assigned, but outside any transaction, so no
                        // undo step is added for a no-op edit.
                        listParameter.Value = new ListValue(newValues.ToArray());
                    }
                }
            }
        }

        public static void SetEnumArrayValue(int value, IIntParameter selectedObject, IEnumParameterArray paramArray, string labelText)
        {
            if (selectedObject != null)
            {
                // Same 1-based selection as the list case; the stored enum value is cast to int so
                // it can be compared with the entered integer.
                bool propertyChanged = value != (int)paramArray[selectedObject.Value - 1].Value;

                var undo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                if (undo != null)
                {
                    // The transaction-versus-direct-write split here and in the array setters
                    // below follows the same rule as the list setter.
                    if (propertyChanged)
                    {
                        undo.TransactChange(() => labelText, () =>
                        {
                            paramArray[selectedObject.Value - 1].Value = value;
                        });
                    }
                    else
                    {
                        paramArray[selectedObject.Value - 1].Value = value;
                    }
                }
            }
        }

        public static void SetBooleanArrayValue(bool value, IIntParameter selectedObject, IBooleanParameterArray paramArray, string labelText)
        {
            if (selectedObject != null)
            {
                bool propertyChanged = value != paramArray[selectedObject.Value - 1].Value;

                var undo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                if (undo != null)
                {
                    if (propertyChanged)
                    {
                        undo.TransactChange(() => labelText, () =>
                        {
                            paramArray[selectedObject.Value - 1].Value = value;
                        });
                    }
                    else
                    {
                        paramArray[selectedObject.Value - 1].Value = value;
                    }
                }
            }
        }

        public static void SetIntArrayValue(int value, IIntParameter selectedObject, IIntParameterArray paramArray, string labelText)
        {
            if (selectedObject != null)
            {
                bool propertyChanged = value != paramArray[selectedObject.Value - 1].Value;

                var undo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                if (undo != null)
                {
                    if (propertyChanged)
                    {
                        undo.TransactChange(() => labelText, () =>
                        {
                            paramArray[selectedObject.Value - 1].Value = value;
                        });
                    }
                    else
                    {
                        paramArray[selectedObject.Value - 1].Value = value;
                    }
                }
            }
        }

        public static void SetIndexArrayValue(int value, IIntParameter selectedObject, IIntParameterArray paramArray, string labelText)
        {
            if (selectedObject != null)
            {
                // The entered value is zero-based while the stored entry is one-based: an entered
                // 2 matches a stored 3, so the comparison subtracts 1.
                bool propertyChanged = value != paramArray[selectedObject.Value - 1].Value - 1;

                var undo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                if (undo != null)
                {
                    if (propertyChanged)
                    {
                        undo.TransactChange(() => labelText, () =>
                        {
                            // Adds 1 to convert the zero-based entry back to the one-based form
                            // kept in the array; an entered 0 is stored as 1.
                            paramArray[selectedObject.Value - 1].Value = value + 1;
                        });
                    }
                    else
                    {
                        // The same +1 conversion applies when the value is unchanged, so the
                        // stored entry keeps its one-based form.
                        paramArray[selectedObject.Value - 1].Value = value + 1;
                    }
                }
            }
        }
    }
}
