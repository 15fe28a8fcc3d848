using System;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// The selection of a save or recall page that picks one of a numbered set (trace, window,
    /// register). The selection is an engine integer parameter, numbered from 1; subclasses name the
    /// parameter, label the entries and map an entry to the engine's enumeration.
    /// </summary>
    /// <typeparam name="T">The engine's enumeration of the selectable items.</typeparam>
    public class SaveRecallTraceViewDataManager<T> : ISaveRecallSelectionViewDataManager<T>
    {
        private readonly Action<string, IViewValue> _addValue;
        private readonly string _selectionValueName;
        private readonly Func<string> _selectionLabelFunc;
        private int _selectionIndex = 1;

        public SaveRecallTraceViewDataManager(IViewDataEx viewData, IDataDictionary data, Action<string, IViewValue> addValue,
                                              string selectionValueName, Func<string> selectionLabelFunc)
        {
            ViewData = viewData;
            Data = data;
            _addValue = addValue;
            _selectionValueName = selectionValueName;
            _selectionLabelFunc = selectionLabelFunc;
        }

        protected IViewDataEx ViewData { get; private set; }

        protected IDataDictionary Data { get; private set; }

        /// <summary>How many entries the selection offers, numbered from 1.</summary>
        public int NumberOfEntries { get; set; }

        /// <summary>The number of entries used when no one set NumberOfEntries.</summary>
        protected virtual int DefaultNumberOfEntries
        {
            get { return 6; }
        }

        /// <summary>The selected entry as the engine's enumeration value.</summary>
        public T SelectedValue
        {
            get { return SelectionIndexToSelectionEnum(_selectionIndex); }
        }

        /// <summary>The names of the entries by number; when it is null or gives an empty name, the entry shows its number.</summary>
        public Func<int, string> EntryLabelFunc { get; set; }

        /// <summary>The label of the selected entry.</summary>
        public string SelectedValueLabel
        {
            get { return GetSelectedValueLabel(_selectionIndex); }
        }

        /// <summary>
        /// Adds the selection to the page as a value on the engine parameter and reads the current
        /// selection from it.
        /// </summary>
        public void Initialize()
        {
            if (NumberOfEntries <= 0)
            {
                InitializeNumberOfEntries();
            }
            string key;
            IDataDictionary data;
            GetSelectedParameter(out key, out data);
            var selectionValue = new ParamValue(data, key, null)
            {
                LabelFunc = _selectionLabelFunc,
                OnChange = RefreshOnReentry,
            };
            _addValue(_selectionValueName, selectionValue);
            RefreshOnReentry();
        }

        /// <summary>
        /// Takes the engine's selection when it names one of the entries; otherwise the selection
        /// stays as it was.
        /// </summary>
        public void RefreshOnReentry()
        {
            string key;
            IDataDictionary data;
            IIntParameter parameter = GetSelectedParameter(out key, out data);
            if (parameter == null)
            {
                return;
            }
            int index = (int)parameter.Value;
            if (index >= 1 && index <= NumberOfEntries && !IsUnmappableValue(SelectionIndexToSelectionEnum(index)))
            {
                _selectionIndex = index;
            }
        }

        public int GetSelectionIndex(bool isZeroBased)
        {
            return isZeroBased ? _selectionIndex - 1 : _selectionIndex;
        }

        protected virtual void InitializeNumberOfEntries()
        {
            NumberOfEntries = DefaultNumberOfEntries;
        }

        /// <summary>
        /// The engine parameter that holds the selection: by default the one named like the
        /// selection value, in the page's data or the first of its parents that has it.
        /// </summary>
        protected virtual IIntParameter GetSelectedParameter(out string key, out IDataDictionary data)
        {
            key = _selectionValueName;
            data = FindDictionary(key);
            return data != null ? data[key] as IIntParameter : null;
        }

        /// <summary>The page's data dictionary, or the first of its parents, that holds key; null if none does.</summary>
        protected IDataDictionary FindDictionary(string key)
        {
            for (IDataDictionary data = Data; data != null; data = data.Parent)
            {
                if (data.Contains(key))
                {
                    return data;
                }
            }
            return null;
        }

        protected virtual string GetSelectedValueLabel(int i)
        {
            string label = EntryLabelFunc != null ? EntryLabelFunc(i) : null;
            return string.IsNullOrEmpty(label) ? i.ToString(System.Globalization.CultureInfo.InvariantCulture) : label;
        }

        /// <summary>True for an engine value that stands for no single entry.</summary>
        protected virtual bool IsUnmappableValue(T value)
        {
            return false;
        }

        protected virtual int SelectionEnumToSelectionIndex(T value)
        {
            return Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        protected virtual Enum SelectionIndexToEnum(int value)
        {
            return SelectionIndexToSelectionEnum(value) as Enum;
        }

        protected virtual T SelectionIndexToSelectionEnum(int value)
        {
            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), value) : default(T);
        }
    }
}
