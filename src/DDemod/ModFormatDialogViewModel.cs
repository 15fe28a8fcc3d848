/*
 * Lets the user pick a modulation format from two linked lists: format families and, beside it,
 * the formats of the family currently chosen. Each family is an Item whose SubItems is a
 * collection view over format Items. When the family list's current item changes, the view model
 * swaps its own SubItems to that family's view. On activation both lists move to the measurement's
 * present format, and OK writes the chosen format back and closes.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq.Expressions;
using Agilent.SA.Utils;
using Agilent.SA.Measurements.DDemod;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Windows.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(ModFormatDialogView))]
    internal sealed partial class ModFormatDialogViewModel : DialogPageViewModelEx
    {
        #region Properties

        /// <summary>
        /// Serves two roles: a family entry has a display name and a SubItems view but leaves Value
        /// at the enum default, while a format entry has a name and a Value but no SubItems.
        /// </summary>
        private class Item
        {
            public string DisplayName { get; set; }
            public ModulationFormat Value { get; set; }
            public ICollectionView SubItems { get; set; }
        }

        public ICollectionView Items { get; set; }

        /// <summary>
        /// Points at the SubItems view of the family currently chosen in Items; SelectItem replaces
        /// it, so the second list follows the first.
        /// </summary>
        public ICollectionView SubItems { get; set; }

        #endregion Properties

        #region Constructors
        public ModFormatDialogViewModel(IViewDataEx viewData, ViewModelBase parent)
            : base(viewData, parent, parent.ViewLocator.CreateChild("ModFormatDialog"), parent.ServiceContext)
        {
            // AddValues must run before Activated, which reads the ModulationFormat value to
            // select the lists.
            this.Initialize();
            this.AddValues();

            this.InitializeItems();

            this.Name.GetFunction = SoftpanelResources.Methods.ModulationFormat;
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// The dialog's values: the measurement's modulation format, which the lists show and OK sets, and the OK
        /// button.
        /// </summary>
        private new void AddValues()
        {
            this.AddValue(new EnumParamValue(this.Data, "ModulationFormat"));
            this.AddValue(new ActionValue("OK", null) { LabelFunc = SoftpanelResources.Methods.OK, Action = OnOkButtonPressed });
        }

        /// <summary>
        /// The two-level format list: the formats the measurement offers (its meas bar's full list, in that order),
        /// grouped by family. Choosing a group shows its formats.
        /// </summary>
        private new void InitializeItems()
        {
            this.Items = new CollectionViewSource
            {
                Source = new[]
                {
                    CreateItem("PSK", ModulationFormat.BPSK, ModulationFormat.QPSK_Differential, ModulationFormat.QPSK,
                        ModulationFormat.Offset_QPSK, ModulationFormat.PI_4_QPSK, ModulationFormat.PI_4_Differential_QPSK,
                        ModulationFormat.PI_4_QPSK_TD, ModulationFormat.D8_PSK, ModulationFormat.Arbitrary_8_PSK,
                        ModulationFormat.D8_PSK_Differential),
                    CreateItem("QAM", ModulationFormat.QAM16, ModulationFormat.QAM32, ModulationFormat.QAM64,
                        ModulationFormat.QAM128, ModulationFormat.QAM256, ModulationFormat.QAM512, ModulationFormat.QAM1024),
                    CreateItem("FSK", ModulationFormat.Two_FSK, ModulationFormat.Four_FSK, ModulationFormat.Eight_FSK,
                        ModulationFormat.Sixteen_FSK),
                    CreateItem("MSK", ModulationFormat.MSK, ModulationFormat.MSK_Type2, ModulationFormat.GMSK),
                    CreateItem("APSK", ModulationFormat.Differential_16_APSK, ModulationFormat.Differential_16APSK_R4,
                        ModulationFormat.Differential_32_APSK, ModulationFormat.Differential_32APSK_R8, ModulationFormat.APSK16_R3,
                        ModulationFormat.APSK32_R4, ModulationFormat.APSK32_R5, ModulationFormat.APSK64_R5,
                        ModulationFormat.APSK64_R6, ModulationFormat.APSK64_R7, ModulationFormat.APSK128_R6),
                }
            }.View;
            // The handler is attached before the first SelectItem call, and a new collection
            // view's current item is its first entry, so the format list starts on the PSK family.
            this.Items.CurrentChanged += OnItemsCurrentChanged;
            this.SelectItem((Item)this.Items.CurrentItem);
        }

        /// <summary>
        /// Finds the family holding the measurement's present format by a linear search, leaving
        /// both loops at the first match, then selects it in both lists.
        /// </summary>
        private void OnModFormatChanged()
        {
            ModulationFormat currentModFormat = (ModulationFormat)this.Values["ModulationFormat"].Value;
            Item parentItem = null, currentItem = null;
            foreach (Item parent in this.Items)
            {
                foreach (Item child in parent.SubItems)
                {
                    if (child.Value == currentModFormat)
                    {
                        currentItem = child;
                        break;
                    }
                }

                if (currentItem != null)
                {
                    parentItem = parent;
                    break;
                }
            }

            if (currentItem != null)
            {
                // The format is made current in its family's view before the family is made
                // current, so when CurrentChanged swaps SubItems in, that view already has the
                // right format selected; for example, QAM64 is found in the second family and
                // becomes current there, then that family becomes current in Items.
                parentItem.SubItems.MoveCurrentTo(currentItem);
            }
            this.Items.MoveCurrentTo(parentItem);
        }

        private void OnOkButtonPressed()
        {
            // Reads the chosen family and that family's current entry; after switching families,
            // this is whatever entry that family's view has current, its first one unless it was
            // moved before.
            Item item = (Item)this.Items.CurrentItem;
            ModulationFormat modFormat = ((Item)item.SubItems.CurrentItem).Value;
            this.Values["ModulationFormat"].Value = modFormat;
            this.Close();
        }

        private static Item CreateItem(string displayName, params ModulationFormat[] formats)
        {
            return CreateItem(displayName, formats as IEnumerable<ModulationFormat>);
        }

        private static Item CreateItem(string displayName, IEnumerable<ModulationFormat> formats)
        {
            // ToArray builds the format entries once, so the view wraps fixed objects in the order
            // given.
            return new Item
            {
                DisplayName = displayName,
                SubItems = new CollectionViewSource
                {
                    Source = formats.Select(format => CreateItem(format)).ToArray()
                }.View
            };
        }

        private static Item CreateItem(ModulationFormat format)
        {
            return new Item
            {
                DisplayName = format.GetGuiName(),
                Value = format
            };
        }

        private void SelectItem(Item item)
        {
            this.SubItems = item.SubItems;
            // Raising the change lets the second list rebind to the newly assigned view.
            this.NotifyOfPropertyChange(() => this.SubItems);
        }

        private void OnItemsCurrentChanged(object sender, EventArgs e)
        {
            this.SelectItem((Item)this.Items.CurrentItem);
        }
        #endregion Methods

        #region Overrides
        protected override void Activated(object view)
        {
            base.Activated(view);
            // Runs on each activation, so reopening the dialog shows the format the measurement
            // has now.
            this.OnModFormatChanged();
        }
        #endregion Overrides
    }
}
