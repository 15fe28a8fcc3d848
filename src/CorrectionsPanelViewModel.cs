/*
 * Builds the corrections settings panel from CorrectionsViewData. It creates one properties
 * sub-panel per entry of the "AmpcorState" boolean array, plus one shared edit-correction dialog
 * and a correction-group dialog. It also adds a "SelectedCorrectionEntry" value that maps the
 * 1-based "AmpcorSelected" parameter to the matching sub-panel. Each sub-panel's edit action opens
 * the parent's shared dialog and switches the selected entry on in "AmpcorState". Each class
 * builds itself from its constructor only when its runtime type is exactly that class, so a
 * derived class must call Initialize itself.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(CorrectionsPanelView))]
    internal class CorrectionsPanelViewModel : SettingsPanelViewModelEx
    {
        public List<IViewModel> CorrectionsViewModels { get; private set; }

        public bool AmpcorGroupVisible { get; private set; }
        public CorrectionsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext) 
        {
            // Initialize runs here only for this exact type; a derived class that skips its own
            // Initialize(viewData) call gets no sub-panels, dialogs or values.
            if (this.GetType() == typeof(CorrectionsPanelViewModel))
            {
                this.Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            this.Initialize();
            CorrectionsViewModels = new List<IViewModel>();
            // The number of property sub-panels equals the size of the AmpcorState array; a size
            // of zero builds none.
            var numOfEntries = Data.SafeGet<IBooleanParameterArray>("AmpcorState").Size;

            ValueUtils.AddValuesByName(this, viewData);
            // viewData must be a CorrectionsViewData: cVd is handed to every sub-panel, and the
            // group dialog below casts viewData directly.
            CorrectionsViewData cVd = viewData as CorrectionsViewData;

            // Create the edit dialog
            DialogViewModel = CreateEditCorrectionDialogViewModel(viewData, this, ViewLocator, ServiceContext);

            // Create a properties panel for each correction.
            for (int i = 0; i < numOfEntries; i++)
            {
                // The value name carries the 0-based index, so entry 0 is "CorrectionProps 0", and
                // list position i in CorrectionsViewModels matches that index.
                ViewModelValue correctionValue = new ViewModelValue("CorrectionProps " + i);
                this.AddValue(correctionValue);
                // Each sub-panel gets its own child locator "Correction i" and reads its settings
                // from CorrectionPropertyCollection[i].
                CorrectionPropertiesPanelViewModel correctionProps = new CorrectionPropertiesPanelViewModel(cVd, i, this, ViewLocator.CreateChild("Correction " + i), ServiceContext);
                correctionValue.Value = correctionProps;
                CorrectionsViewModels.Add(correctionProps);
                this.AddChild(correctionProps);
            }

            // The selected-entry value indexes CorrectionsViewModels, which the loop above has
            // filled.
            AddCorrection(viewData);

            // Availability is read once here, and the notification lets a bound view pick up the
            // new value.
            AmpcorGroupVisible = IoUtils.CorrectionGroupIsAvailable;
            this.NotifyOfPropertyChange(() => AmpcorGroupVisible);

            // Create the correction group dialog.
            CorrectionGroupViewData cgVd = ((CorrectionsViewData)viewData).CorrectionGroupViewData;            
            EditCorrGroupDialogViewModel corrGroupTable = new EditCorrGroupDialogViewModel(cgVd, this, ViewLocator.CreateChild("EditCorrectionGroupDialog"), ServiceContext);

            // Create a context panel item that invokes the correction group dialog.
            ActionValue value = new ActionValue("CorrectionGroup", null);
            value.LabelFunc = SoftpanelResources.Methods.EditCorrectionGroup;
            value.Action = () =>
            {
                NavigationService.OpenDialog(corrGroupTable);
            };
            // Visibility is copied once from AmpcorGroupVisible; nothing here updates it
            // afterwards.
            value.IsVisible = AmpcorGroupVisible;
            this.AddValue(value);

            // Add the correction group dialog view model as a child of the corrections view model.
            this.AddChild(corrGroupTable);
            
            this.Name.GetFunction = SoftpanelResources.Methods.Corrections;
        }

        public EditCorrectionDialogViewModel DialogViewModel { get; set; }
        /// <summary>
        /// Creates the dialog under the child locator "EditCorrectionDialog" and attaches it as a
        /// child of vm before returning it for the caller to store in DialogViewModel.
        /// </summary>
        public static EditCorrectionDialogViewModel CreateEditCorrectionDialogViewModel(IViewDataEx viewData, CorrectionsPanelViewModel vm, Locator viewLocator, ServiceContext serviceContext)
        {
            var editCorrectionViewModel = new EditCorrectionDialogViewModel(viewData, vm, viewLocator.CreateChild("EditCorrectionDialog"), serviceContext);
            vm.AddChild(editCorrectionViewModel);
            return editCorrectionViewModel;
        }
        
        private void AddCorrection(IViewData viewData)
        {
            // Exposes the "AmpcorSelected" parameter under the name "SelectedCorrectionEntry",
            // transformed into a sub-panel. The set function is empty, so assignments made through
            // this value change nothing, and the selection only flows from the parameter to the
            // view.
            this.AddValue(new TransformedParamValue<IViewModel>(Data, "SelectedCorrectionEntry", "AmpcorSelected")
            {
                GetFunction = (IParameter param) =>
                {
                    // The parameter value is 1 for Amp Corr 1, 2 for Amp Corr 2,...
                    var correction = param as IIntParameter;
                    // Converts the 1-based parameter to a list index: a value of 2 returns
                    // CorrectionsViewModels[1]. A value of 0, or one above the panel count, is
                    // outside the list and throws ArgumentOutOfRangeException.
                    return this.CorrectionsViewModels[correction.Value - 1];
                },
                SetFunction = (param, value) =>
                {
                }
            });
        }

        /// <summary>
        /// The cast relies on AddCorrection having registered the value, so this property only
        /// works after Initialize.
        /// </summary>
        public TransformedParamValue<IViewModel> SelectedCorrectionEntry
        {
            get { return (TransformedParamValue<IViewModel>)this.Values["SelectedCorrectionEntry"]; }
        }

    }

    [View(typeof(CorrectionPropertiesPanelView))]
    internal class CorrectionPropertiesPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Set only when the exact type is built; otherwise it stays 0 until a derived class
        /// assigns it.
        /// </summary>
        private int _index;
        public CorrectionPropertiesPanelViewModel(IViewDataEx viewData, int index, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(CorrectionPropertiesPanelViewModel))
            {
                _index = index;
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            this.Initialize();
                        
            // index must lie within CorrectionPropertyCollection; the sub-panel's values are taken
            // by name from that one entry.
            ValueUtils.AddValuesByName(this, ((CorrectionsViewData)viewData).CorrectionPropertyCollection[_index]);
            ActionValue value = new ActionValue("EditCorrectionDialogAction", null);
            value.LabelFunc = SoftpanelResources.Methods.EditCorrectionTitle;

            value.Action = () => 
            {
                // If the parent is not a CorrectionsPanelViewModel, or has no dialog yet, no
                // dialog opens, but the activation below still runs.
                var parent = this.Parent as CorrectionsPanelViewModel;

                if (parent != null && parent.DialogViewModel != null)
                {
                    this.NavigationService.OpenDialog(parent.DialogViewModel);
                }

                var isActiveArray = this.Data.SafeGet<IBooleanParameterArray>("AmpcorState");
                // Converts the 1-based selection to an array index: AmpcorSelected 3 gives index
                // 2.
                var selectedEntryIndex = this.Data.SafeGet<IIntParameter>("AmpcorSelected").Value - 1;

                // This acts on the entry currently selected through AmpcorSelected, not on this
                // panel's own _index; an entry that is already on is left untouched.
                if (!isActiveArray[selectedEntryIndex].Value)
                {
                    isActiveArray[selectedEntryIndex].Value = true;
                }
            };

            this.AddValue(value);
        }

        public ActionValue EditCorrectionDialogAction
        {
            get { return (ActionValue)this.Values["EditCorrectionDialogAction"]; }
        }
    }

    /// <summary>
    /// Dialog whose only content is an edit page built from the same view data.
    /// </summary>
    class EditCorrectionDialogViewModel : DialogViewModel
    {
        public EditCorrectionDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(EditCorrectionDialogViewModel))
            {
                Initialize(viewData);
            }
        }

        public override DialogKind Kind
        {
            get
            {
                // Always reports the Information kind.
                return DialogKind.Information;
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            this.Initialize();

            Name.GetFunction = () => { return SoftpanelResources.CorrectionsTitle; };

            // Add Edit page as a child
            EditCorrectionDialogPageViewModel editCorrectionPage = new EditCorrectionDialogPageViewModel(viewData, this, this.ViewLocator.CreateChild("EditCorrectionDialog"), this.ServiceContext);
            // The page uses a child locator named "EditCorrectionDialog" under this dialog's own
            // locator.
            this.AddChild(editCorrectionPage);
        }
    }
}
