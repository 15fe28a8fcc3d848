/*
 * Provides the dialog for editing the user frequency list, as an outer dialog that always uses the
 * expanded layout and hosts a single page view model. The page takes a TableEditorResultManager
 * from the view data, creates its result view models and adds them as children, and then registers
 * local flags and dependencies on the DUT type and the frequency mode. For a block downconversion
 * DUT the page shows the RF, LO and IF tables instead of the single user table. If the frequency
 * mode leaves user mode while a dialog of this page's type is current, the page closes itself.
 */
using System;
using System.Linq;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.SA.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>
    /// Edit freq list for table editor.
    /// </summary>
    [View(typeof(EditFreqListDialogView))]
    internal class EditFreqListDialogPageViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Supplies the result view models and the view data for the table editor; it is set once
        /// in Initialize.
        /// </summary>
        private TableEditorResultManager _tableEditorResultManager;

        /// <summary>
        /// These accessors look values up by name in Values and cast them, so they work only after
        /// Initialize has added the values, and a value of another type under that name makes the
        /// cast throw.
        /// </summary>
        public ViewModelValue UpperResult { get { return (ViewModelValue)Values["UpperResult"]; } }
        public ViewModelValue LowerResult { get { return (ViewModelValue)Values["LowerResult"]; } }
        public ViewModelValue OneResult { get { return (ViewModelValue)Values["OneResult"]; } }
        public ViewModelValue SettingsDisplay { get { return (ViewModelValue)Values["Settings"]; } }

        public LocalBoolValue ShowOneResult
        {
            get { return (LocalBoolValue)Values["ShowOneResult"]; }
        }

        public LocalBoolValue ShowTwoResults
        {
            get { return (LocalBoolValue)Values["ShowTwoResults"]; }
        }

        public LocalBoolValue EditOneTable
        {
            get { return (LocalBoolValue)Values["EditOneTable"]; }
        }

        public LocalBoolValue EditThreeTables
        {
            get { return (LocalBoolValue)Values["EditThreeTables"]; }
        }

        public LocalDataTable UserFreqListTable
        {
            // Each table is stored under its parameter name with a "Table" suffix.
            get { return (LocalDataTable)Values[NameStrings.UserFrequencyList + "Table"]; }
        }

        public LocalDataTable RfUserFreqListTable
        {
            get { return (LocalDataTable)Values[NameStrings.RFUserFreqList + "Table"]; }
        }

        public LocalDataTable LoUserFreqListTable
        {
            get { return (LocalDataTable)Values[NameStrings.LOUserFreqList + "Table"]; }
        }

        public LocalDataTable IfUserFreqListTable
        {
            get { return (LocalDataTable)Values[NameStrings.IFUserFreqList + "Table"]; }
        }

        public EditFreqListDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(EditFreqListDialogPageViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Reads the manager from the view data's misc items; the cast throws if that entry is
            // not a TableEditorResultManager.
            _tableEditorResultManager = (TableEditorResultManager)ViewData.ValuesInfo.MiscItems["freqTableEditorResultManager"];

            // The results must exist before they are enumerated and added as children below, and
            // before CreateViewData runs.
            _tableEditorResultManager.CreateResults(this, ViewLocator, ServiceContext);

            // add all results by name as children
            foreach (var resultsByNameItem in _tableEditorResultManager.AllResults)
            {
                ResultViewModelEx results = (ResultViewModelEx)resultsByNameItem.Value;
                AddChild(results);
            }
            _tableEditorResultManager.CreateViewData(this);

            // Local flags that the DUT dependency below keeps up to date.
            AddValue(new LocalBoolValue("EditOneTable"));
            AddValue(new LocalBoolValue("EditThreeTables"));

            // Recomputes both flags whenever the DUT parameter changes, so after it runs exactly
            // one of them is true.
            AddValue(new DependencyValue(Data, "showResultsDep", true, Agilent.SA.Measurements.NoiseFigure.NameStrings.DUT)
            {
                ChangedAction = () =>
                {
                    IEnumParameter DutType = Data.SafeGet<IEnumParameter>(Agilent.SA.Measurements.NoiseFigure.NameStrings.DUT);

                    // Example: a BlockDownconversion DUT gives EditOneTable false and
                    // EditThreeTables true; any other DUT type gives the reverse.
                    EditOneTable.Value = !((DUTTypes)DutType.Value == DUTTypes.BlockDownconversion);
                    EditThreeTables.Value = !EditOneTable.Value;
                }
            });

            Name.GetFunction = SoftpanelResources.Methods.EditFrequencyList;

            // Adds the view data's values, which the result and settings accessors above look up
            // by name.
            ValueUtils.AddValuesByName(this, ViewData);
            // add a dependency so this dialog closes when user has left the user frequency list mode
            AddCloseDialogDepValue();

            AddFreqListTableDep();
            // This call has no effect until an EditFreqListDialogView is attached, which is why
            // Activated repeats it.
            UpdateTableVisibility();
        }

        protected override void Activated(object view)
        {
            base.Activated(view);

            // Reapplies table visibility once the view exists, because DUT changes that arrive
            // while no view is attached are skipped.
            UpdateTableVisibility();
        }

        private void AddFreqListTableDep()
        {
            // Unlike the flag dependency, this one changes the view's controls directly through
            // UpdateTableVisibility.
            AddValue(new DependencyValue(Data, "FreqListTableDep", true, Agilent.SA.Measurements.NoiseFigure.NameStrings.DUT)
            {
                ChangedAction = UpdateTableVisibility
            });
        }
        
        /// <summary>
        /// This dialog should not be open once mode is changed away from the user frequency list mode
        /// </summary>
        private void AddCloseDialogDepValue()
        {
            // Watches the frequency mode so that the page can close itself once the mode leaves
            // user mode.
            AddValue(new DependencyValue(Data, "CloseFreqListDialogDep", true, NameStrings.FrequencyMode)
            {
                ChangedAction = () =>
                {
                    // Not in dialog so no need to check if user mode is switch to fixed
                    if (NavigationService.CurrentDialog == null)
                    {
                        return;
                    }
                    
                    var frequencyMode = Data.SafeGet<IEnumParameter>(NameStrings.FrequencyMode);
                    // Only a mode other than UserMode leads to a close; a change back into user
                    // mode does nothing.
                    if ((NoiseFigureEnums.FreqMode)frequencyMode.Value != NoiseFigureEnums.FreqMode.UserMode)
                    {
                        // Dialog is open and user switched mode, so close dialog
                        if (NavigationService.CurrentDialog.GetType().Equals(this.GetType()))
                        {
                            Close();
                        }
                    }
                }
            });
        }

        private void UpdateTableVisibility()
        {
            // Returns early while no view is attached or the attached view is of another type, so
            // the controls below are touched only when they exist.
            if (this.View is EditFreqListDialogView == false)
            {
                return;
            }

            EditFreqListDialogView view = (EditFreqListDialogView)View;

            IEnumParameter DutType = Data.SafeGet<IEnumParameter>(Agilent.SA.Measurements.NoiseFigure.NameStrings.DUT);
            // Example: for block downconversion the user table collapses and the LO, RF and IF
            // tables show; for any other DUT type only the user table shows. Collapsed also frees
            // the space of the hidden tables.
            bool isBlockConversion = ((DUTTypes)DutType.Value == DUTTypes.BlockDownconversion);
            view.UserFreqTableControl.Visibility = isBlockConversion ? Visibility.Collapsed : Visibility.Visible;
            view.LoFreqTableControl.Visibility = isBlockConversion ? Visibility.Visible : Visibility.Collapsed;
            view.RfFreqTableControl.Visibility = isBlockConversion ? Visibility.Visible : Visibility.Collapsed;
            view.IfFreqTableControl.Visibility = isBlockConversion ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Called from the view: when the go-to-row numeric gets keyboard focus, any pending new
        /// table row is cancelled; the cast throws if ViewData is not ListFreqModeViewData.
        /// </summary>
        [Binding]
        public void FreqListGoToRowXNumeric_GotKeyboardFocus(object sender, EventArgs e)
        {
            ((ListFreqModeViewData)ViewData).CancelNewTableRow();
        }
    }

    /// <summary>
    /// Outer dialog shell that holds the single frequency list page.
    /// </summary>
    internal class EditFreqListDialogViewModel : DialogViewModelEx
    {
        public override DialogKind Kind
        {
            get { return DialogKind.Expanded; }
        }

        public EditFreqListDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(EditFreqListDialogViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.EditFrequencyList;

            // The page gets the same view data that was passed in, together with its own child
            // locator.
            AddChild(new EditFreqListDialogPageViewModel(viewData, this, ViewLocator.CreateChild("FreqListDialogPage"), ServiceContext));
        }
    }
}
