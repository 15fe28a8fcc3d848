/*
 * Provides a recall-only panel for mask files. It offers a single Masks data type and proposes
 * .mask files from a masks folder chosen by measurement name. The chosen file is passed to the
 * save/recall service. The constructor runs Initialize before setting up the panel with the
 * "Recall From" label and the MasksFileActionSetting value.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Serialize;
using System.IO;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.SystemInternal;
using System.Diagnostics;
using Keysight.Ccl.Api;
using Xsa.Presentation;
using Agilent.SA.Vsa;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
	internal sealed class MsrRecallMaskViewModel : SaveRecallMaskBaseViewModel<DataContainerType>
	{
		#region MaskEntry class
		/// <summary>
		/// The only data type entry; Masks is passed as both type arguments.
		/// </summary>
		private class MaskEntry : SaveRecallDataTypeEntry<DataContainerType>
		{
			public MaskEntry() : base(DataContainerType.Masks, DataContainerType.Masks, 0)
			{
				this.LabelFunc = SoftpanelResources.Methods.Masks;
			}
		}

		#endregion MaskEntry class

		/// <summary>
		/// The locator is a child of the parent's locator named locatorName, and the parent's
		/// service context is shared.
		/// </summary>
		public MsrRecallMaskViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.ViewModelBase parent, string locatorName)
			: base(viewData, parent, parent.ViewLocator.CreateChild(locatorName), parent.ServiceContext)
		{
			Initialize();

			this.InitializeSaveRecallPanel("Recall From", "MasksFileActionSetting", SoftpanelResources.Methods.RecallFrom);
		}

		/// <summary>
		/// Reports false to the base, marking this as a recall panel rather than a save panel.
		/// </summary>
		protected override bool IsSave
		{
			get
			{
				return false;
			}
		}

		protected override Func<string> DataTypeSettingLabelFunc
		{
			get
			{
				return SoftpanelResources.Methods.MaskType;
			}
		}

		protected override string DefaultPrefix
		{
			get
			{
				// No file name prefix is proposed.
				return string.Empty;
			}
		}

		protected override string DefaultExtension
		{
			get 
			{
				return ".mask";
			}
		}

		/// <summary>
		/// Maps the measurement name to a subfolder. For example, SEM gives the data directory plus
		/// masks/SEM_BS. Any name other than ACP, SEM or SPUR falls back to the masks folder
		/// itself.
		/// </summary>
		protected override string GetDefaultDirectory(IApplicationInfo appInfo)
		{
			var maskType = String.Empty;
			switch (this.Measurement.MeasurementInfo.Name)
			{
				case "ACP":
					maskType = "ACP_BS";
					break;
				case "SEM":
					maskType = "SEM_BS";
					break;
				case "SPUR":
					maskType = "SPUR_BS";
					break;
			}
			return System.IO.Path.Combine(SaveRecallHelper.GetDataDefaultDirectory(appInfo.ScpiName), "masks", maskType);
		}

		protected override void InitializeDataTypeDefinition()
		{
			// Registers the single entry and makes it the default selection.
			this.AddDataTypeEntry(new MaskEntry());
			this.DefaultDataType = DataContainerType.Masks;
		}

		protected override void RecallFile(string fullFileName)
		{
			// The panel is closed before the checks, so it is already gone when an error is posted
			// below.
			this.Close();
			// Assuming the dialog setup correct types list, we may only need to check the 'selected type'
			var entry = this.SelectedEntry;
			// A disabled entry posts its own DisabledMessage with status -250, and nothing is
			// recalled.
			if (!entry.IsEnabled)
			{
				InstrumentServiceProvider.GetService<IMessageService>().PostErrorMsg((ScpiStatusNumber)(-250), entry.DisabledMessage);
				return;
			}

			// The service takes the folder and the bare file name separately, so the full name is
			// split here.
			string path = Path.GetDirectoryName(fullFileName);
			try
			{
				_saveRecallServiceWpf.RecallPresetMaskFile(path, Path.GetFileName(fullFileName));
			}
			catch (System.Exception exception)
			{
				// Recall failures are logged as errors and are not rethrown to the caller.
				MessageLogger.Instance.PublishException("Error recalling " + fullFileName, exception, EventLogEntryType.Error);
			}
		}
	}
}
