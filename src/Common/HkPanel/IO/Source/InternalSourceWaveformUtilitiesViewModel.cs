/*
 * Drives a dialog page for managing waveform multi-pack license slots. Initialize fetches the
 * internal source controller, then adds a licenses-used string, a per-slot status table, add and
 * replace actions that switch to child pages, and clear and lock actions that act on the selected
 * table row. If there is no controller, nothing is added; if there is no multi-pack license, the
 * table is skipped. Table rows are zero-based and slots are one-based, so every slot lookup adds
 * one to the row index. Each activation recomputes the licenses-used text, and the replace action
 * shares its target slot through the controller's data dictionary.
 */
using System;

using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.InternalSource;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
	#region InternalSourceWaveformUtilitiesView
	// --------------------------------------------
	// InternalSourceWaveformUtilitiesView 
	// --------------------------------------------
	[ViewAttribute(typeof(InternalSourceWaveformUtilitiesView))]
	internal class InternalSourceWaveformUtilitiesViewModel : DialogPageViewModelEx
	{
		#region private data members
		// --------------------------------------------
		// private data members
		// --------------------------------------------
		IIntParameter _slotNumber = new IntParameter();
		/// <summary>
		/// Null when the registered service is not an InternalSourceCtrl, because the `as` cast
		/// yields null for any other implementation.
		/// </summary>
		InternalSourceCtrl _internalSourceCtrl;
		/// <summary>
		/// Assigned in ConfigureWaveformSlotsStatusTable and read by the table columns and by the
		/// clear and lock actions.
		/// </summary>
		WaveformMultiPackLogicalLicense _multiPackLicense;
		#endregion
		#region Constructors & Initialize
		// --------------------------------------------
		// Constructors & Initialize
		// --------------------------------------------
#pragma warning disable 108	//suppress compiler warning
		public InternalSourceWaveformUtilitiesViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
#pragma warning restore 108
            : base(model, parent, viewLocator, serviceContext)
		{
            // Initialize runs here only when the exact type is this class; for a derived type,
            // this constructor skips it.
            if (this.GetType() == typeof(InternalSourceWaveformUtilitiesViewModel))
				this.Initialize();

#pragma warning disable 168		//suppress compiler warning
            // The name is supplied as a function, so the resource string is read each time the
            // name is requested.
            this.Name.GetFunction = () => { return SoftpanelResources.SourceArbWaveformUtilities; };
#pragma warning restore 168
		}

		protected void Initialize()
		{
            base.Initialize();

            // Every value that Initialize adds depends on this controller.
            _internalSourceCtrl = InstrumentServiceProvider.GetService<IInternalSourceCtrl>() as InternalSourceCtrl;
		
			// With no controller, the page keeps no values, because everything below is skipped.
			if (_internalSourceCtrl == null)
				return;

			// Added empty; UpdateLicenseUsage fills it on each activation.
			AddValue(new LocalStringValue("LicensesUsed")
			{
                LabelFunc = () => { return SoftpanelResources.LicensesUsed; }
			});

			// The table is added before the actions whose handlers read WaveformSlotsStatus.
			ConfigureWaveformSlotsStatusTable();
			AddAddWaveformDialog();
			AddReplaceSelectedWaveformDialog();

			ActionValue action = new ActionValue("ClearWaveformFromSlotAction");
			action.LabelFunc = SoftpanelResources.Methods.SourceArbClearWaveformFromSlot;
			action.Action = OnClearWaveformFromSlot;
			AddValue(action);
			
			action = new ActionValue("LockWaveformInSlotAction");
			action.LabelFunc = SoftpanelResources.Methods.SourceArbLockWaveformInSlot;
			action.Action = OnLockWaveformInSlot;
			AddValue(action);
		}

        protected override void Activated(object view)
        {
            // The count is refreshed before the base activation, so the page shows current numbers
            // each time it is shown.
            UpdateLicenseUsage();

            base.Activated(view);
        }

		#endregion

		//--------------------------------------------------------
		// AddAddWaveformDialog
		//--------------------------------------------------------
		#region AddAddWaveformDialog
		private void AddAddWaveformDialog()
		{
			// The child page is built once here and reused on every press of the action.
			InternalSourceAddReplaceWaveformViewModel addWaveformViewModel = new InternalSourceAddReplaceWaveformViewModel(
			    SoftpanelResources.SourceArbAddWaveform, ViewData, this, ViewLocator.CreateChild("AddWaveform"), ServiceContext);

			AddChild(addWaveformViewModel);

			ActionValue addWaveformValue = new ActionValue("AddWaveformAction");
            addWaveformValue.LabelFunc = SoftpanelResources.Methods.SourceArbAddWaveform;

            addWaveformValue.Action = delegate()
            {
                // Navigates to the prebuilt add page.
                SwitchPage(addWaveformViewModel);
            };

			AddValue(addWaveformValue);
		}
		#endregion

		//--------------------------------------------------------
		// AddReplaceSelectedWaveformDialog
		//--------------------------------------------------------
		#region AddReplaceSelectedWaveformDialog
		private void AddReplaceSelectedWaveformDialog()
		{
			InternalSourceAddReplaceWaveformViewModel replaceWaveformViewModel = new InternalSourceAddReplaceWaveformViewModel(
                SoftpanelResources.SourceArbReplaceSelectedWaveform, ViewData, this, ViewLocator.CreateChild("ReplaceWaveform"), ServiceContext);

			AddChild(replaceWaveformViewModel);

			ActionValue replaceSelectedWaveformValue = new ActionValue("ReplaceSelectedWaveformAction");
            replaceSelectedWaveformValue.LabelFunc = SoftpanelResources.Methods.SourceArbReplaceSelectedWaveform;

            replaceSelectedWaveformValue.Action = delegate()
            { 
                // Converts the zero-based row to a one-based slot, so row 0 becomes slot 1, before
                // the replace page opens.
                _slotNumber.Value = WaveformSlotsStatus.SelectedRowIndex + 1;
                SwitchPage(replaceWaveformViewModel);
            };

            AddValue(replaceSelectedWaveformValue);

            // Published once during Initialize under the key CurrentMultiPackLicenseSlot; the
            // replace action sets _slotNumber.Value before switching pages.
            _internalSourceCtrl.DataDictionary["CurrentMultiPackLicenseSlot"] = _slotNumber;
		}
		#endregion

        //--------------------------------------------------------
        // UpdateLicenseUsage
        //--------------------------------------------------------
        #region UpdateLicenseUsage
        private void UpdateLicenseUsage()
        {
            // The guard lets activation run even when Initialize returned early without a
            // controller.
            if (_internalSourceCtrl != null)
            {
                int assigned = _internalSourceCtrl.GetNumberAssignedLicenses();
                int total = _internalSourceCtrl.GetTotalNumberLicenseSlotsAvailable();

				// Formats as assigned over total, for example 3 of 5 gives "3/5".
				Values["LicensesUsed"].Value = assigned + "/" + total;
            }
        }
        #endregion

		//--------------------------------------------------------
		// ConfigureWaveformSlotsStatusTable
		//--------------------------------------------------------
		#region ConfigureWaveformSlotsStatusTable
		private void ConfigureWaveformSlotsStatusTable()
		{
			ILicenseHandler licenseHandler = LicenseHandlerHelper.GetLicenseHandler();
			ILogicalLicenseInfo logicalLicense = licenseHandler.GetLicenseInfo("WaveformMultiPackLicenses");
			// A direct cast: null stays null, but a license info of another type throws
			// InvalidCastException.
			_multiPackLicense = (WaveformMultiPackLogicalLicense)logicalLicense;

			// Without the multi-pack license, no status table is added.
			if (_multiPackLicense == null)
				return;

			AddValue(new LocalDataTable("WaveformSlotsStatus")
			{
				RowCountFunction = () =>
				{
					// The row count is asked from the controller on each evaluation, giving one
					// row per license slot.
					return _internalSourceCtrl.GetTotalNumberLicenseSlotsAvailable();
				}
			});

			WaveformSlotsStatus.AddColumn(new TableResultColumn("SlotColumn")
			{
				LabelFunction = () => { return "Slot"; },
				
				GetFunction = (int index) =>				
				{ 
					// Displays the one-based slot number, so row 2 shows 3.
					return index + 1;
				}
			});

			WaveformSlotsStatus.AddColumn(new TableResultColumn("WaveformNameColumn")
			{
				LabelFunction = () => { return "Waveform"; },
                
                GetFunction = (int i) =>
				{
					// Row i maps to slot i + 1.
					WaveformLicenseSlot slot = _multiPackLicense.GetSlot(i + 1);

					if (slot.Status == WaveformSlotStatus.Available)
					{
						return "Available";
					}

					// A waveform name is shown only for licensed, lock-required and expired slots;
					// any other status gives an empty cell.
					if ((slot.Status == WaveformSlotStatus.Licensed) || (slot.Status == WaveformSlotStatus.LockRequired ) || (slot.Status == WaveformSlotStatus.Expired))
					{
						return slot.WaveformName;
					}

					return string.Empty;
				},

				CellVisibilityFunction = (int index) =>
				{
					// Returns Hidden for every cell of this column.
					return VisibilityType.Hidden;
				}
			});

			WaveformSlotsStatus.AddColumn(new TableResultColumn("StatusColumn")
			{
				LabelFunction = () => { return "Status"; },

				GetFunction = (int i) =>
				{
					WaveformLicenseSlot slot = _multiPackLicense.GetSlot(i + 1);

					if (slot.Status == WaveformSlotStatus.Available)
					{
						return "Available";
                    }

                    if (slot.Status == WaveformSlotStatus.Licensed)
                    {
                        // Shows the lock time as a short date in the current culture.
                        return "LOCKED: " + slot.TimeLocked.ToShortDateString();
                    }

                    if (slot.Status == WaveformSlotStatus.LockRequired)
                    {
                        return "LOCK REQUIRED";
					}

					if (slot.Status == WaveformSlotStatus.Expired)
					{
						SlotTimeStatus status = _multiPackLicense.GetSlotTime(i + 1);
						// Converts the remaining span to whole hours and drops the minutes: 2 days
						// 5 hours 40 minutes gives 53.
						int hours2 = (status.TimeRemain.Days * 24) + status.TimeRemain.Hours;
						return ("Remaining Trial Time: " + hours2.ToString() + " hours");
					}

					return string.Empty;
				}
			});
		}
		#endregion

		//--------------------------------------------------------
		// OnClearWaveformFromSlot
		//--------------------------------------------------------
		#region OnClearWaveformFromSlot
		private void OnClearWaveformFromSlot()
		{
			// Any exception from the lookup, the clear or the revalidation is caught and ignored,
			// so the action ends with no message.
			try
			{
				// A negative index means no row is selected, and then nothing is cleared.
				if (WaveformSlotsStatus.SelectedRowIndex >= 0)
				{
					int slotNumber = WaveformSlotsStatus.SelectedRowIndex + 1;
					// The name is read before ClearSlot, because it is still needed after the slot
					// is emptied.
					string waveformName = _multiPackLicense.GetSlot(slotNumber).WaveformName;
					_multiPackLicense.ClearSlot(slotNumber);

					// The signal studio license is revalidated only for a waveform that is present
					// in the controller's arb file list.
					if (_internalSourceCtrl.ArbFileList.ContainsKey(waveformName))
					{
						_internalSourceCtrl.ValidateSignalStudioLicense(waveformName);
					}
				}
			}
			catch
			{
			}
		}
		#endregion

		//--------------------------------------------------------
		// OnLockWaveformInSlot
		//--------------------------------------------------------
		#region OnLockWaveformInSlot
		private void OnLockWaveformInSlot()
		{
			// Asks for confirmation first, because a lock fixes the waveform in the slot.
			XMessageBox messageBox = new XMessageBox()
			{
                Title = "Lock Multi-Pack License Slot",
				TitleVisible = true,
				Message = "This will lock the selected multi-pack slot.  Once" + Environment.NewLine
                        + "the slot is locked the waveform assigned to it" + Environment.NewLine
                        + "cannot be changed." + Environment.NewLine 
                        + "Are you sure you want to do this?" + Environment.NewLine + Environment.NewLine
                        + "Press Enter to process or Esc to Cancel",
				Placement = Placement.Bottom,
				Buttons = DialogButtons.OK | DialogButtons.Cancel,
                TakeFocus = true
			};
			
			messageBox.CloseAction = delegate ()
			{      
                // The close action reads the button result; only OK goes on to lock.
                DialogButtons buttonPressed = messageBox.Result;

                if (buttonPressed == DialogButtons.OK)
				{
					// The selection is read when the box closes, not when it opened, so the row
					// selected at close time is the one locked.
					if (WaveformSlotsStatus.SelectedRowIndex >= 0)
					{
                        _multiPackLicense.LockSlot(WaveformSlotsStatus.SelectedRowIndex + 1);
					}
				}
            };

			// The dialog service shows the box; the lock happens only later, in CloseAction.
			ServiceContext.Get<IDialogService>().Show(messageBox);			
		}
		#endregion

		#region values
		//====================================================================================
		// values
		//====================================================================================
		public LocalStringValue LicensesUsedString
		{
			// These properties look values up by the keys used in Initialize and cast them to
			// their concrete types.
			get { return (LocalStringValue)Values["LicensesUsed"]; }
		}

		public ActionValue ClearWaveformFromSlotAction
		{
			get { return (ActionValue)Values["ClearWaveformFromSlotAction"]; }
		}

		public ActionValue LockWaveformInSlotAction
		{
			get { return (ActionValue)Values["LockWaveformInSlotAction"]; }
		}

		public ActionValue AddWaveformAction
		{
			get { return (ActionValue)Values["AddWaveformAction"]; }
		}

		public ActionValue ReplaceSelectedWaveformAction
		{
			get { return (ActionValue)Values["ReplaceSelectedWaveformAction"]; }
		}
		public LocalDataTable WaveformSlotsStatus
		{
			// Returns the table added in ConfigureWaveformSlotsStatusTable, which the replace,
			// clear and lock handlers read for the selected row.
			get { return (LocalDataTable)Values["WaveformSlotsStatus"]; }
		}
		#endregion
	}
	#endregion
}
