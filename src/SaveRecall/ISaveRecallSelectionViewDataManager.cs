namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// A selection shown on a save or recall page (which trace, which window, which register): it
    /// adds its value to the page and maps the selected entry to the engine's enumeration.
    /// </summary>
    /// <typeparam name="T">The engine's enumeration of the selectable items.</typeparam>
    public interface ISaveRecallSelectionViewDataManager<T>
    {
        /// <summary>How many entries the selection offers, numbered from 1.</summary>
        int NumberOfEntries { get; set; }

        /// <summary>The selected entry as the engine's enumeration value.</summary>
        T SelectedValue { get; }

        /// <summary>Adds the selection value to the page and reads the current selection.</summary>
        void Initialize();

        /// <summary>Reads the selection again from the engine, when the page is shown again.</summary>
        void RefreshOnReentry();

        /// <summary>The selected entry's index, counted from 1, or from 0 when isZeroBased is set.</summary>
        int GetSelectionIndex(bool isZeroBased);
    }
}
