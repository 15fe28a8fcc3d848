/*
 * Builds the data behind a radio-standard preset dialog as three levels of collection views:
 * categories, the standards in each category, and up to two sub-lists per standard (device type,
 * bandwidth, band class, packet type or WLAN variant). The sub-lists are exposed as CustomItems1
 * and CustomItems2. Current-item changes flow upward: moving the category view calls
 * SelectCategory, and moving a standard view calls SelectStandard. Both of these republish the
 * public views and raise change events. The instrument-side Set methods move the views to match a
 * given value, SetNonStandardMeasurementsEnabled filters out unsupported standards, and Apply
 * sends the selection back through the Apply*Action delegates. Assign those delegates before
 * Initialize, because each item copies the delegate value when it is created, and call Initialize
 * before any Set method.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;

namespace Xsa.Presentation
{
    /// <summary>
    /// Exposes four collection views whose identity changes as the selection moves, so consumers
    /// should read them again after SelectedCategoryChanged or SelectedStandardChanged.
    /// </summary>
    public class RadioStandardPresetsDialogViewModel
    {
        /// <summary>
        /// Raised by SelectCategory after StandardItems has been swapped; SelectedStandardChanged
        /// for that category's current standard fires just before it.
        /// </summary>
        public System.EventHandler SelectedCategoryChanged;
        /// <summary>
        /// Raised by SelectStandard after CustomItems1 and CustomItems2 have been copied from the
        /// selected standard, and again when the WLAN variant changes while WLAN is the current
        /// standard.
        /// </summary>
        public System.EventHandler SelectedStandardChanged;

        /// <summary>
        /// One device list shared by TETRA and the cellular standards, so a device chosen under one
        /// of them is also current under the others.
        /// </summary>
        ICollectionView _radioDeviceItems;
        /// <summary>
        /// Kept in fields so SetIS97D98DBandClass and SetBluetoothPacketType can select into these
        /// lists directly.
        /// </summary>
        ICollectionView _is97D98DBandClassItems;
        ICollectionView _bluetoothPacketTypeItems;
        /// <summary>
        /// WLAN 802.11n and 802.11ac bandwidth lists, swapped into the WLAN standard's CustomItems2
        /// by its variant handler and filtered directly by SetStandardVisibility.
        /// </summary>
        ICollectionView _wlan11NBWItems;
        ICollectionView _wlan11ACBWItems;
        /// <summary>
        /// Stored as given and enumerated again on every IsEnabledStandard check; it is read only
        /// when visibility filtering runs.
        /// </summary>
        IEnumerable<RadioStandard> _unsupportedStandards;
        /// <summary>
        /// Holds every CollectionViewSource made by CreateCollectionView for as long as the view
        /// model lives.
        /// </summary>
        List<CollectionViewSource> _viewSources = new List<CollectionViewSource>();

        /// <summary>
        /// Assigned in Initialize and null before it.
        /// </summary>
        public ICollectionView CategoryItems { get; private set; }
        /// <summary>
        /// The current category's standard view, null until SelectCategory first runs.
        /// </summary>
        public ICollectionView StandardItems { get; private set; }
        /// <summary>
        /// Mirror the selected standard's sub-lists; either is null when that standard has none.
        /// </summary>
        public ICollectionView CustomItems1 { get; private set; }
        public ICollectionView CustomItems2 { get; private set; }

        /// <summary>
        /// Action to apply a selected RadioStandard
        /// </summary>
        public System.Action<RadioStandard> ApplyRadioStandardAction { get; set; }

        /// <summary>
        /// Action to apply a selected RadioDevice type
        /// </summary>
        public System.Action<RadioDevice> ApplyRadioDeviceAction { get; set; }

        /// <summary>
        /// Action to apply a selected CDMA2000 band class
        /// </summary>
        public System.Action<Is97d98dBandClass> ApplyIS97D98DBandClassAction { get; set; }

        /// <summary>
        /// Action to apply a selected Bluetooth packet type
        /// </summary>
        public System.Action<BluetoothPacketType> ApplyBluetoothPacketTypeAction { get; set; }

        public RadioStandardPresetsDialogViewModel(IEnumerable<RadioStandard> unsupportedStandards)
        {
            _unsupportedStandards = unsupportedStandards;
        }

        /// <summary>
        /// Builds the device list first because the general and cellular standards take
        /// _radioDeviceItems while they are created. The CurrentChanged hook is attached only after
        /// the view exists, so no category is announced here and StandardItems stays null until the
        /// current category moves or SelectItems runs.
        /// </summary>
        public void Initialize()
        {
            InitializeRadioDeviceItems();

            var categories = new[]
            {
                CreateGeneralCategory(),
                CreateVideoCategory(),
                CreateCellularCategory(),
                CreateWirelessCategory()
            };

            CategoryItems = CreateCollectionView(categories);
            CategoryItems.CurrentChanged += (sender, e) =>
            {
                SelectCategory((CategoryItem)((ICollectionView)sender).CurrentItem);
            };
        }

        #region General
        /// <summary>
        /// Both entries keep ApplyRadioDeviceAction as it is at this moment, so a delegate assigned
        /// after Initialize never reaches them.
        /// </summary>
        void InitializeRadioDeviceItems()
        {
            _radioDeviceItems = CreateCollectionView(
                CreateItem(SoftpanelResources.Methods.BTS, ApplyRadioDeviceAction, RadioDevice.Base),
                CreateItem(SoftpanelResources.Methods.MS, ApplyRadioDeviceAction, RadioDevice.Mobile)
            );
        }

        CategoryItem CreateGeneralCategory()
        {
            return CreateCategoryItem(SoftpanelResources.Methods.General,
                CreateCollectionView(
                    CreateNoneStandard(),
                    CreateTetraStandard(),
                    CreateFccPart15Standard())
                );
        }

        /// <summary>
        /// With a single value and no display function, the name comes from SetDisplayNameFuncAuto;
        /// this entry has no sub-lists.
        /// </summary>
        StandardItem CreateNoneStandard()
        {
            return CreateStandardItem(null, null, null, RadioStandard.None);
        }

        StandardItem CreateTetraStandard()
        {
            return CreateStandardItem(null, _radioDeviceItems, null, RadioStandard.TETRA);
        }

        StandardItem CreateFccPart15Standard()
        {
            // Only the annotation is fixed text; the display name falls back to the GUI name of
            // FCC15.
            return CreateStandardItem(null, () => "FCC 15", null, (ICollectionView)null, RadioStandard.FCC15);
        }
        #endregion

        #region Video
        CategoryItem CreateVideoCategory()
        {
            return CreateCategoryItem(SoftpanelResources.Methods.Video1,
                CreateCollectionView(
                    CreateDvbtStandard(),
                    CreateSdmbStandard())
                );
        }

        /// <summary>
        /// The root carries all three widths, so its own Apply does nothing because Item.Apply
        /// needs exactly one value. The width chosen in CustomItems1 applies the standard, e.g.
        /// picking the 7 MHz entry sends DVBT_7MHz.
        /// </summary>
        StandardItem CreateDvbtStandard()
        {
            var dvbtWidthItems = CreateCollectionView(
                CreateItem(() => EnumUtils.GetGuiName(RadioStandard.DVBT_8MHz), ApplyRadioStandardAction, RadioStandard.DVBT_8MHz),
                CreateItem(() => EnumUtils.GetGuiName(RadioStandard.DVBT_7MHz), ApplyRadioStandardAction, RadioStandard.DVBT_7MHz),
                CreateItem(() => EnumUtils.GetGuiName(RadioStandard.DVBT_6MHz), ApplyRadioStandardAction, RadioStandard.DVBT_6MHz)
                );

            return CreateStandardItem(SoftpanelResources.Methods.DvbT, () => "DVBT", dvbtWidthItems, (ICollectionView)null, RadioStandard.DVBT_8MHz, RadioStandard.DVBT_7MHz, RadioStandard.DVBT_6MHz);
        }

        StandardItem CreateSdmbStandard()
        {
            return CreateStandardItem(null, () => "S-DMB", null, (ICollectionView)null, RadioStandard.S_DMB_1_54M_MODE);
        }
        #endregion

        #region Cellular
        CategoryItem CreateCellularCategory()
        {
            return CreateCategoryItem(SoftpanelResources.Methods.Cellular,
                CreateCollectionView(
                    CreateWcdmaStandard(),
                    CreateGsmEdgeStandard(),
                    CreateLteStandard(),
                    CreateCdma2000Standard(),
                    CreateIS95AStandard(),
                    CreateJstd008Standard(),
                    CreateIS97D98DStandard(),
                    CreateNadcStandard(),
                    CreatePdcStandard())
                );
        }

        StandardItem CreateWcdmaStandard()
        {
            return CreateStandardItem(SoftpanelResources.Methods.ThreeGppWCDMA, () => "WCDMA", _radioDeviceItems, (ICollectionView)null, RadioStandard.WCDMA);
        }

        StandardItem CreateGsmEdgeStandard()
        {
            return CreateStandardItem(null, _radioDeviceItems, null, RadioStandard.GSM);
        }

        StandardItem CreateLteStandard()
        {
            var customItems2 = CreateCollectionView(
                CreateItem(() => EnumUtils.GetPanelViewShortLabel(LteBWType.LTE_1_4_MHz), () => "1.4M", ApplyRadioStandardAction, RadioStandard.LTE_1_4_MHz),
                CreateItem(() => EnumUtils.GetPanelViewShortLabel(LteBWType.LTE_3_MHz), () => "3M", ApplyRadioStandardAction, RadioStandard.LTE_3_MHz),
                CreateItem(() => EnumUtils.GetPanelViewShortLabel(LteBWType.LTE_5_MHz), () => "5M", ApplyRadioStandardAction, RadioStandard.LTE_5_MHz),
                CreateItem(() => EnumUtils.GetPanelViewShortLabel(LteBWType.LTE_10_MHz), () => "10M", ApplyRadioStandardAction, RadioStandard.LTE_10_MHz),
                CreateItem(() => EnumUtils.GetPanelViewShortLabel(LteBWType.LTE_15_MHz), () => "15M", ApplyRadioStandardAction, RadioStandard.LTE_15_MHz),
                CreateItem(() => EnumUtils.GetPanelViewShortLabel(LteBWType.LTE_20_MHz), () => "20M", ApplyRadioStandardAction, RadioStandard.LTE_20_MHz)
                );

            // The root's values are read back from each bandwidth entry's first value, giving the
            // six LTE standards in list order, so SelectItems finds LTE for any bandwidth. The
            // device list is CustomItems1 and bandwidth is CustomItems2, so Apply sends the device
            // before e.g. LTE_10_MHz.
            return CreateStandardItem(SoftpanelResources.Methods.ThreeGppLTE, () => "LTE", _radioDeviceItems, customItems2,
                customItems2.OfType<Item<RadioStandard>>().Select(item => item.Values[0]).ToArray());
        }

        StandardItem CreateCdma2000Standard()
        {
            return CreateStandardItem(null, () => "cdma2000", _radioDeviceItems, (ICollectionView)null, RadioStandard.CDMA2000);
        }

        StandardItem CreateIS95AStandard()
        {
            return CreateStandardItem(null, _radioDeviceItems, null, RadioStandard.IS_95);
        }

        StandardItem CreateJstd008Standard()
        {
            return CreateStandardItem(null, _radioDeviceItems, null, RadioStandard.J_STD_008);
        }

        StandardItem CreateIS97D98DStandard()
        {
            // Band classes sit in CustomItems2 beside the shared device list in CustomItems1.
            _is97D98DBandClassItems = CreateCollectionView(
                CreateItem(() => EnumUtils.GetPanelViewLongLabel(Is97d98dBandClass.Class_0), () => "Class 0", ApplyIS97D98DBandClassAction, Is97d98dBandClass.Class_0),
                CreateItem(() => EnumUtils.GetPanelViewLongLabel(Is97d98dBandClass.Class_1), () => "Class 1", ApplyIS97D98DBandClassAction, Is97d98dBandClass.Class_1)
                );

            return CreateStandardItem(null, _radioDeviceItems, _is97D98DBandClassItems, RadioStandard.IS_97_98_D);
        }

        StandardItem CreateNadcStandard()
        {
            return CreateStandardItem(null, _radioDeviceItems, null, RadioStandard.NADC);
        }

        StandardItem CreatePdcStandard()
        {
            return CreateStandardItem(null, _radioDeviceItems, null, RadioStandard.PDC);
        }
        #endregion

        #region Wireless
        CategoryItem CreateWirelessCategory()
        {
            return CreateCategoryItem(SoftpanelResources.Methods.Wireless,
                CreateCollectionView(
                    CreateWlanStandard(),
                    CreateBluetoothStandard(),
                    CreateUwbIndoorStandard())
                );
        }

        StandardItem CreateWlanStandard()
        {
            // Lists all eleven variants so that SelectItems matches WLAN for any of them and
            // IsEnabledStandard hides it only when all eleven are unsupported; with several values
            // this root applies nothing itself.
            var wlanStandard = CreateStandardItem(SoftpanelResources.Methods.WLAN, () => String.Empty, null, (ICollectionView)null,
                RadioStandard.Wlan_802_11a, RadioStandard.Wlan_802_11b, RadioStandard.Wlan_802_11g, RadioStandard.Wlan_802_11n_20MHZ, RadioStandard.Wlan_802_11n_40MHZ,
                RadioStandard.Wlan_802_11ac_20MHZ, RadioStandard.Wlan_802_11ac_40MHZ, RadioStandard.Wlan_802_11ac_80MHZ, RadioStandard.Wlan_802_11ac_160MHZ,
                RadioStandard.Wlan_802_11ad, RadioStandard.Hiperlan2);

            // The 802.11n and 802.11ac entries carry no action and several values, so they apply
            // nothing; the bandwidth entry shown in CustomItems2 applies the concrete standard
            // instead.
            var wlanStandardItems = CreateCollectionView(
                CreateItem(SoftpanelResources.Methods.Wlan_802_11a, ApplyRadioStandardAction, RadioStandard.Wlan_802_11a),
                CreateItem(SoftpanelResources.Methods.Wlan_802_11b, ApplyRadioStandardAction, RadioStandard.Wlan_802_11b),
                CreateItem(SoftpanelResources.Methods.Wlan_802_11g, ApplyRadioStandardAction, RadioStandard.Wlan_802_11g),
                CreateItem(SoftpanelResources.Methods.Wlan_802_11n, (System.Action<RadioStandard>)null, RadioStandard.Wlan_802_11n_20MHZ, RadioStandard.Wlan_802_11n_40MHZ),
                CreateItem(SoftpanelResources.Methods.Wlan_802_11ac, (System.Action<RadioStandard>)null, RadioStandard.Wlan_802_11ac_20MHZ, RadioStandard.Wlan_802_11ac_40MHZ,
                    RadioStandard.Wlan_802_11ac_80MHZ, RadioStandard.Wlan_802_11ac_160MHZ),
                CreateItem(SoftpanelResources.Methods.Wlan_802_11ad, ApplyRadioStandardAction, RadioStandard.Wlan_802_11ad),
                CreateItem(SoftpanelResources.Methods.Wlan_HiperLan, ApplyRadioStandardAction, RadioStandard.Hiperlan2)
            );

            _wlan11NBWItems = CreateCollectionView(
                CreateItem(SoftpanelResources.Methods.Wlan_802_11_B20M, () => "20M", ApplyRadioStandardAction, RadioStandard.Wlan_802_11n_20MHZ),
                CreateItem(SoftpanelResources.Methods.Wlan_802_11_B40M, () => "40M", ApplyRadioStandardAction, RadioStandard.Wlan_802_11n_40MHZ)
                );

            _wlan11ACBWItems = CreateCollectionView(
                CreateItem(SoftpanelResources.Methods.Wlan_802_11_B20M, () => "20M", ApplyRadioStandardAction, RadioStandard.Wlan_802_11ac_20MHZ),
                CreateItem(SoftpanelResources.Methods.Wlan_802_11_B40M, () => "40M", ApplyRadioStandardAction, RadioStandard.Wlan_802_11ac_40MHZ),
                CreateItem(SoftpanelResources.Methods.Wlan_802_11_B80M, () => "80M", ApplyRadioStandardAction, RadioStandard.Wlan_802_11ac_80MHZ),
                CreateItem(SoftpanelResources.Methods.Wlan_802_11_B160M, () => "160M", ApplyRadioStandardAction, RadioStandard.Wlan_802_11ac_160MHZ)
                );


            // Picks the bandwidth list from the first value of the chosen variant: the 802.11n
            // entry (first value 11n 20 MHz) gets the 11n list, the 802.11ac entry gets the 11ac
            // list, and the single-value variants get none.
            wlanStandardItems.CurrentChanged += (sender, e) =>
            {
                Item<RadioStandard> currentItem = (Item<RadioStandard>)wlanStandardItems.CurrentItem;
                switch (currentItem.Values[0])
                {
                    case RadioStandard.Wlan_802_11n_20MHZ:
                    case RadioStandard.Wlan_802_11n_40MHZ:
                        wlanStandard.CustomItems2 = _wlan11NBWItems;
                        break;

                    case RadioStandard.Wlan_802_11ac_20MHZ:
                    case RadioStandard.Wlan_802_11ac_40MHZ:
                    case RadioStandard.Wlan_802_11ac_80MHZ:
                    case RadioStandard.Wlan_802_11ac_160MHZ:
                        wlanStandard.CustomItems2 = _wlan11ACBWItems;
                        break;

                    default:
                        wlanStandard.CustomItems2 = null;
                        break;
                }

                // Republishes only while WLAN is the current standard, so the public CustomItems2
                // and SelectedStandardChanged follow the swap; otherwise the new list is picked up
                // when WLAN is next selected.
                if (StandardItems != null && StandardItems.CurrentItem == wlanStandard)
                {
                    SelectStandard(wlanStandard);
                }
            };
            // CustomItems2 of the WLAN root stays null until the variant handler first runs.
            wlanStandard.CustomItems1 = wlanStandardItems;

            return wlanStandard;
        }

        StandardItem CreateBluetoothStandard()
        {
            // Packet types go in CustomItems1, and Bluetooth has no device list.
            _bluetoothPacketTypeItems = CreateCollectionView(
                CreateItem(() => EnumUtils.GetGuiName(BluetoothPacketType.DH1), ApplyBluetoothPacketTypeAction, BluetoothPacketType.DH1),
                CreateItem(() => EnumUtils.GetGuiName(BluetoothPacketType.DH3), ApplyBluetoothPacketTypeAction, BluetoothPacketType.DH3),
                CreateItem(() => EnumUtils.GetGuiName(BluetoothPacketType.DH5), ApplyBluetoothPacketTypeAction, BluetoothPacketType.DH5)
                );

            return CreateStandardItem(null, _bluetoothPacketTypeItems, null, RadioStandard.Bluetooth);
        }

        StandardItem CreateUwbIndoorStandard()
        {
            return CreateStandardItem(null, () => "UWB", null, (ICollectionView)null, RadioStandard.UWBindoor);
        }
        #endregion

        CategoryItem CreateCategoryItem(Func<string> displayNameFunc, ICollectionView standardItems)
        {
            // Reads CategoryItems at event time and ignores moves in the standard views of
            // categories that are not current. SelectItems moves a category's standard view before
            // that category becomes current, and its explicit SelectCategory call covers that
            // case.
            standardItems.CurrentChanged += (sender, e) =>
            {
                CategoryItem category = (CategoryItem)CategoryItems.CurrentItem;
                if (sender == category.StandardItems)
                {
                    SelectStandard((StandardItem)((ICollectionView)sender).CurrentItem);
                }
            };

            return new CategoryItem
            {
                DisplayNameFunc = displayNameFunc,
                StandardItems = standardItems
            };
        }

        /// <summary>
        /// Reuses the display function as the annotation.
        /// </summary>
        Item<T> CreateItem<T>(Func<string> displayNameFunc, System.Action<T> applyAction, params T[] values)
        {
            return CreateItem(displayNameFunc, displayNameFunc, applyAction, values);
        }

        Item<T> CreateItem<T>(Func<string> displayNameFunc, Func<string> annotNameFunc, System.Action<T> applyAction, params T[] values)
        {
            return new Item<T>
            {
                DisplayNameFunc = displayNameFunc,
                AnnotNameFunc = annotNameFunc,
                ApplyAction = applyAction,
                Values = values
            };
        }

        /// <summary>
        /// Resolves the automatic display name first and passes that same function as the
        /// annotation, so a single-value standard shows its GUI name in both places.
        /// </summary>
        StandardItem CreateStandardItem(Func<string> displayNameFunc, ICollectionView customItems1, ICollectionView customItems2, params RadioStandard[] values)
        {
            if (displayNameFunc == null)
            {
                displayNameFunc = SetDisplayNameFuncAuto(values);
            }
            return CreateStandardItem(displayNameFunc, displayNameFunc, customItems1, customItems2, values);
        }

        /// <summary>
        /// Keeps the annotation as passed, so FCC15 displays its GUI name but annotates as "FCC
        /// 15". Every root takes ApplyRadioStandardAction as it is at creation time.
        /// </summary>
        StandardItem CreateStandardItem(Func<string> displayNameFunc, Func<string> annotNameFunc, ICollectionView customItems1, ICollectionView customItems2, params RadioStandard[] values)
        {
            if (displayNameFunc == null)
            {
                displayNameFunc = SetDisplayNameFuncAuto(values);
            }
            return new StandardItem
            {
                DisplayNameFunc = displayNameFunc,
                AnnotNameFunc = annotNameFunc,
                ApplyAction = ApplyRadioStandardAction,
                Values = values,
                CustomItems1 = customItems1,
                CustomItems2 = customItems2
            };
        }

        /// <summary>
        /// Only exactly one value yields a name; a null array, or an array with zero or several
        /// values, returns null.
        /// </summary>
        Func<string> SetDisplayNameFuncAuto(RadioStandard[] values)
        {
            Func<string> displayNameFunc = null;
            if (values != null)
            {
                if (values.Length == 1)
                {
                    displayNameFunc = () => EnumUtils.GetGuiName(values[0]);
                }
            }
            return displayNameFunc;
        }

        /// <summary>
        /// Each call makes its own collection and source, so every list keeps its own current item
        /// and filter; the view is returned rather than the collection.
        /// </summary>
        ICollectionView CreateCollectionView(params RadioStandardPresetItem[] items)
        {
            ObservableCollectionEx<RadioStandardPresetItem> list = new ObservableCollectionEx<RadioStandardPresetItem>();
            list.AddRange(items);

            var viewSource = new CollectionViewSource { Source = list };
            _viewSources.Add(viewSource);

            return viewSource.View;
        }

        #region Instrument

        /// <summary>
        /// Selects the category, standard and sub-list entries that contain the value.
        /// </summary>
        public void SetRadioStandard(RadioStandard value)
        {
            SelectItems(value);
        }

        public void SetRadioDevice(RadioDevice value)
        {
            // Moves the shared device list, which changes the device shown under every standard
            // that uses it.
            SelectItem(_radioDeviceItems, value);
        }

        public void SetIS97D98DBandClass(Is97d98dBandClass value)
        {
            SelectItem(_is97D98DBandClassItems, value);
        }

        public void SetBluetoothPacketType(BluetoothPacketType value)
        {
            SelectItem(_bluetoothPacketTypeItems, value);
        }

        /// <summary>
        /// Enabled shows all standards; any other value hides those made only of unsupported
        /// standards.
        /// </summary>
        public void SetNonStandardMeasurementsEnabled(EnableNonStdMeasurements value)
        {
            SetStandardVisibility(value == EnableNonStdMeasurements.Enabled);
        }

        #endregion Instrument

        void OnSelectedCategoryChanged()
        {
            InvokeEventHandler(SelectedCategoryChanged);
        }

        void OnSelectedStandardChanged()
        {
            InvokeEventHandler(SelectedStandardChanged);
        }

        /// <summary>
        /// Sends this view model as sender with empty args, and does nothing when there are no
        /// subscribers.
        /// </summary>
        void InvokeEventHandler(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Publishes the category's standard view and then its current standard, so
        /// SelectedStandardChanged fires before SelectedCategoryChanged.
        /// </summary>
        void SelectCategory(CategoryItem category)
        {
            if (category == null)
            {
                return;
            }

            StandardItems = category.StandardItems;
            SelectStandard((StandardItem)StandardItems.CurrentItem);

            OnSelectedCategoryChanged();
        }

        void SelectStandard(StandardItem standard)
        {
            // A null standard returns without raising an event, leaving CustomItems1 and
            // CustomItems2 as they were.
            if (standard == null)
            {
                return;
            }

            CustomItems1 = standard.CustomItems1;
            CustomItems2 = standard.CustomItems2;

            OnSelectedStandardChanged();
        }

        /// <summary>
        /// Reads all three current items before applying any, then applies the root, the first
        /// sub-list and the second sub-list in that order. For WCDMA with mobile selected, the
        /// single-value root sends WCDMA and then the device entry sends Mobile. For LTE at 10 MHz,
        /// the root sends nothing, then the device is sent, then LTE_10_MHz.
        /// </summary>
        public void Apply()
        {
            object root = (StandardItems != null) ? StandardItems.CurrentItem : null;
            object item1 = (CustomItems1 != null) ? CustomItems1.CurrentItem : null;
            object item2 = (CustomItems2 != null) ? CustomItems2.CurrentItem : null;

            ApplySelectedItem(root);
            ApplySelectedItem(item1);
            ApplySelectedItem(item2);
        }

        /// <summary>
        /// Each entry decides inside its own Apply whether it has one value and an action to call.
        /// </summary>
        static void ApplySelectedItem(object currentItem)
        {
            if (currentItem != null)
            {
                ((RadioStandardPresetItem)currentItem).Apply();
            }
        }

        /// <summary>
        /// Scans categories in order and stops at the first visible standard whose values contain
        /// the requested one. For Wlan_802_11n_40MHZ it finds WLAN under Wireless and selects the
        /// 802.11n variant in CustomItems1, whose handler swaps in the 11n bandwidth list. It then
        /// picks the 40M entry from that list.
        /// </summary>
        void SelectItems(RadioStandard standard)
        {
            foreach (CategoryItem category in CategoryItems.OfType<CategoryItem>())
            {
                StandardItem item = null;
                foreach (StandardItem standardItem in category.StandardItems.OfType<StandardItem>())
                {
                    if (standardItem.Values.Contains(standard))
                    {
                        item = standardItem;
                        break;
                    }
                }

                if (item != null)
                {
                    var custom1 = item.CustomItems1;
                    if (custom1 != null)
                    {
                        // SelectItem matches only Item<RadioStandard> entries, so device,
                        // band-class and packet-type lists are left as they are.
                        SelectItem(custom1, standard);
                    }

                    // Read after the first sub-list has moved, so for WLAN this is the list the
                    // variant handler just put in place.
                    var custom2 = item.CustomItems2;
                    if (custom2 != null)
                    {
                        SelectItem(custom2, standard);
                    }

                    // The standard view moves while its category may not yet be current, so its
                    // handler ignores this move.
                    category.StandardItems.MoveCurrentTo(item);

                    CategoryItems.MoveCurrentTo(category);
                    // Called directly because MoveCurrentTo raises no event when this category is
                    // already current, yet the standard or its lists may have changed.
                    SelectCategory(category);
                    break;
                }
            }

            // Select Wlan
            switch (standard)
            {
                // 802.11n
                case RadioStandard.Wlan_802_11n_20MHZ:
                case RadioStandard.Wlan_802_11n_40MHZ:
                    // Also selects the bandwidth entry straight in the 11n or 11ac list, whichever
                    // list WLAN is showing at the moment.
                    SelectItem(_wlan11NBWItems, standard);
                    break;

                // 802.11ac
                case RadioStandard.Wlan_802_11ac_20MHZ:
                case RadioStandard.Wlan_802_11ac_40MHZ:
                case RadioStandard.Wlan_802_11ac_80MHZ:
                case RadioStandard.Wlan_802_11ac_160MHZ:
                    SelectItem(_wlan11ACBWItems, standard);
                    break;
            }
        }

        /// <summary>
        /// Show only enabled standards or show all standards
        /// </summary>
        void SetStandardVisibility(bool showAll)
        {
            // Clears the filter on every view, including each standard's sub-lists and both WLAN
            // bandwidth lists.
            if (showAll)
            {
                CategoryItems.Filter = null;
                _wlan11NBWItems.Filter = null;
                _wlan11ACBWItems.Filter = null;
                foreach (CategoryItem category in CategoryItems.OfType<CategoryItem>())
                {
                    category.StandardItems.Filter = null;
                    foreach (StandardItem standard in category.StandardItems.OfType<StandardItem>())
                    {
                        if (standard.CustomItems1 != null)
                        {
                            standard.CustomItems1.Filter = null;
                        }

                        if (standard.CustomItems2 != null)
                        {
                            standard.CustomItems2.Filter = null;
                        }
                    }
                }
            }
            else
            {
                // Categories whose standards are all filtered out, hidden from CategoryItems at
                // the end.
                var hiddenCategories = new List<CategoryItem>();

                // The predicate casts each entry to Item<RadioStandard>, so it is attached only to
                // views that hold such entries.
                Predicate<object> filter = item => IsEnabledStandard((Item<RadioStandard>)item);
                _wlan11NBWItems.Filter = filter;
                _wlan11ACBWItems.Filter = filter;
                foreach (CategoryItem category in CategoryItems.OfType<CategoryItem>())
                {
                    // The filter is set before standards is enumerated, so standards lists only
                    // visible entries. All is true on an empty sequence, so a category with
                    // nothing visible is hidden; for example, Video is hidden when the DVB-T
                    // widths and S-DMB are all unsupported.
                    category.StandardItems.Filter = filter;

                    var standards = category.StandardItems.OfType<StandardItem>();
                    if (standards.All(item => !IsEnabledStandard(item)))
                    {
                        hiddenCategories.Add(category);
                    }

                    foreach (StandardItem standard in standards)
                    {
                        if (IsEnabledStandard(standard))
                        {
                            if (standard.CustomItems1 != null)
                            {
                                var items = standard.CustomItems1.OfType<Item<RadioStandard>>();
                                // Device, band-class and packet-type lists yield nothing here and
                                // keep their filter state, so the casting predicate never runs on
                                // them.
                                if (items.Any())
                                {
                                    standard.CustomItems1.Filter = filter;
                                }
                            }

                            if (standard.CustomItems2 != null)
                            {
                                var items = standard.CustomItems2.OfType<Item<RadioStandard>>();
                                if (items.Any())
                                {
                                    standard.CustomItems2.Filter = filter;
                                }
                            }
                        }
                    }
                }

                // CategoryItems gets a filter only when at least one category is hidden.
                if (hiddenCategories.Count > 0)
                {
                    CategoryItems.Filter = item => !hiddenCategories.Contains((CategoryItem)item);
                }
            }

            // A filter that drops the current entry leaves the view with no current item, so each
            // view moves to its first visible entry, or stays empty if nothing is visible.
            EnsureItemSelected(CategoryItems);
            EnsureItemSelected(_wlan11NBWItems);
            EnsureItemSelected(_wlan11ACBWItems);

            // Walks only the visible categories and their visible standards.
            foreach (CategoryItem category in CategoryItems.OfType<CategoryItem>())
            {
                EnsureItemSelected(category.StandardItems);

                foreach (StandardItem standard in category.StandardItems.OfType<StandardItem>())
                {
                    EnsureItemSelected(standard.CustomItems1);
                    EnsureItemSelected(standard.CustomItems2);
                }
            }
        }

        bool IsEnabledStandard(Item<RadioStandard> item)
        {
            // Enabled while at least one value is not listed as unsupported; WLAN stays visible if
            // any of its eleven variants is supported, and an entry with no values counts as
            // disabled.
            return !item.Values.All(value => _unsupportedStandards.Contains(value));
        }

        #region Utils

        static void SelectItem<T>(ICollectionView collection, T value)
        {
            // Matches the first visible entry of type Item<T> that contains the value. With no
            // match, including a view that holds entries of another type, the current item is left
            // unchanged.
            Item<T> item = collection.OfType<Item<T>>().FirstOrDefault(i => i.Values.Contains(value));
            if (item != null)
            {
                collection.MoveCurrentTo(item);
            }
        }

        static void EnsureItemSelected(ICollectionView collection)
        {
            // Accepts null and keeps an existing current item; on an empty view the current item
            // remains null.
            if (collection != null && collection.CurrentItem == null)
            {
                collection.MoveCurrentToFirst();
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// One selectable entry: the values it stands for and the delegate that applies them.
        /// </summary>
        class Item<T> : RadioStandardPresetItem
        {
            public T[] Values { get; set; }
            public System.Action<T> ApplyAction { get; set; }

            /// <summary>
            /// Calls the action only with exactly one value and a non-null action, e.g. a 20M entry
            /// sends Wlan_802_11n_20MHZ, while the 802.11n variant with two values and no action
            /// does nothing.
            /// </summary>
            internal override void Apply()
            {
                System.Action<T> action = ApplyAction;
                if (action != null && Values != null && Values.Length == 1)
                {
                    action(Values[0]);
                }
            }
        }

        /// <summary>
        /// Top-level entry whose standard view becomes StandardItems when the category is selected.
        /// </summary>
        class CategoryItem : RadioStandardPresetItem
        {
            public ICollectionView StandardItems { get; set; }
        }

        /// <summary>
        /// Root entry whose sub-lists are copied into the view model's CustomItems1 and
        /// CustomItems2 on selection; for WLAN, CustomItems2 is replaced whenever the variant
        /// changes.
        /// </summary>
        class StandardItem : Item<RadioStandard>
        {
            public ICollectionView CustomItems1 { get; set; }
            public ICollectionView CustomItems2 { get; set; }
        }

        #endregion
    }
}
