/*
 * Builds a two-level selection model for WPF binding: a list of radio standard categories, each
 * with its own list of radio bands. Initialize creates one collection view of seven categories,
 * and each category carries a separate band collection view. Moving the current category swaps
 * RadioBandItems to that category's band view and raises the change events. SetRadioStandard and
 * SetRadioBand move the current items to matching enum values, and Apply runs the current category
 * and band items. Initialize must run before any Set call, and ApplyRadioBandAction must be
 * assigned before Initialize because each band item copies the delegate when it is created.
 */
using Agilent.SA.Types;
using Agilent.SA.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    public class InternalSourceFrequencyRadioSetupViewModel
    {
        /// <summary>
        /// Get a CollectionView of item that exists in list of radio standard category
        /// </summary>
        public ICollectionView RadioStandardCategoryItems { get; private set; }

        /// <summary>
        /// Get a CollectionView of item that exists in list of each each category band type
        /// </summary>
        public ICollectionView RadioBandItems { get; private set; }

        /// <summary>
        /// Raised by SelectCategory with this view model as sender. A category change also raises
        /// SelectedRadioBandChanged when the new band view has a current item, so listeners see the
        /// band event followed by the category event.
        /// </summary>
        public EventHandler SelectedRadioStandardCategoryChanged;

        public EventHandler SelectedRadioBandChanged;

        /// <summary>
        /// Set an action that would be invoke when to Apply of radio standard
        /// </summary>
        public Action<ListSequencerRadioStandard> ApplyRadioStandardAction { get; set; }

        /// <summary>
        /// Set an action that would be invoke when to Apply of radio band
        /// </summary>
        public Action<ListSequencerRadioBand> ApplyRadioBandAction { get; set; }

        /// <summary>
        /// Raise SelectedRadioStandardCategoryChanged event
        /// </summary>
        private void OnSelectedRadioStandardCategoryChanged()
        {
            InvokeEventHandler(SelectedRadioStandardCategoryChanged);
        }

        /// <summary>
        /// Raise SelectedRadioBandChanged event
        /// </summary>
        private void OnSelectedRadioBandChanged()
        {
            InvokeEventHandler(SelectedRadioBandChanged);
        }

        /// <summary>
        /// Raise a specific event
        /// </summary>
        /// <param name="handler"></param>
        private void InvokeEventHandler(EventHandler handler)
        {
            // With no subscribers the delegate is null and raising the event does nothing;
            // otherwise every subscriber gets this instance and EventArgs.Empty.
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Initialize View
        /// </summary>
        public void Initialize()
        {
            // The argument order sets the order of the categories in the view. Each category is
            // built with its own band view, so the current band is remembered per category when
            // the user switches back and forth.
            RadioStandardCategoryItems = CreateRadioStandardCollectionView(
                //0. None
                CreateNoneRadioStandardCategory(),

                //1. Gsm/EDGE
                CreateGsmRadioStandardCategory(),

                //2. C2K
                CreateC2KRadioStandardCategory(),

                //3. WCDMA
                CreateWcdmaRadioStandardCategory(),

                //4. LTE FDD
                CreateLteRadioStandardCategory(),

                //5. LTE TDD 
                CreateLtetddRadioStandardCategory(),

                //6. TDSCDMA
                CreateTdscdmaRadioStandardCategory());

            // The handler is attached only after the view is built, so only later moves of the
            // current item reach SelectCategory. When the current item moves off the list,
            // CurrentItem is null and SelectCategory returns without changing RadioBandItems.
            RadioStandardCategoryItems.CurrentChanged += (sender, e) =>
            {
                SelectCategory(((ICollectionView)sender).CurrentItem as SourceRadioStandardCategoryItem);
            };
        }

        private SourceRadioStandardCategoryItem CreateNoneRadioStandardCategory()
        {
            // The None category still gets a one-item band view holding the None band, so every
            // category has a non-empty band list to show.
            return CreateCategoryItem(
                () => EnumUtils.GetGuiName(ListSequencerRadioStandard.None),
                ListSequencerRadioStandard.None,
                CreateCollectionView(
                    CreateRadioBandItem(null, ListSequencerRadioBand.None)));
        }

        private SourceRadioStandardCategoryItem CreateGsmRadioStandardCategory()
        {
            return CreateCategoryItem(
                () => EnumUtils.GetGuiName(ListSequencerRadioStandard.GsmEdge),
                ListSequencerRadioStandard.GsmEdge,
                CreateCollectionView(
                    CreateRadioBandItem(null, ListSequencerRadioBand.GsmEdgeGsm450),
                    CreateRadioBandItem(null, ListSequencerRadioBand.GsmEdgeGsm480),
                    CreateRadioBandItem(null, ListSequencerRadioBand.GsmEdgeGsm750),
                    CreateRadioBandItem(null, ListSequencerRadioBand.GsmEdgeGsm850),
                    CreateRadioBandItem(null, ListSequencerRadioBand.GsmEdgeGsm900),
                    CreateRadioBandItem(null, ListSequencerRadioBand.GsmEdgeGsm1800),
                    CreateRadioBandItem(null, ListSequencerRadioBand.GsmEdgeGsm1900),
                    CreateRadioBandItem(null, ListSequencerRadioBand.GsmEdgeGsm900E),
                    CreateRadioBandItem(null, ListSequencerRadioBand.GsmEdgeGsm850E),
                    CreateRadioBandItem(null, ListSequencerRadioBand.GsmEdgeGsm1800E)));
        }

        private SourceRadioStandardCategoryItem CreateC2KRadioStandardCategory()
        {
            // Bands are listed in the order written here, not sorted by value; for example,
            // Mhz1800 and Mhz850 come after Mhz4800.
            return CreateCategoryItem(
                () => EnumUtils.GetGuiName(ListSequencerRadioStandard.CdmaCdma2000),
                ListSequencerRadioStandard.CdmaCdma2000,
                CreateCollectionView(
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz400),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz800),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz1700),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz1900),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz2100),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz2300),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz2500),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz2700),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz3300),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz3700),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz4200),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz4300),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz4800),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz1800),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz850),
                    CreateRadioBandItem(null, ListSequencerRadioBand.CdmaCdma2000Mhz1900_2nd)));
        }

        private SourceRadioStandardCategoryItem CreateWcdmaRadioStandardCategory()
        {
            // Only the bands listed here can be chosen through SetRadioBand; a value such as
            // WcdmaHspaBand15, which is not listed, matches no item and leaves the selection
            // unchanged.
            return CreateCategoryItem(
                () => EnumUtils.GetGuiName(ListSequencerRadioStandard.WcdmaHspa),
                ListSequencerRadioStandard.WcdmaHspa,
                CreateCollectionView(
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand1),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand2),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand3),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand4),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand5),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand6),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand7),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand8),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand9),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand10),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand11),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand12),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand13),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand14),
                    CreateRadioBandItem(null, ListSequencerRadioBand.WcdmaHspaBand19)));
        }

        private SourceRadioStandardCategoryItem CreateLteRadioStandardCategory()
        {
            return CreateCategoryItem(
                () => EnumUtils.GetGuiName(ListSequencerRadioStandard.LteFdd),
                ListSequencerRadioStandard.LteFdd,
                CreateCollectionView(
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand1),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand2),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand3),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand4),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand5),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand6),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand7),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand8),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand9),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand10),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand11),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand12),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand13),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand14),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand15),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand16),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand17),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand18),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand19),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand20),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand21),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand22),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand23),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand24),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand25),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand26),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand27),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand28),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand29),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand30),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand31),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand32),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand33),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteFddBand34)));
        }

        private SourceRadioStandardCategoryItem CreateLtetddRadioStandardCategory()
        {
            // LteTddBand33 and LteFddBand33 are different enum members in different band views, so
            // SetRadioBand matches only the one in the currently selected category.
            return CreateCategoryItem(
                () => EnumUtils.GetGuiName(ListSequencerRadioStandard.LteTdd),
                ListSequencerRadioStandard.LteTdd,
                CreateCollectionView(
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand33),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand34),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand35),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand36),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand37),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand38),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand39),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand40),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand41),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand42),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand43),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand44),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand45),
                    CreateRadioBandItem(null, ListSequencerRadioBand.LteTddBand46)));
        }

        private SourceRadioStandardCategoryItem CreateTdscdmaRadioStandardCategory()
        {
            return CreateCategoryItem(
                () => EnumUtils.GetGuiName(ListSequencerRadioStandard.TdScdma),
                ListSequencerRadioStandard.TdScdma,
                CreateCollectionView(
                    CreateRadioBandItem(null, ListSequencerRadioBand.TdScdmaA),
                    CreateRadioBandItem(null, ListSequencerRadioBand.TdScdmaB),
                    CreateRadioBandItem(null, ListSequencerRadioBand.TdScdmaC),
                    CreateRadioBandItem(null, ListSequencerRadioBand.TdScdmaD),
                    CreateRadioBandItem(null, ListSequencerRadioBand.TdScdmaE),
                    CreateRadioBandItem(null, ListSequencerRadioBand.TdScdmaF)));
        }

        private SourceRadioStandardCategoryItem CreateCategoryItem(Func<string> displayNameFunc, ListSequencerRadioStandard value, ICollectionView radioBandItems)
        {
            // Every band view gets this handler, but it acts only when the sender is the band view
            // of the category that is current now. Moves in the band views of other categories are
            // therefore ignored.
            radioBandItems.CurrentChanged += (sender, e) =>
            {
                // The property is read when the event fires, not when the handler is attached. At
                // that point in Initialize it is still unassigned, because the categories are
                // built before the outer view exists.
                SourceRadioStandardCategoryItem item = RadioStandardCategoryItems.CurrentItem as SourceRadioStandardCategoryItem;
                if (sender == item.RadioBandItems)
                {
                    SelectRadioBand(((ICollectionView)sender).CurrentItem as SourceRadioBandCatelogItem);
                }
            };

            // ApplyAction wraps ApplyRadioStandardAction in a lambda, so the action assigned at
            // apply time is the one used, and an unassigned action makes the call do nothing.
            return new SourceRadioStandardCategoryItem()
            {
                DisplayNameFunc = displayNameFunc,
                ApplyAction = v => ApplyRadioStandardAction?.Invoke(v),
                Value = value,
                RadioBandItems = radioBandItems
            };
        }

        private SourceRadioBandCatelogItem CreateRadioBandItem(Func<string> displayNameFunc, ListSequencerRadioBand value)
        {
            // A null display function falls back to the enum's GUI name, and the same function is
            // passed on as the annotation name, so both texts match.
            displayNameFunc = displayNameFunc ?? (() => EnumUtils.GetGuiName(value));

            return CreateRadioBandItem(displayNameFunc, displayNameFunc, value);
        }

        /// <summary>
        /// Called directly, a null annotNameFunc stays null; only the display function gets the
        /// enum-name fallback.
        /// </summary>
        private SourceRadioBandCatelogItem CreateRadioBandItem(Func<string> displayNameFunc, Func<string> annotNameFunc, ListSequencerRadioBand value)
        {
            displayNameFunc = displayNameFunc ?? (() => EnumUtils.GetGuiName(value));

            return new SourceRadioBandCatelogItem()
            {
                DisplayNameFunc = displayNameFunc,
                AnnotNameFunc = annotNameFunc,
                ApplyAction = ApplyRadioBandAction,
                Value = value
            };
        }

        /// <summary>
        /// Wraps the categories in an observable collection behind a new CollectionViewSource and
        /// returns that source's view, which is what the bound controls use.
        /// </summary>
        private ICollectionView CreateRadioStandardCollectionView(params SourceRadioStandardCategoryItem[] items)
        {
            ObservableCollectionEx<SourceRadioStandardCategoryItem> itemsList = new ObservableCollectionEx<SourceRadioStandardCategoryItem>();
            itemsList.AddRange(items);

            CollectionViewSource viewSource = new CollectionViewSource() { Source = itemsList };
            // Every CollectionViewSource created here and in CreateCollectionView is kept in
            // _viewSources for the lifetime of this view model.
            _viewSources.Add(viewSource);

            return viewSource.View;
        }

        /// <summary>
        /// Each call builds a separate collection and view source, so every category owns its own
        /// band view and its own current band.
        /// </summary>
        private ICollectionView CreateCollectionView(params SourceRadioBandCatelogItem[] catelogItems)
        {
            ObservableCollectionEx<SourceRadioBandCatelogItem> itemsList = new ObservableCollectionEx<SourceRadioBandCatelogItem>();
            itemsList.AddRange(catelogItems);

            CollectionViewSource viewSource = new CollectionViewSource() { Source = itemsList };
            _viewSources.Add(viewSource);

            return viewSource.View;
        }

        /// <summary>
        /// Selects the category whose Value equals the argument. It searches the whole category
        /// view, so it needs Initialize to have run.
        /// </summary>
        public void SetRadioStandard(ListSequencerRadioStandard value)
        {
            SelectItems(value);
        }

        /// <summary>
        /// Searches only the band view of the category that is current now, so callers set the
        /// standard first. For example, SetRadioStandard(LteFdd) followed by
        /// SetRadioBand(LteFddBand7) works, while the reverse order looks for the band in the
        /// previous category's list.
        /// </summary>
        public void SetRadioBand(ListSequencerRadioBand value)
        {
            SelectItems(value);
        }

        /// <summary>
        /// This is the single place that replaces RadioBandItems, so the property stays null until
        /// some category has been selected.
        /// </summary>
        private void SelectCategory(SourceRadioStandardCategoryItem category)
        {
            //category가 선택되지 않으면 면 별도 초기화 할 필요 없음
            if (category == null) return;

            // After the swap, the new view's own current band is reported through SelectRadioBand
            // before the category event is raised.
            RadioBandItems = category.RadioBandItems;
            SelectRadioBand(RadioBandItems.CurrentItem as SourceRadioBandCatelogItem);

            OnSelectedRadioStandardCategoryChanged();
        }

        /// <summary>
        /// Only raises the band event. The selected band is read back from
        /// RadioBandItems.CurrentItem, not stored here.
        /// </summary>
        private void SelectRadioBand(SourceRadioBandCatelogItem standard)
        {
            //standar가 선택되지 않으면 별도 초기화 할 필요 없음
            if (standard == null) return;

            OnSelectedRadioBandChanged();
        }

        /// <summary>
        /// Both reads use null-conditional access, so calling this before Initialize, or with no
        /// category selected, simply skips that part. The standard is applied before the band.
        /// </summary>
        public void Apply()
        {
            SourceRadioStandardItem standard = RadioStandardCategoryItems?.CurrentItem as SourceRadioStandardItem;
            SourceRadioBandItem standardBand = RadioBandItems?.CurrentItem as SourceRadioBandItem;

            if (standard != null)
            {
                standard.Apply();
            }

            if(standardBand != null)
            {
                standardBand.Apply();
            }
        }

        /// <summary>
        /// Pairs a standard entry with the band view that becomes RadioBandItems when it is
        /// selected.
        /// </summary>
        private class SourceRadioStandardCategoryItem : SourceRadioStandardItem
        {
            /// <summary>
            /// Get a list of RadioStandardItem
            /// </summary>
            public ICollectionView RadioBandItems { get; set; }
        }

        /// <summary>
        /// Adds no members; this private type is what the OfType filter in SelectItems for bands
        /// matches.
        /// </summary>
        private class SourceRadioBandCatelogItem : SourceRadioBandItem
        {
        }

        /// <summary>
        /// Category values are distinct, so at most one category matches, and an unknown value
        /// leaves the selection as it was.
        /// </summary>
        private void SelectItems(ListSequencerRadioStandard standard)
        {
            foreach (var category in RadioStandardCategoryItems.OfType<SourceRadioStandardCategoryItem>())
            {
                if (category.Value == standard)
                {
                    RadioStandardCategoryItems.MoveCurrentTo(category);
                    // The direct call refreshes RadioBandItems and raises the events even when
                    // MoveCurrentTo raises no CurrentChanged. When the move does raise it, the
                    // Initialize handler has already done the same, so the events can reach
                    // listeners twice.
                    SelectCategory(category);
                }
            }
        }

        private void SelectItems(ListSequencerRadioBand band)
        {
            // The search covers only the current category's band view; a band from another
            // standard is not found, and nothing changes.
            foreach (var bandItem in RadioBandItems.OfType<SourceRadioBandCatelogItem>())
            {
                if (bandItem.Value == band)
                {
                    RadioBandItems.MoveCurrentTo(bandItem);
                    // As with categories, the band event can fire both from the band view's
                    // CurrentChanged handler and from this direct call.
                    SelectRadioBand(bandItem);
                }
            }
        }

        /// <summary>
        /// Holds the view sources for the category view and for every band view; the code here only
        /// adds to the list and never reads it.
        /// </summary>
        private List<CollectionViewSource> _viewSources = new List<CollectionViewSource>();
    }
}
