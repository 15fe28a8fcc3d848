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
        /// One entry in the two-level format list: a group carries only SubItems, a leaf carries
        /// only Value.
        /// </summary>
        private class Item
        {
            public string DisplayName { get; set; }
            public ModulationFormat Value { get; set; }
            public ICollectionView SubItems { get; set; }
        }

        public ICollectionView Items { get; set; }

        public ICollectionView SubItems { get; set; }

        #endregion Properties

        #region Constructors
        public ModFormatDialogViewModel(IViewDataEx viewData, ViewModelBase parent)
            : base(viewData, parent, parent.ViewLocator.CreateChild("ModFormatDialog"), parent.ServiceContext)
        {
            this.Initialize();
            this.AddValues();

            this.InitializeItems();

            this.Name.GetFunction = SoftpanelResources.Methods.ModulationFormat;
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Syncs both lists to the stored format: finds the group whose sub-list holds it and makes
        /// both current. If no leaf matches, parentItem stays null and the group list is moved to
        /// null.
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
                // Positioning the sub-list first means that when the group change fires
                // OnItemsCurrentChanged, the exposed SubItems already shows the right format.
                parentItem.SubItems.MoveCurrentTo(currentItem);
            }
            this.Items.MoveCurrentTo(parentItem);
        }

        private void OnOkButtonPressed()
        {
            // Assumes a group and one of its formats are current; a null CurrentItem at either
            // level would throw here.
            Item item = (Item)this.Items.CurrentItem;
            ModulationFormat modFormat = ((Item)item.SubItems.CurrentItem).Value;
            this.Values["ModulationFormat"].Value = modFormat;
            this.Close();
        }

        /// <summary>
        /// Lets callers list formats inline; each one becomes a leaf item shown by its GUI name.
        /// </summary>
        private static Item CreateItem(string displayName, params ModulationFormat[] formats)
        {
            return CreateItem(displayName, formats as IEnumerable<ModulationFormat>);
        }

        private static Item CreateItem(string displayName, IEnumerable<ModulationFormat> formats)
        {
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
            // SubItems is a plain auto property, so the view only rebinds after the explicit
            // notification below.
            this.SubItems = item.SubItems;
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
            // Runs on each activation, so reopening the dialog shows the current setting, not the
            // last one browsed.
            this.OnModFormatChanged();
        }
        #endregion Overrides
    }
}
