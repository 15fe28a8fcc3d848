/*
 * Lists the .seq files in the internal source controller's current directory as a one-column table
 * and offers actions to build a new sequence or edit the selected one. The file list is read from
 * disk in Initialize and again on each activation, and the table's row count and cell text are
 * computed from that list on demand. Both actions set the controller's WavSeqName parameter before
 * switching to their add/edit page; the edit action also initialises the waveform sequence first.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
	[ViewAttribute(typeof(InternalSourceWaveformSequencesView))]
	internal class InternalSourceWaveformSequencesViewModel : DialogPageViewModelEx
	{
		
		/// <summary>
		/// Cast with as, so it is null when the service is not this concrete type, and the listing
		/// then stays empty.
		/// </summary>
		private Agilent.SA.InternalSource.InternalSourceCtrl _internalSourceCtrl;
		/// <summary>
		/// Full paths of the .seq files; UpdateHDDListing replaces it as a whole.
		/// </summary>
		private List<string> _sequenceFilesList = new List<string>();

		public InternalSourceWaveformSequencesViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			 : base(model, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(InternalSourceWaveformSequencesViewModel))
			{
				Initialize();
			}
			Name.GetFunction = () => SoftpanelResources.SourceArbWaveformSequences;
		}

		[DebuggerNonUserCode]
		public LocalDataTable WaveformSequences
		{
			get { return (LocalDataTable)Values["WaveformSequences"]; }
		}

		[DebuggerNonUserCode]
		public ActionValue BuildNewSequenceAction
		{
			get { return (ActionValue)Values["BuildNewSequenceAction"]; }
		}

		[DebuggerNonUserCode]
		public ActionValue EditSelectedSequenceAction
		{
			get { return (ActionValue)Values["EditSelectedSequenceAction"]; }
		}

		protected new void Initialize()
		{
			base.Initialize();
			_internalSourceCtrl = InstrumentServiceProvider.GetService<IInternalSourceCtrl>() as Agilent.SA.InternalSource.InternalSourceCtrl;
			UpdateHDDListing();
			
			AddValue(new LocalDataTable("WaveformSequences")
			{
				RowCountFunction = () =>
				{
					return _sequenceFilesList.Count;
				},
			});
			WaveformSequences.AddColumn(new TableResultColumn("SequenceNamesColumn")
			{
				LabelFunction = () => { return "Sequences"; },
				GetFunction = index =>
				{
					// Cells show only the part after the last backslash: dir\a.seq gives a.seq,
					// and a name without a backslash gives -1 here and so the whole string.
					int i = _sequenceFilesList[index].LastIndexOf("\\", StringComparison.Ordinal);
					return _sequenceFilesList[index].Substring(i + 1, _sequenceFilesList[index].Length - i - 1);
				},

			});
			//Action
			AddEditSequenceConfig();
		}

		protected override void Activated(object view)
		{
			// The listing is refreshed before selecting, so the row index is looked up among the
			// current directory's files; IndexOf gives -1 when WavSeqName matches no entry.
			UpdateHDDListing();
			// Any exception from the lookup or selection is swallowed so base.Activated still
			// runs.
			try
			{
				var localDataTable = (LocalDataTable)Values["WaveformSequences"];
				var wavSequences = _internalSourceCtrl.DataDictionary["WavSeqName"] as IStringParameter;
				localDataTable.SelectedRowIndex = _sequenceFilesList.IndexOf(wavSequences?.Value);
			}
			catch
			{
			}
			base.Activated(view);
		}
		private void AddEditSequenceConfig()
		{
			InternalSourceSequenceAddEditViewModel addSequenceViewModel = new InternalSourceSequenceAddEditViewModel(SoftpanelResources.SourceBuildNewSequence, ViewData, this, ViewLocator.CreateChild("BuildNewSequence"), ServiceContext);
			{
				AddChild(addSequenceViewModel, true);

				ActionValue source500Action = new ActionValue("BuildNewSequenceAction");
				source500Action.LabelFunc = SoftpanelResources.Methods.SourceBuildNewSequence;
				source500Action.Action = () =>
				{
					((IStringParameter)_internalSourceCtrl.DataDictionary["WavSeqName"]).Value = "";
					SwitchPage(addSequenceViewModel);
				};

				AddValue(source500Action);
			}
			InternalSourceSequenceAddEditViewModel editSequenceViewModel = new InternalSourceSequenceAddEditViewModel(SoftpanelResources.SourceEditSelectedSequence, ViewData, this, ViewLocator.CreateChild("EditSelectedSequence"), ServiceContext);
			{
				AddChild(editSequenceViewModel, true);

				ActionValue sourceEditAction = new ActionValue("EditSelectedSequenceAction");
				sourceEditAction.LabelFunc = SoftpanelResources.Methods.SourceEditSelectedSequence;
				sourceEditAction.Action = () =>
					{
						// With no files there is nothing to edit, so the click does nothing; an
						// out-of-range selection such as -1 falls back to the first file.
						if (_sequenceFilesList.Count == 0)
						{
							return;
						}
						if (WaveformSequences.SelectedRowIndex >= 0 && WaveformSequences.SelectedRowIndex < _sequenceFilesList.Count)
						{
							((IStringParameter)_internalSourceCtrl.DataDictionary["WavSeqName"]).Value = GetFileName(_sequenceFilesList[WaveformSequences.SelectedRowIndex]);
						}
						else
						{
							((IStringParameter)_internalSourceCtrl.DataDictionary["WavSeqName"]).Value = GetFileName(_sequenceFilesList[0]);
						}

						// Called after WavSeqName is set, so the controller works with the chosen
						// name, which holds no directory part.
						_internalSourceCtrl.InitialiseWfmSequence();
						SwitchPage(editSequenceViewModel);
					};

				AddValue(sourceEditAction);
			}
		}

		private void UpdateHDDListing()
		{
			// Without a controller, or when the current directory is missing, the previous list is
			// kept unchanged.
			if (_internalSourceCtrl == null) return;
			var sequenceFilesList = new List<string>();
			var wavSeqName = _internalSourceCtrl.DataDictionary["CurrentDirectory"] as IStringParameter;
			if (wavSeqName != null)
			{
				string folder = wavSeqName.Value;
				if ((System.IO.Directory.Exists(folder)))
				{
					string[] files = Directory.GetFiles(folder);
					// The extension check ignores case, so A.SEQ is listed too.
					for (int i = 0; i < files.Length; i++)
						if (files[i].EndsWith(".seq", true, CultureInfo.InvariantCulture))
							sequenceFilesList.Add(files[i]);
					_sequenceFilesList = sequenceFilesList;
				}
			}
		}
		/// <summary>
		/// Applies the same trimming as the table column: it returns the text after the last
		/// backslash, or the whole string if there is none.
		/// </summary>
		private string GetFileName(string file)
		{
			int i = file.LastIndexOf("\\", StringComparison.Ordinal);
			return file.Substring(i + 1, file.Length - i - 1);
		}
	}
}
