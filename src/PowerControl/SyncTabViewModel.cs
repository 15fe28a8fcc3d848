/*
 * Sync settings tab. It always includes Meas Method, adds slot or preamble sync values depending
 * on the view type, and wires an action that opens an embedded advanced sync setup dialog.
 * Initialize runs only for this exact type, so subclasses handle their own setup.
 */
using Agilent.SA.Measurements.PowerStep;
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PowerControl
{
	[View(typeof(SyncTabView))]
	internal class SyncTabViewModel : SettingsPanelViewModelEx
	{
		#region Constructors
		public SyncTabViewModel(EnumViewType viewType, IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
				: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof (SyncTabViewModel))
			{
				Initialize();
			}

			List<string> include = new List<string>();
			include.Add("Meas Method");

			// The default label shares the slot branch. Any view type other than PrachPower,
			// SlotPhasePhase included, therefore gets the slot sync values and both labels.
			switch (viewType)
			{
				case EnumViewType.SlotPower:
				case EnumViewType.SlotPhase:
				case EnumViewType.SlotSync:
				default:
					include.Add("Slot Format");
					include.Add("Sync Start Slot");
					include.Add("Sync Start Slot State");
					include.Add("Scramble Code"); 
					AddSyncSettingLabel();
					AddScrambleCodeLabel();
					break;
				// PrachPower gets the preamble values and the noise floor, plus the sync setting
				// label but no scramble code label.
				case EnumViewType.PrachPower:
					include.Add("Preamble Sig");
					include.Add("Preamble Sig Auto");
					include.Add("PRACH Noise Floor");
					AddSyncSettingLabel();
					break;
			}

			ValueUtils.IncludeValuesByName(this, ViewData, include);

			// One dialog instance is created here and registered as a child, and every invocation
			// of the action reopens that same instance.
			AdvancedDialogViewModel dialog = new AdvancedDialogViewModel(viewData, this, ViewLocator.CreateChild("Advanced Dialog"), ServiceContext);
			AddChild(dialog, true);
			var advancedDialogAction = new ActionValue("AdvancedDialog", null);
			advancedDialogAction.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AdvancedSyncSetupLF;
			advancedDialogAction.Action = delegate { NavigationService.OpenDialog(dialog); };
			// Added straight to Values, unlike the labels, which go through AddValue.
			Values.Add(advancedDialogAction);
		}
		#endregion

		#region Protected Methods
		protected void Initialize()
		{
			base.Initialize();
			this.Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Sync;
		}
		#endregion

		void AddSyncSettingLabel()
		{
			var syncSettingLabel = new LocalLabel("SyncSetting") { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SyncSetting };
			AddValue(syncSettingLabel);
		}

		void AddScrambleCodeLabel()
		{
			var scrambleCodeLabel = new LocalLabel("ScrambleCode") { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ScrambleCode };
			AddValue(scrambleCodeLabel);
		}

	}
}
