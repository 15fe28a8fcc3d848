/*
 * Backs a dialog that picks a radio standard through three linked lists: categories, the standards
 * of the selected category, and two optional custom lists owned by the selected standard. A
 * derived class builds the tree in CreateItems with the Create helpers. Initialize wraps that tree
 * in collection views, and its selection handlers swap the dependent lists when the current
 * category or standard changes. It also hides entries whose values are all unsupported.
 * SetRadioStandard moves every list to match a value, and Apply runs the action of the current
 * entry in each of the three lower lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Agilent.SA.Types;
using Agilent.SA.Utils;

namespace Xsa.Presentation
{
    /// <summary>
    /// String constants used as keys by the dialog.
    /// </summary>
    internal class VmaRadioStdPresetDialogKeys
    {
        public const string Ok = "OK";
        public const string Cancel = "Cancel";
        public const string UnsupportedStandards = "UnsupportedStandards";
    }

    /// <summary>
    /// Base of every list entry. Names are read through delegates on each access, so changed source
    /// text shows on the next read, and an unset delegate gives an empty string.
    /// </summary>
    public class VmaRadioStdPresetItem
    {
        public string DisplayName
        {
            get { return DisplayNameFunc != null ? DisplayNameFunc() : string.Empty; }
        }

        internal Func<string> DisplayNameFunc { get; set; }

        public string AnnotName
        {
            get { return AnnotNameFunc != null ? AnnotNameFunc() : string.Empty; }
        }

        internal Func<string> AnnotNameFunc { get; set; }

        /// <summary>
        /// Does nothing here; Item overrides it to run its action.
        /// </summary>
        internal virtual void Apply()
        {
        }

        public override string ToString()
        {
            return "{" + DisplayName + "}";
        }
    }

    public abstract class VmaMeasStdPresetsDialogViewModel<T> where T : struct, IConvertible
    {
        /// <summary>
        /// Plain delegate fields rather than events, raised only after the dependent lists have
        /// been swapped.
        /// </summary>
        public EventHandler SelectedCategoryChanged;
        public EventHandler SelectedStandardChanged;

        private IEnumerable<T> _unsupportedStandards;
        /// <summary>
        /// Keeps each view source made by CreateCollectionView alongside the view that was handed
        /// out.
        /// </summary>
        private List<CollectionViewSource> _viewSources = new List<CollectionViewSource>();

        protected abstract CategoryItem[] CreateItems();

        public ICollectionView CategoryItems { get; private set; }

        public ICollectionView StandardItems { get; private set; }

        public ICollectionView CustomItems1 { get; private set; }

        public ICollectionView CustomItems2 { get; private set; }

        public Action<T> ApplyRadioStandardAction { get; set; }

        /// <summary>
        /// Call Initialize before anything else, because CategoryItems stays null until then.
        /// Assign ApplyRadioStandardAction before Initialize, because standard items built in
        /// CreateItems copy its value at creation.
        /// </summary>
        public VmaMeasStdPresetsDialogViewModel(IEnumerable<T> unsupportedStandards)
        {
            _unsupportedStandards = unsupportedStandards;
        }

        private void OnSelectedCategoryChanged()
        {
            InvokeEventHandler(SelectedCategoryChanged);
        }

        private void OnSelectedStandardChanged()
        {
            InvokeEventHandler(SelectedStandardChanged);
        }

        private void InvokeEventHandler(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void Initialize()
        {
            CategoryItems = CreateCollectionView(CreateItems());
            // Selecting a category exposes its standard list, and the custom lists then follow
            // that list's current standard.
            CategoryItems.CurrentChanged += (sender, e) =>
                SelectCategory((CategoryItem)((ICollectionView)sender).CurrentItem);
            // With false, unsupported entries are hidden and each visible list gets a current
            // item.
            SetStandardVisibility(false);
        }

        protected CategoryItem CreateCategoryItem(Func<string> displayNameFunc, ICollectionView standardItems)
        {
            // Every category's standard list gets this handler, but only the list of the selected
            // category swaps the custom lists; moves in other categories' lists are ignored.
            standardItems.CurrentChanged += (sender, e) =>
            {
                var category = (CategoryItem)CategoryItems.CurrentItem;
                if (sender == category.StandardItems)
                {
                    SelectStandard((StandardItem<T>)((ICollectionView)sender).CurrentItem);
                }
            };
            return new CategoryItem { DisplayNameFunc = displayNameFunc, StandardItems = standardItems };
        }

        protected Item<T1> CreateItem<T1>(Func<string> displayNameFunc, Action<T1> applyAction, params T1[] values)
            where T1 : struct, IConvertible
        {
            // The display name doubles as the annotation name.
            return CreateItem(displayNameFunc, displayNameFunc, applyAction, values);
        }

        protected Item<T1> CreateItem<T1>(Func<string> displayNameFunc, Func<string> annotNameFunc, Action<T1> applyAction, params T1[] values)
            where T1 : struct, IConvertible
        {
            return new Item<T1>
            {
                DisplayNameFunc = displayNameFunc,
                AnnotNameFunc = annotNameFunc,
                ApplyAction = applyAction,
                Values = values
            };
        }

        protected StandardItem<T> CreateStandardItem(Func<string> displayNameFunc, ICollectionView customItems1, ICollectionView customItems2, params T[] values)
        {
            // Without a name, a standard holding a single value is named from that enum value.
            // With several values the name stays null, so DisplayName is empty.
            if (displayNameFunc == null)
            {
                displayNameFunc = SetDisplayNameFuncAuto(values);
            }
            // The resolved name is also passed as the annotation name.
            return CreateStandardItem(displayNameFunc, displayNameFunc, customItems1, customItems2, values);
        }

        protected StandardItem<T> CreateStandardItem(Func<string> displayNameFunc, Func<string> annotNameFunc, ICollectionView customItems1, ICollectionView customItems2, params T[] values)
        {
            // Only the display name is filled in here; a null annotation delegate leaves AnnotName
            // empty.
            if (displayNameFunc == null)
            {
                displayNameFunc = SetDisplayNameFuncAuto(values);
            }
            // ApplyAction takes the delegate held now, so reassigning ApplyRadioStandardAction
            // later leaves existing items unchanged.
            return new StandardItem<T>
            {
                DisplayNameFunc = displayNameFunc,
                AnnotNameFunc = annotNameFunc,
                ApplyAction = ApplyRadioStandardAction,
                Values = values,
                CustomItems1 = customItems1,
                CustomItems2 = customItems2
            };
        }

        private Func<string> SetDisplayNameFuncAuto(T[] values)
        {
            Func<string> func = null;
            if (values != null && values.Length == 1)
            {
                // The array is captured, so the name is looked up again on each read.
                func = () => EnumUtils.GetGuiName((Enum)(object)values[0], null);
            }
            return func;
        }

        protected ICollectionView CreateCollectionView(params VmaRadioStdPresetItem[] items)
        {
            // Each call builds its own collection and view source, so each list has its own
            // current item and filter.
            var collection = new ObservableCollectionEx<VmaRadioStdPresetItem>();
            collection.AddRange(items);
            var viewSource = new CollectionViewSource { Source = collection };
            _viewSources.Add(viewSource);
            return viewSource.View;
        }

        public void SetRadioStandard(T value)
        {
            SelectItems(value);
        }

        private void SelectCategory(CategoryItem category)
        {
            if (category == null)
            {
                return;
            }
            // The category's own view is exposed, keeping whichever standard was last current in
            // it.
            StandardItems = category.StandardItems;
            SelectStandard((StandardItem<T>)StandardItems.CurrentItem);
            OnSelectedCategoryChanged();
        }

        private void SelectStandard(StandardItem<T> standard)
        {
            if (standard == null)
            {
                return;
            }
            CustomItems1 = standard.CustomItems1;
            CustomItems2 = standard.CustomItems2;
            OnSelectedStandardChanged();
        }

        /// <summary>
        /// Applies the standard first, then the first and second custom lists. Item.Apply acts only
        /// on an entry with exactly one value, so a standard grouping values A and B applies
        /// nothing itself, and the current custom entry holding B applies B.
        /// </summary>
        public void Apply()
        {
            ApplySelectedItem(StandardItems);
            ApplySelectedItem(CustomItems1);
            ApplySelectedItem(CustomItems2);
        }

        private static void ApplySelectedItem(ICollectionView collection)
        {
            if (collection != null && collection.CurrentItem != null)
            {
                ((VmaRadioStdPresetItem)collection.CurrentItem).Apply();
            }
        }

        /// <summary>
        /// Searches categories in view order and stops at the first standard whose values include
        /// the target. Hidden entries are skipped, because enumerating a filtered view leaves them
        /// out. If nothing matches, the selection stays as it was.
        /// </summary>
        private void SelectItems(T standard)
        {
            foreach (var category in CategoryItems.OfType<CategoryItem>())
            {
                StandardItem<T> found = null;
                foreach (var standardItem in category.StandardItems.OfType<StandardItem<T>>())
                {
                    if (standardItem.Values.Contains(standard))
                    {
                        found = standardItem;
                        break;
                    }
                }

                if (found != null)
                {
                    // Custom lists are matched by the same value of type T, so only their Item<T>
                    // entries can be chosen.
                    if (found.CustomItems1 != null)
                    {
                        SelectItem(found.CustomItems1, standard);
                    }
                    if (found.CustomItems2 != null)
                    {
                        SelectItem(found.CustomItems2, standard);
                    }
                    // The standard is made current before its category, so the category handler
                    // already sees it. The direct SelectCategory call also covers a category that
                    // was already current.
                    category.StandardItems.MoveCurrentTo(found);
                    CategoryItems.MoveCurrentTo(category);
                    SelectCategory(category);
                    return;
                }
            }
        }

        private void SetStandardVisibility(bool showAll)
        {
            if (showAll)
            {
                CategoryItems.Filter = null;
                foreach (var category in CategoryItems.OfType<CategoryItem>())
                {
                    category.StandardItems.Filter = null;
                    foreach (var standardItem in category.StandardItems.OfType<StandardItem<T>>())
                    {
                        if (standardItem.CustomItems1 != null)
                        {
                            standardItem.CustomItems1.Filter = null;
                        }
                        if (standardItem.CustomItems2 != null)
                        {
                            standardItem.CustomItems2.Filter = null;
                        }
                    }
                }
            }
            else
            {
                var hiddenCategories = new List<CategoryItem>();
                // An entry is enabled unless every value is unsupported. With values A and B and
                // only A unsupported, it stays visible; with both unsupported, or with no values,
                // it is hidden.
                Predicate<object> enabledFilter = item => IsEnabledStandard((Item<T>)item);

                foreach (var category in CategoryItems.OfType<CategoryItem>())
                {
                    category.StandardItems.Filter = enabledFilter;
                    // The filter is set before this lazy query runs, so it yields only enabled
                    // standards, and the category is hidden when none remain.
                    var standardItems = category.StandardItems.OfType<StandardItem<T>>();
                    if (standardItems.All(item => !IsEnabledStandard(item)))
                    {
                        hiddenCategories.Add(category);
                    }

                    foreach (var standardItem in standardItems)
                    {
                        if (!IsEnabledStandard(standardItem))
                        {
                            continue;
                        }
                        // A custom list is filtered only when it holds Item<VmaStandard> entries.
                        if (standardItem.CustomItems1 != null &&
                            standardItem.CustomItems1.OfType<Item<VmaStandard>>().Any())
                        {
                            standardItem.CustomItems1.Filter = enabledFilter;
                        }
                        if (standardItem.CustomItems2 != null &&
                            standardItem.CustomItems2.OfType<Item<VmaStandard>>().Any())
                        {
                            standardItem.CustomItems2.Filter = enabledFilter;
                        }
                    }
                }

                if (hiddenCategories.Count > 0)
                {
                    // The closure keeps the list, so these categories stay hidden until the filter
                    // is replaced.
                    CategoryItems.Filter = item => !hiddenCategories.Contains((CategoryItem)item);
                }
            }

            // Lists still without a current item get their first visible entry; hidden categories
            // and standards are not visited.
            EnsureItemSelected(CategoryItems);
            foreach (var category in CategoryItems.OfType<CategoryItem>())
            {
                EnsureItemSelected(category.StandardItems);
                foreach (var standardItem in category.StandardItems.OfType<StandardItem<T>>())
                {
                    EnsureItemSelected(standardItem.CustomItems1);
                    EnsureItemSelected(standardItem.CustomItems2);
                }
            }
        }

        private bool IsEnabledStandard(Item<T> item)
        {
            return !item.Values.All(value => _unsupportedStandards.Contains(value));
        }

        private static void SelectItem<T1>(ICollectionView collection, T1 value) where T1 : struct, IConvertible
        {
            // Takes the first entry whose values include the target; if none does, the current
            // item is kept.
            var found = collection.OfType<Item<T1>>().FirstOrDefault(item => item.Values.Contains(value));
            if (found != null)
            {
                collection.MoveCurrentTo(found);
            }
        }

        private static void EnsureItemSelected(ICollectionView collection)
        {
            if (collection != null && collection.CurrentItem == null)
            {
                collection.MoveCurrentToFirst();
            }
        }

        protected class Item<T1> : VmaRadioStdPresetItem where T1 : struct, IConvertible
        {
            public T1[] Values { get; set; }

            public Action<T1> ApplyAction { get; set; }

            internal override void Apply()
            {
                // The delegate is read once, so the check and the call use the same instance.
                var action = ApplyAction;
                if (action != null && Values != null && Values.Length == 1)
                {
                    action(Values[0]);
                }
            }
        }

        protected class CategoryItem : VmaRadioStdPresetItem
        {
            public ICollectionView StandardItems { get; set; }
        }

        protected class StandardItem<T1> : Item<T1> where T1 : struct, IConvertible
        {
            public ICollectionView CustomItems1 { get; set; }

            public ICollectionView CustomItems2 { get; set; }
        }
    }
}
