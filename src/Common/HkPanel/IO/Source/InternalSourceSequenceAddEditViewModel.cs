/*
 * Builds a dialog page for editing the internal source's waveform sequence. It shows a table bound
 * to the controller's sequence records, an optional sync-state toggle, and actions to insert or
 * delete segments. Every table cell reads and writes the records through lambdas that index into
 * WfmSequenceRecords on each call. If no InternalSourceCtrl is available, Initialize returns
 * before any of these values or the child page are added.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InternalSource;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
	[View(typeof(InternalSourceSequenceAddEditView))]
	class InternalSourceSequenceAddEditViewModel : DialogPageViewModelEx
	{
		public const string SequencesListString = "SequencesList";
		#region Constructor

		public InternalSourceSequenceAddEditViewModel(string title,
													  IViewDataEx model,
													  IViewModel parent,
													  Locator viewLocator,
													  ServiceContext serviceContext)
			: base(model, parent, viewLocator, serviceContext)
		{
			// For a derived type this call is skipped here, so a subclass must call Initialize
			// itself.
			if (GetType() == typeof(InternalSourceSequenceAddEditViewModel))
				Initialize();

			// The title parameter is captured by the lambda, so Name returns it on each read.
			Name.GetFunction = () => title;
		}

		protected void Initialize()
		{
			base.Initialize();

			// The 'as' cast yields null when the service is missing or is not this concrete
			// InternalSourceCtrl type, and that null ends setup early.
			_internalSourceCtrl = InstrumentServiceProvider.GetService<IInternalSourceCtrl>() as InternalSourceCtrl;
			if (_internalSourceCtrl == null)
				return;

			_sequenceEditTable = CreateDataTable(SequencesListString);
			AddValue(_sequenceEditTable);

			// The sync toggle is added only when the controller's data dictionary holds this key,
			// so the WavSeqApplySyncState property depends on that same condition.
			if (_internalSourceCtrl.DataDictionary.Contains("WavSeqApplySyncState"))
			{
				var bValue = new BooleanParamValue(_internalSourceCtrl.DataDictionary, "WavSeqApplySyncState", null, BoolLabelType.Custom)
				{
					InitLabelType = BoolLabelType.TrueFalse,
					LabelFunc = SoftpanelResources.Methods.SourceSyncSeqFile
				};
				AddValue(bValue);
			}

			// For adding waveform to sequence
			var insertInsertWaveformViewModel = new SelectInsertWaveformViewModel(SoftpanelResources.SourceArbInsertWaveform,
																					 ViewData, this,
																					 ViewLocator.CreateChild("InsertWaveform", LocatorTokenFlags.None),
																					 ServiceContext);
			AddChild(insertInsertWaveformViewModel);

			// The action switches to the insert-waveform child page created just above, which
			// shares this page's ViewData.
			var xValue = new ActionValue("InsertWaveformIntoSequence") { LabelFunc = SoftpanelResources.Methods.SourceArbInsertWaveform };
			xValue.Action = () => SwitchPage(insertInsertWaveformViewModel);
			AddValue(xValue);

			// For deleting waveforms from sequence
			xValue = new ActionValue("DeleteSegmentAction") { LabelFunc = SoftpanelResources.Methods.SourceDeleteSegment };
			xValue.Action = OnDeleteSegment;
			AddValue(xValue);

		}

		private LocalDataTable CreateDataTable(string tableName)
		{
			// The row count is read from the record list each time it is asked for, so the table
			// follows inserts and deletes without being rebuilt.
			LocalDataTable table = new LocalDataTable(tableName)
			{
				RowCountFunction = () => { return _internalSourceCtrl.WfmSequenceRecords.Count; }
			};

			// Segment numbers are the row index plus one, so row 0 shows segment 1.
			table.AddColumn(new TableResultColumn(SourceArbWaveformListColumnKeys.Segment)
			{
				GetFunction = (i) => (i + 1),
				LabelFunction = () => SourceArbWaveformListColumnKeys.Segment,
				CellVisibilityFunction = (index) => { return VisibilityType.Read; }
			});

			table.AddColumn(new TableResultColumn(SourceArbWaveformListColumnKeys.Waveform)
			{
				GetFunction = (i) => _internalSourceCtrl.WfmSequenceRecords[i].WaveformName,
				LabelFunction = () => SourceArbWaveformListColumnKeys.Waveform,
				CellVisibilityFunction = (index) => { return VisibilityType.Read; }
			});

			// The cast to int drops any fraction, so an entered 2.7 is stored as 2 repetitions.
			table.AddColumn(new TableNumericColumn(SourceArbWaveformListColumnKeys.Repetitions)
			{
				GetFunction = (i) => _internalSourceCtrl.WfmSequenceRecords[i].Repeat,
				SetFunction = (i, v) => _internalSourceCtrl.WfmSequenceRecords[i].Repeat = (int)v,
				LabelFunction = () => SourceArbWaveformListColumnKeys.Repetitions
			});

			// Each marker column reads and writes one boolean flag on the record at the given row;
			// the same pattern repeats for Marker2 to Marker4.
			table.AddColumn(new TableBooleanColumn(SourceArbWaveformListColumnKeys.Marker1)
			{
				GetFunction = (i) => _internalSourceCtrl.WfmSequenceRecords[i].Marker1,
				SetFunction = (i, v) => _internalSourceCtrl.WfmSequenceRecords[i].Marker1 = v,
				LabelFunction = () => SourceArbWaveformListColumnKeys.Marker1
			});

			table.AddColumn(new TableBooleanColumn(SourceArbWaveformListColumnKeys.Marker2)
			{
				GetFunction = (i) => _internalSourceCtrl.WfmSequenceRecords[i].Marker2,
				SetFunction = (i, v) => _internalSourceCtrl.WfmSequenceRecords[i].Marker2 = v,
				LabelFunction = () => SourceArbWaveformListColumnKeys.Marker2
			});

			table.AddColumn(new TableBooleanColumn(SourceArbWaveformListColumnKeys.Marker3)
			{
				GetFunction = (i) => _internalSourceCtrl.WfmSequenceRecords[i].Marker3,
				SetFunction = (i, v) => _internalSourceCtrl.WfmSequenceRecords[i].Marker3 = v,
				LabelFunction = () => SourceArbWaveformListColumnKeys.Marker3
			});

			table.AddColumn(new TableBooleanColumn(SourceArbWaveformListColumnKeys.Marker4)
			{
				GetFunction = (i) => _internalSourceCtrl.WfmSequenceRecords[i].Marker4,
				SetFunction = (i, v) => _internalSourceCtrl.WfmSequenceRecords[i].Marker4 = v,
				LabelFunction = () => SourceArbWaveformListColumnKeys.Marker4
			});

			return table;
		}
		#endregion Constructor

		#region Private Member Functions


		private void OnDeleteSegment()
		{
			// The table's currently selected row index is passed unchanged to the controller,
			// which removes that segment.
			_internalSourceCtrl.DeleteWfmSegment(_sequenceEditTable.SelectedRowIndex);
		}
		#endregion Private Member Functions

		#region Private data
		private InternalSourceCtrl _internalSourceCtrl;
		private LocalDataTable _sequenceEditTable;
		#endregion

		#region Public ViewValues
		/// <summary>
		/// These properties look up values by the keys registered in Initialize.
		/// </summary>
		public BooleanParamValue WavSeqApplySyncState { get { return (BooleanParamValue)Values["WavSeqApplySyncState"]; } }
		public ActionValue InsertWaveformIntoSequence { get { return (ActionValue)Values["InsertWaveformIntoSequence"]; } }
		public ActionValue DeleteSegmentAction { get { return (ActionValue)Values["DeleteSegmentAction"]; } }

		#endregion
	}
}
